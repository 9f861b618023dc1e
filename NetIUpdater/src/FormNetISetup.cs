/*
 * Loads the automatic update-check settings (on/off, day/week/month cycle, day value, time) and
 * the server address (URL or FTP IP, ID, password) into the form through
 * ClassDefine.GetNetIRegistry, and writes them back with SetNetIRegistry when Save is clicked.
 * Every change handler re-enables ButtonSave, which Load disables after filling the controls. The
 * connection test is split in two: ButtonConnect_Click checks the address and shows a modal
 * message form, and the FTP check itself runs from that form's Activated handler, guarded by
 * m_fMessage.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

using UpdateCommon;

namespace NetIUpdater
{
    public partial class FormNetISetup : Form
    {
        /// <summary>
        /// Set from the last character of the checked radio button's name and saved as
        /// NETI_REG_CHECK_CYCLE. CurrentValueSet finds the button again by "radioButtonCycle" +
        /// stored value, so the button names and the stored digits must stay in step.
        /// </summary>
        private int m_nCycleIndex = 1;   // 1: Day, 2: Week, 3: Month

        public FormNetISetup()
        {
            InitializeComponent();

            // Replaces the designer title with the model title read through ClassDefine.
            this.Text = ClassDefine.GetNetIRegistry(ClassDefine.NETI_REG_MODEL_TITLE) + " Update Manager Setup";
        }

        /// <summary>
        /// Set to true just before frmMessage.ShowDialog and cleared on the first Activated, so the
        /// connection check runs once per dialog.
        /// </summary>
        private bool m_fMessage = false;
        /// <summary>
        /// A single message form is reused for every connection test. Its controls are cleared and
        /// rebuilt each time.
        /// </summary>
        private Form frmMessage = new Form();

        private void FormNetISetup_Load(object sender, EventArgs e)
        {
            CurrentValueSet();

            ReloadToolTip();

            // Must come after CurrentValueSet: filling the controls fires their change handlers,
            // which all turn ButtonSave on.
            ButtonSave.Enabled = false;
        }

        private void FormNetISetup_Activated(object sender, EventArgs e)
        {
            this.BringToFront();
            TopMost = false;
        }

        // Save로 Registry에 Data값 저장
        private void ButtonSave_Click(object sender, EventArgs e)
        {
            ClassDefine.SetNetIRegistry(ClassDefine.NETI_REG_AUTO_CHECK, checkBoxUse.Checked ? "Y" : "N");
            ClassDefine.SetNetIRegistry(ClassDefine.NETI_REG_CHECK_CYCLE, m_nCycleIndex.ToString());
            // A daily cycle empties the combo, so an empty string is stored. Otherwise the value
            // is 1-based: a monthly day of 15 sits at index 14 and is saved as "15", and
            // CurrentValueSet subtracts 1 again.
            if (comboBoxValue.Text.Trim() != "")
            {
                ClassDefine.SetNetIRegistry(ClassDefine.NETI_REG_CHECK_VALUE_1, (comboBoxValue.SelectedIndex + 1).ToString());
            }
            else
            {
                ClassDefine.SetNetIRegistry(ClassDefine.NETI_REG_CHECK_VALUE_1, "");
            }
            // The time is stored as six digits, e.g. 23:00:00 becomes "230000", and read back
            // through ClassDefine.DTFormat.
            ClassDefine.SetNetIRegistry(ClassDefine.NETI_REG_CHECK_VALUE_2, dateTimeValue.Value.ToString("HHmmss"));
            // The server address is kept as CurrentValueSet reads it back.
            ClassDefine.SetNetIRegistry(ClassDefine.SV_REG_SERVER_TYPE, rdoDomain.Checked ? ClassDefine.SERVER_ADDRESS_TYPE_URL : ClassDefine.SERVER_ADDRESS_TYPE_IP);
            ClassDefine.SetNetIRegistry(ClassDefine.SV_REG_SERVER_URL, txtDomain.Text);
            ClassDefine.SetNetIRegistry(ClassDefine.SV_REG_SERVER_IP, ipAddress.Text);

            Close();
        }

        private void ButtonCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void ButtonConnect_Click(object sender, EventArgs e)
        {
            // A URL is resolved to an address through GetURLIPaddress. A typed IP only has its
            // spaces removed.
            string strIP = "";
            if (rdoDomain.Checked)
                strIP = ClassDefine.GetURLIPaddress(txtDomain.Text);
            else
                strIP = ipAddress.Text.Replace(" ", "").Trim();

            char[] dot = { '.' };
            string[] ip = strIP.Split(dot);
            try
            {
                // An address with an empty part, e.g. "10..0.1", shows message 16. One with fewer
                // than four parts, e.g. "10.0.1", throws on ip[3] and is reported by the catch
                // below.
                if (ip[0].Trim() == "" || ip[1].Trim() == "" || ip[2].Trim() == "" || ip[3].Trim() == "")
                {
                    MessageBox.Show(ClassDefine.GetMessage(16), ClassDefine.GetMessage(15), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    ipAddress.Focus();
                    return;
                }

                this.Cursor = Cursors.WaitCursor;

                frmMessage.Controls.Clear();
                frmMessage.WindowState = FormWindowState.Normal;
                frmMessage.StartPosition = FormStartPosition.CenterParent;
                frmMessage.Text = ClassDefine.GetMessage(4);
                frmMessage.ControlBox = false;
                frmMessage.MinimizeBox = false;
                frmMessage.Width = 440;
                frmMessage.Height = 100;
                frmMessage.SizeGripStyle = SizeGripStyle.Hide;

                Label lblMessage = new Label();
                lblMessage.Top = 20;
                lblMessage.Left = 20;
                lblMessage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                // The label spans the dialog width less its left offset: 440 - 20 = 420.
                lblMessage.Width = frmMessage.Width - 20;
                lblMessage.Height = 20;
                lblMessage.TextAlign = ContentAlignment.MiddleLeft;
                lblMessage.Text = ClassDefine.GetMessage(93);
                frmMessage.Controls.Add(lblMessage);

                // Removing before adding keeps exactly one subscription on the reused form.
                // Without it, each test would attach the handler again.
                frmMessage.Activated -= new EventHandler(frmMessage_Activated);
                frmMessage.Activated += new EventHandler(frmMessage_Activated);
                // The setup form stays disabled until frmMessage_Activated (or the catch) enables
                // it again.
                this.Enabled = false;
                m_fMessage = true;
                // Blocks here until frmMessage_Activated closes the dialog after the check.
                frmMessage.ShowDialog();                
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Connection Test Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                System.Diagnostics.Debug.WriteLine("Connection Test Error : " + err.Message);
                this.Cursor = Cursors.Default;
                frmMessage.Close();
                this.Enabled = true;
            }
        }

        private void frmMessage_Activated(object sender, EventArgs e)
        {
            // Activated fires whenever the message form regains focus. The flag makes the check
            // run only once per ShowDialog.
            if (!m_fMessage) return;

            m_fMessage = false;
            // Lets the message form paint its label before the check blocks the UI thread.
            Application.DoEvents();

            string strIP = "";
            if (rdoDomain.Checked)
                strIP = ClassDefine.GetURLIPaddress(txtDomain.Text);
            else
                strIP = ipAddress.Text.Replace(" ", "").Trim();

            // On failure, the server's LastMessage is appended to the message text.
            ClassUpdateFTP ftp = new ClassUpdateFTP(strIP, txtClientID.Text, txtClientPW.Text);
            if (ftp.CheckFTPServer(strIP))
            {
                MessageBox.Show(ClassDefine.GetMessage(19), ClassDefine.GetMessage(20), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBox.Show(ClassDefine.GetMessage(21) + Environment.NewLine + ftp.LastMessage, ClassDefine.GetMessage(22), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                ipAddress.Focus();
            }
            this.Cursor = Cursors.Default;
            // Closing the dialog returns control to ShowDialog in ButtonConnect_Click.
            frmMessage.Close();
            this.Enabled = true;
        }

        private void ButtonNetI_Click(object sender, EventArgs e)
        {
            bool fSetupTool = false;
            IntPtr hWnd = new IntPtr(0);
            try
            {
                // Only the first process found with that name is used, by taking its main window
                // handle.
                System.Diagnostics.Process[] rProcess = System.Diagnostics.Process.GetProcessesByName("setupTool");    // exe 파일 이름
                for (int i = 0; i < rProcess.Length; i++)
                {
                    Process proc = rProcess[i];
                    hWnd = proc.MainWindowHandle;
                    fSetupTool = true;
                    break;
                }
                if (!fSetupTool)
                {
                    // The folder is read from the "Install Path" value. A process that has just
                    // started may not have a window yet, in which case the handle is zero and the
                    // activation calls below are skipped.
                    Process proc = System.Diagnostics.Process.Start(ClassDefine._GetNetIRegistry("", "Install Path") + "\\SetupTool.exe");
                    hWnd = proc.MainWindowHandle;
                }
                if (hWnd.ToInt32() > 0)
                {
                    ClassDefine.ShowWindow(hWnd, 1);
                    ClassDefine.BringWindowToTop(hWnd);
                    ClassDefine.SetForegroundWindow(hWnd);
                }
            }
            catch (Exception err)
            {
                System.Diagnostics.Debug.WriteLine("Setup Tool Start Error : " + err.Message);
                MessageBox.Show(err.Message, "Setup Tool Start Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Enables or disables the cycle, time and server groups together. Turning the check on
        /// resets the cycle to daily through radioButtonCycle1, which rebuilds the combo and resets
        /// the time.
        /// </summary>
        private void checkBoxUse_CheckedChanged(object sender, System.EventArgs e)
        {
            ButtonSave.Enabled = true;

            groupBoxCycle.Enabled = checkBoxUse.Checked;
            groupBoxTime.Enabled = checkBoxUse.Checked;
            if (checkBoxUse.Checked == true)
            {
                radioButtonCycle1.Checked = true;
                grpServer.Enabled = true;
            }
            else
            {
                grpServer.Enabled = false;
            }
        }

        private void radioButtonCycle_CheckedChanged(object sender, System.EventArgs e)
        {
            // Shared by all three cycle buttons. CheckedChanged fires for both the button being
            // cleared and the one being set, so the cleared one returns at once.
            RadioButton raButton = (RadioButton)sender;

            if (!raButton.Checked)
                return;

            m_nCycleIndex = Convert.ToInt32(raButton.Name.Substring(raButton.Name.Length - 1, 1));

            comboBoxValue.Text = "";
            // Each case replaces the combo items and resets the time to now. Weekly uses messages
            // 23 to 29 (seven entries), monthly uses "1" to "31", and daily leaves the combo empty
            // and disabled.
            switch (m_nCycleIndex)
            {
                case 1:
                    comboBoxValue.Items.Clear();
                    comboBoxValue.Text = "";
                    comboBoxValue.Enabled = false;
                    dateTimeValue.Value = System.DateTime.Now;
                    break;
                case 2:
                    comboBoxValue.Items.Clear();
                    for (int i = 23; i <= 29; i++)
                    {
                        comboBoxValue.Items.Add(ClassDefine.GetMessage(i));
                    }
                    comboBoxValue.Enabled = true;
                    comboBoxValue.SelectedIndex = 0;
                    dateTimeValue.Value = System.DateTime.Now;
                    break;
                case 3:
                    comboBoxValue.Items.Clear();
                    for (int i = 1; i <= 31; i++)
                    {
                        comboBoxValue.Items.Add(i.ToString());
                    }
                    comboBoxValue.Enabled = true;
                    comboBoxValue.SelectedIndex = 0;
                    dateTimeValue.Value = System.DateTime.Now;
                    break;
            }
            ButtonSave.Enabled = true;
        }

        private void CurrentValueSet()
        {
            try
            {
                // Setting these radio buttons also fires rdoFTPIP_CheckedChanged, which applies
                // the same enable states.
                rdoDomain.Checked = ClassDefine.GetNetIRegistry(ClassDefine.SV_REG_SERVER_TYPE) == ClassDefine.SERVER_ADDRESS_TYPE_URL;
                rdoFTPIP.Checked = !rdoDomain.Checked;
                txtDomain.Enabled = rdoDomain.Checked;
                ipAddress.Enabled = rdoFTPIP.Checked;
                txtDomain.Text = ClassDefine.GetNetIRegistry(ClassDefine.SV_REG_SERVER_URL);
                ipAddress.Text = ClassDefine.GetNetIRegistry(ClassDefine.SV_REG_SERVER_IP);

                checkBoxUse.Checked = ClassDefine.GetNetIRegistry(ClassDefine.NETI_REG_AUTO_CHECK) == "Y";
                // If the stored cycle is not 1, 2 or 3, no control matches and the cycle is left
                // as it is.
                RadioButton rdoButton = (RadioButton)groupBoxCycle.Controls["radioButtonCycle" + ClassDefine.GetNetIRegistry(ClassDefine.NETI_REG_CHECK_CYCLE)];
                if (rdoButton != null)
                {
                    rdoButton.Checked = true;
                    // Called explicitly because checking an already-checked button raises no
                    // event. For example, radioButtonCycle3 starts checked in the designer and the
                    // stored value may be "3".
                    radioButtonCycle_CheckedChanged(rdoButton, new EventArgs());
                }
                // The combo is enabled only for weekly or monthly cycles. The cycle handler just
                // reset both the combo and the time, so both stored values are restored here.
                if (comboBoxValue.Enabled)
                    comboBoxValue.SelectedIndex = Convert.ToInt32(ClassDefine.GetNetIRegistry(ClassDefine.NETI_REG_CHECK_VALUE_1)) - 1;

                dateTimeValue.Value = ClassDefine.DTFormat(ClassDefine.GetNetIRegistry(ClassDefine.NETI_REG_CHECK_VALUE_2));
            }
            catch (Exception err)
            {
                // A failed parse skips every value after it. The form still opens with whatever
                // was set up to that point.
                System.Diagnostics.Debug.WriteLine("Registry Value Set Error : " + err.Message);
            }
        }

        /// <summary>
        /// Shared by the URL, IP, ID and password boxes and by the time picker's ValueChanged.
        /// </summary>
        private void txtClientID_TextChanged(object sender, EventArgs e)
        {
            ButtonSave.Enabled = true;
        }

        private void comboBoxValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cycle handler's own SelectedIndex changes happen while the combo is enabled, so
            // they also count as edits.
            if (comboBoxValue.Enabled)
                ButtonSave.Enabled = true;
        }

        private void rdoFTPIP_CheckedChanged(object sender, EventArgs e)
        {
            // Wired to both radio buttons. It reads only rdoFTPIP, so the result is the same
            // whichever one fires.
            ipAddress.Enabled = rdoFTPIP.Checked;
            txtDomain.Enabled = !rdoFTPIP.Checked;
            if (rdoFTPIP.Checked)
                ipAddress.Focus();
            else
                txtDomain.Focus();
            ButtonSave.Enabled = true;
        }

        public void ReloadToolTip()
        {
            // Copies each button's current text into its tooltip, so it must be called again after
            // that text changes.
            toolTipSetup.SetToolTip(ButtonSave, ButtonSave.Text);
            toolTipSetup.SetToolTip(ButtonCancel, ButtonCancel.Text);
            toolTipSetup.SetToolTip(ButtonNetI, ButtonNetI.Text);
        }
    }
}
