using System;
using System.Windows.Forms;

namespace NetIUpdater
{
    static class Program
    {
        /// <summary>
        /// The update manager's entry point: its main window lives in the system tray.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormNetIUpdater());
        }
    }
}
