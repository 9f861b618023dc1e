using System;
using System.Windows.Forms;

namespace FPSLogViewer
{
    /// <summary>
    /// Help > About: the program's name, version and copyright from config.ini and its description.
    /// </summary>
    public partial class FormAbout : Form
    {
        private const int IDS_ABOUT = 697;

        public FormAbout()
        {
            InitializeComponent();

            this.Text = Language.LS(IDS_ABOUT);
            labelProductName.Text = IniControl.LoadAppName();
            labelVersion.Text = IniControl.LoadVersion();
            labelCopyright.Text = IniControl.LoadCopyright();
            textBoxDescription.Text = Properties.Resources.AboutBox_Description_FPS_CHM;
        }
    }
}
