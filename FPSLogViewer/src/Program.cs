using System;
using System.Windows.Forms;

namespace FPSLogViewer
{
    static class Program
    {
        /// <summary>
        /// The viewer's entry point: Form1 is the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
