/*
 * Runs a tray-resident updater window that checks a server for newer program versions and installs
 * them. The first activation, the Update button, a tray/window command message or a scheduled time
 * starts a worker thread that probes the server and then sends a custom message back to the form's
 * own window. WndProc then runs one of two paths on the UI thread: the full update (lock check,
 * history file download, analysis of newer versions, optional confirmation, download, stopping
 * related programs, launching the installer and closing), or an install of a file downloaded on an
 * earlier run. Registry values read and written through ClassDefine carry state between runs:
 * installed version and date, downloaded version and file, last release note and last scheduled
 * check. m_bUpgrading is checked by several handlers to refuse closing or a second run while an
 * update is in progress, and a thread-wide CBT hook relabels standard message-box buttons in the
 * selected language.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using UpdateCommon;
using XPROCESSCONTROLLib;

namespace NetIUpdater
{
    /// <summary>
    /// NETIUpdater MainForm
    /// </summary>
    public partial class FormNetIUpdater : Form
    {
        #region 상수
        // 다국어용 Flag
        [DllImport("LngMapDll.dll")]
        public static extern void SetLanguageIdxC(Int32 iIdx, String pLngFileName);
        /// <summary>
        /// Releases what SetLanguageIdxC loaded; FormNetIUpdater_FormClosing calls it during
        /// teardown.
        /// </summary>
        [DllImport("LngMapDll.dll")]
        public static extern void ClearLngDllC();

        // XProcess 사용을 위한 선언
        [DllImport("user32.dll")]
        public static extern Int32 SendMessage(Int32 hwnd, Int32 wMsg, Int32 wParam, Int32 lParam);

        // MessageBox Hook 용 선언
        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern int SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hInstance, int threadId);
        /// <summary>
        /// Removes the CBT hook installed in FormNetIUpdater_Activated, using the int handle that
        /// SetWindowsHookEx returned.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern bool UnhookWindowsHookEx(int idHook);
        /// <summary>
        /// Passes a hook event on to the next hook in the chain; CBTHookProc ends with this call so
        /// other hooks on the thread keep working.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern int CallNextHookEx(int idHook, int nCode, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// Sets the text of a dialog's child control by its control ID; CBTHookProc uses it to
        /// rename message-box buttons.
        /// </summary>
        [DllImport("user32")]
        public static extern int SetDlgItemText(IntPtr hDlg, int nIDDlgItem, string lpString);
       
        // LOG Line (공통 Queue = 공유메모리) 고정
        private const int MAX_LOG_LINE_COUNT = 100;

        // 우리만의 메시지를 정의 : TrayIcon With NetIViewer와 동기화용
        // 메뉴가 수정/변경되었을 때 다른 App에 알리는 Message
        private const Int32 UM_NOTIFYINTERNALCONFIGCHANGED = 0x000007EB;
        /// <summary>
        /// Sent by HTTPServerCheck on the worker thread to this form's window when the server
        /// answers; WndProc then runs UpdateProcess on the UI thread.
        /// </summary>
        private const int UM_START_UPGRADE = 0x0800;
        /// <summary>
        /// Sent instead of UM_START_UPGRADE when the server check fails; WndProc then tries to
        /// install a file downloaded on an earlier run.
        /// </summary>
        private const int UM_START_EXIST_FILE_CHECK = 0x0801;

        /// <summary>
        /// These indexes follow the SetKeyName order in InitializeComponent (0 WindowShow.png, 4
        /// Setup.png, 5 ExitUpdater.png), so reordering the image list changes the tray menu icons.
        /// </summary>
        private const int IMAGE_SHOW = 0;
        private const int IMAGE_HIDE = 1;
        private const int IMAGE_TOP = 2;
        private const int IMAGE_CHECK = 3;
        private const int IMAGE_SETUP = 4;
        private const int IMAGE_EXIT = 5;
        private const int IMAGE_INFO = 6;

        /// <summary>
        /// Windows hook type for computer-based-training events, which include window activation;
        /// passed to SetWindowsHookEx.
        /// </summary>
        public const int WH_CBT = 5;
        #endregion
        #region 내부참조변수
        /// <summary>
        /// Native hook callback signature: the hook code and two event-specific values, returning
        /// the chain result.
        /// </summary>
        public delegate int HookProc(int nCode, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// Static because the static CBTHookProc needs it for CallNextHookEx; zero until the first
        /// activation installs the hook.
        /// </summary>
        private static int m_hCBTHook = 0;
        /// <summary>
        /// Keeps the delegate handed to native code referenced by the form, so the garbage
        /// collector cannot reclaim it while the hook is installed.
        /// </summary>
        private HookProc CBTHookProcedure;
        /// <summary>
        /// Progress window built on demand by DisplayProcess; null until first shown and rebuilt
        /// after it has been closed and disposed.
        /// </summary>
        private Form frmProgress;
        /// <summary>
        /// Worker thread running HTTPServerCheck; replaced by each CheckUpdateInformation call.
        /// </summary>
        private Thread m_thHTTPServer;

        /// <summary>
        /// Window handle captured on first activation so the worker thread can address SendMessage
        /// to this form.
        /// </summary>
        private IntPtr m_nHandle = IntPtr.Zero;
        /// <summary>
        /// The constructor registers this window under the name "Upgrade Server"; FormClosing
        /// unregisters it by passing handle 0.
        /// </summary>
        private XProcessControlCtlClass m_spXProcessControlCtl = new XProcessControlCtlClass();
        // 서버 정보 획득
        private ClassUpdateHTTP updateHTTP = new ClassUpdateHTTP(GetServerIP()); 

        // Local 변수
        private bool m_fFirstTime = true;                       // 최초여부
        /// <summary>
        /// Set once an installer has been started and the form closed; UpdateProcess then skips
        /// re-enabling the UI.
        /// </summary>
        private bool m_fCloseUpdater = false;                   // 강제종료 여부
        /// <summary>
        /// True while UpdateProcess runs; FormClosing, the timer, CheckUpdateInformation,
        /// HTTPServerCheck and the WndProc commands check it to refuse closing or a second run.
        /// </summary>
        private bool m_bUpgrading = false;                      // 현재 Update 여부
        /// <summary>
        /// Set when ReleaseNoteDownload succeeds and passed to updateHTTP.Download;
        /// ButtonUpdate_Click clears it before a manual check.
        /// </summary>
        private bool m_fReleaseNote = false;                    // ReleaseNote 유무
        /// <summary>
        /// Copied from the resume radio button when the user confirms in UserUpdateConfirm, then
        /// passed to updateHTTP.Download.
        /// </summary>
        private bool m_fResumeFile = false;                     // 이어받기 여부
        /// <summary>
        /// -1 never equals a valid index, so the first SetScreenLanguage call with a non-negative
        /// index always applies the strings.
        /// </summary>
        private int m_nPrevLangIndex = -1;

        // 최신버전이 저장되는 곳
        private string m_szUpdateFolder = "";
        /// <summary>
        /// Starts as the registry value; the constructor may swap in a fallback folder and leaves
        /// the path ending in one backslash.
        /// </summary>
        private string m_szDownloadPath = ClassDefine.GetNetIRegistry(ClassDefine.NETI_REG_DOWNLOAD_FOLDER);

        // 설정용 Dialog
        private FormNetISetup frmSetup = new FormNetISetup();
        // 업무용 Dialog
        private Form frmMessage = new Form();
        /// <summary>
        /// Replaced inside DisplayProcess each time the progress window is rebuilt, as is
        /// progressHTTP below.
        /// </summary>
        private Label labelProgress = new Label();
        private ProgressBar progressHTTP = new ProgressBar();
        /// <summary>
        /// Log file prefix under the registry download folder; the constructor recreates the logger
        /// if it falls back to another folder.
        /// </summary>
        private ClassFileLog m_FileLog = new ClassFileLog(ClassDefine.GetNetIRegistry(ClassDefine.NETI_REG_DOWNLOAD_FOLDER) + "\\Log\\update_log_");
        /// <summary>
        /// The two resume radio buttons live as long as the form and are reattached to each new
        /// confirmation dialog built by UserUpdateConfirm.
        /// </summary>
        private RadioButton rdoResumeYes = new RadioButton();
        private RadioButton rdoResumeNo = new RadioButton();
        #endregion

        #region 생성자/소멸자
        /// <summary>
        /// Builds the controls, registers the window handle, composes the server folder and settles
        /// on a usable download folder before showing the last update info.
        /// </summary>
        public FormNetIUpdater()
        {
            InitializeComponent();
            ClassDefine.AllocMessage();
            // Reading Handle here creates the window handle, so the registration needs
            // InitializeComponent to have run first.
            m_spXProcessControlCtl.SetWindowHandle("Upgrade Server", Handle.ToInt32());
            m_spXProcessControlCtl.RequestScreenOptimization("default");
            // Server-side folder for this installation: the group name, then the model, feature,
            // language and destination registry values, joined with '/' in that order.
            m_szUpdateFolder = ClassDefine.NETI_GROUP_NAME + "/" + ClassDefine.GetNetIRegistry(ClassDefine.NETI_REG_MODEL) +
                "/" + ClassDefine.GetNetIRegistry(ClassDefine.NETI_REG_FEATURE) + "/" + ClassDefine.GetNetIRegistry(ClassDefine.NETI_REG_LANGUAGE) +
                '/' + ClassDefine.GetNetIRegistry(ClassDefine.NETI_REG_DESTINATION);
            // Tray menu icons are taken from imageTray by the IMAGE_* indexes.
            MenuItemShow.Image = imageTray.Images[IMAGE_SHOW];
            MenuItemSetup.Image = imageTray.Images[IMAGE_SETUP];
            MenuItemExit.Image = imageTray.Images[IMAGE_EXIT];

            // Download Folder Check
            if (!Directory.Exists(m_szDownloadPath))
            {
                // Fallback chain: registry folder, then the install path, then the current
                // directory; each fallback rebuilds the file log and writes the new folder back to
                // the registry so later runs start from it.
                m_szDownloadPath = ClassDefine.GetNetiInstallPath();
                m_FileLog = null;
                m_FileLog = new ClassFileLog(m_szDownloadPath + "\\Log\\update_log_");                
                ClassDefine.SetNetIRegistry(ClassDefine.NETI_REG_DOWNLOAD_FOLDER, m_szDownloadPath);
            }
            // Checked again because the install path itself may not exist.
            if (!Directory.Exists(m_szDownloadPath))
            {
                m_szDownloadPath = Environment.CurrentDirectory;
                m_FileLog = null;
                m_FileLog = new ClassFileLog(m_szDownloadPath + "\\Log\\update_log_");
                ClassDefine.SetNetIRegistry(ClassDefine.NETI_REG_DOWNLOAD_FOLDER, m_szDownloadPath);
            }
            // A trailing backslash is removed before the Directory calls and added back at the
            // end, so the path ends in exactly one backslash and file names can be appended
            // directly.
            if (m_szDownloadPath.Substring(m_szDownloadPath.Length - 1, 1) == "\\")
                m_szDownloadPath = m_szDownloadPath.Substring(0, m_szDownloadPath.Length - 1);
            if (!Directory.Exists(m_szDownloadPath))
                Directory.CreateDirectory(m_szDownloadPath);
            // Creates the Log subfolder that m_FileLog writes into.
            if (!Directory.Exists(m_szDownloadPath + "\\Log"))
                Directory.CreateDirectory(m_szDownloadPath + "\\Log");
            m_szDownloadPath += '\\';

            // 마지막 업그레이드 일시/버전 표시
            SetLastUpdateInfo();
        }
        #endregion

        #region Events
        /// <summary>
        /// Its body runs only on the first activation; later activations from showing the window do
        /// nothing here.
        /// </summary>
        private void FormNetIUpdater_Activated(object sender, EventArgs e)
        {
            if (m_fFirstTime)
            {                
                CBTHookProcedure = new HookProc(FormNetIUpdater.CBTHookProc);
                // Hooks only this UI thread, so only windows activated on it, such as MessageBox
                // dialogs, reach CBTHookProc.
                m_hCBTHook = SetWindowsHookEx(WH_CBT, CBTHookProcedure, (IntPtr)0, AppDomain.GetCurrentThreadId());

                // Hides the window at once so the updater starts in the tray.
                ButtonHide_Click(sender, e);
                m_nHandle = this.Handle;
                SetScreenLanguage();
                // With automatic checking on, a check starts immediately; DoEvents first lets
                // pending window messages, including the hide, be processed.
                if (ClassDefine.GetNetIRegistry(ClassDefine.NETI_REG_AUTO_CHECK) == "Y")
                {
                    Application.DoEvents();
                    CheckUpdateInformation(false);
                }
                // The designer sets a 5000 ms interval, so timerCycle_Tick polls the schedule
                // every five seconds from here on.
                timerCycle.Enabled = true;
                timerCycle.Start();
                // Cleared last; until then the error boxes guarded by !m_fFirstTime stay
                // suppressed.
                m_fFirstTime = false;
            }
        }
        private void FormNetIUpdater_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is refused during an update; UpdateNetIProcess clears m_bUpgrading before
            // its own Close call so that close goes through.
            if (m_bUpgrading)
            {
                e.Cancel = true;
            }
            else
            {
                // Teardown mirrors setup: message table, language DLL, window registration, CBT
                // hook, then the tray icon.
                ClassDefine.ReleaseMessage();
                ClearLngDllC();
                m_spXProcessControlCtl.SetWindowHandle("Upgrade Server", 0);
                m_spXProcessControlCtl.RequestScreenOptimization("default");
                UnhookWindowsHookEx(m_hCBTHook);
                // Disposing the tray icon removes it from the notification area now rather than
                // leaving it until the process ends.
                TrayIcon.Dispose();
            }
        }
        private void TrayIcon_DoubleClick(object sender, EventArgs e)
        {
            // Double-click shows the window when the Show menu item is enabled and hides it
            // otherwise.
            if (MenuItemShow.Enabled)
                MenuItemShow_Click(sender, e);
            else
                ButtonHide_Click(sender, e);
        }
        private void MenuItemShow_Click(object sender, EventArgs e)
        {
            // Restores, shows and raises the main window, hiding the setup dialog first.
            this.WindowState = FormWindowState.Normal;
            this.frmSetup.Hide();
            this.Show();
            this.BringToFront();
            this.Activate();
            updateHTTP.ProgressView = null;
        }
        private void MenuItemSetup_Click(object sender, EventArgs e)
        {
            ButtonHide_Click(sender, e);
            // Opens setup modally only if it is not already visible; on OK the HTTP helper is
            // rebuilt so it receives the address GetServerIP reads from the registry after setup.
            if (!frmSetup.Visible)
            {
                frmSetup.TopMost = true;
                if (frmSetup.ShowDialog() == DialogResult.OK)
                {
                    updateHTTP = null;
                    updateHTTP = new ClassUpdateHTTP(GetServerIP());
                }
            }
        }
        private void MenuItemExit_Click(object sender, EventArgs e)
        {
            try
            {
                // Asks for confirmation and stops on Cancel; if the box itself throws, the error
                // is logged and Close is still called, which FormClosing can still cancel during
                // an update.
                DialogResult result = MessageBox.Show(ClassDefine.GetMessage(30) + Environment.NewLine +
                    ClassDefine.GetMessage(31), ClassDefine.GetMessage(32), MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                if (result == DialogResult.Cancel) return;
            }
            catch (Exception ex)
            {
                Debug.WriteLine("Close Message Error : " + ex.Message);
            }
            Close();
        }
        private void ButtonView_Click(object sender, EventArgs e)
        {
            // An empty or missing last-release-note value shows a notice; otherwise the stored
            // path, which already includes the download folder, is opened.
            if (ClassDefine.GetNetIRegistry(ClassDefine.NETI_REG_LAST_RELEASE_NOTE) == null ||
                ClassDefine.GetNetIRegistry(ClassDefine.NETI_REG_LAST_RELEASE_NOTE) == "")
            {
                MessageBox.Show(ClassDefine.GetMessage(33), ClassDefine.GetMessage(90), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                ViewReleaseNote(ClassDefine.GetNetIRegistry(ClassDefine.NETI_REG_LAST_RELEASE_NOTE));
            }
        }
        private void ButtonUpdate_Click(object sender, EventArgs e)
        {
            // Shows the window so the log is visible and clears the release-note flag left by an
            // earlier run before starting a new check.
            MenuItemShow_Click(sender, e);
            m_fReleaseNote = false;
            CheckUpdateInformation(true);
        }
        private void ButtonLogDel_Click(object sender, EventArgs e)
        {
            // Clears only the on-screen list; lines already written by m_FileLog stay in the log
            // file.
            listBoxHistory.Items.Clear();
        }
        private void ButtonHide_Click(object sender, EventArgs e)
        {
            if (this.WindowState != FormWindowState.Normal) this.Show();
            this.Hide();
            updateHTTP.ProgressView = null;
        }
        /// <summary>
        /// Delegate used to re-invoke DisplayMessage on the UI thread.
        /// </summary>
        private delegate void SetDisplayItems(int nLevel, string szMessage);

        #region Screen Display
        private void DisplayMessage(int nLevel, string szMessage)
        {
            // Also called from the worker thread; Invoke blocks the caller until the UI thread has
            // added the line.
            if (listBoxHistory.InvokeRequired)
            {
                SetDisplayItems d = new SetDisplayItems(DisplayMessage);
                Invoke(d, new object[] { nLevel, szMessage });
            }
            else
            {
                string szHeader = "";
                // The indent is six dots per level: level 2 gives twelve dots before the text, so
                // log lines nest by step.
                for (int i = 0; i < nLevel; i++)
                {
                    szHeader += "......";
                }
                if (listBoxHistory.Items.Count >= MAX_LOG_LINE_COUNT)
                    listBoxHistory.Items.RemoveAt(0);
                listBoxHistory.Items.Add(szHeader + szMessage);
                // Selecting the new last line scrolls the list to it.
                listBoxHistory.SetSelected(listBoxHistory.Items.Count - 1, true);
                // The same indented text goes to the log file; an empty message still writes a
                // blank separator line.
                m_FileLog.WriteLog(szHeader + szMessage);
            }
        }

        private delegate void SetTrayEnable(bool fOnOff);
        /// <summary>
        /// Enables or disables the whole tray menu, marshalling to the UI thread when needed;
        /// HTTPServerCheck turns it off and the end of UpdateProcess or of the existing-file check
        /// turns it back on.
        /// </summary>
        private void TrayIconEnable(bool fOnOff)
        {
            if (trayMenu.InvokeRequired)
            {
                SetTrayEnable d = new SetTrayEnable(TrayIconEnable);
                Invoke(d, new object[] { fOnOff });
            }
            else
            {
                trayMenu.Enabled = fOnOff;
            }
        }
        private delegate void SetMainFormEnable(bool fOnOff);
        /// <summary>
        /// Same pattern for the four main buttons, so no second check or log clear can start while
        /// a check runs.
        /// </summary>
        private void MainFormEnable(bool fOnOff)
        {
            if (ButtonUpdate.InvokeRequired)
            {
                SetMainFormEnable d = new SetMainFormEnable(MainFormEnable);
                Invoke(d, new object[] { fOnOff });
            }
            else
            {
                ButtonView.Enabled = fOnOff;
                ButtonUpdate.Enabled = fOnOff;
                ButtonLogDel.Enabled = fOnOff;
                ButtonHide.Enabled = fOnOff;
            }
        }
        /// <summary>
        /// Errors of this kind go only to the debug output, not to the on-screen list or the log
        /// file.
        /// </summary>
        private void DisplayErrorMessage(string szMessage)
        {
            Debug.WriteLine(szMessage);
        }
        /// <summary>
        /// Download 진행 상태 표시
        /// </summary>
        private void DisplayProcess(string szFileName, bool fOnOff, int nMax, int nCur)
        {
            // fOnOff false closes the window; a shown modeless form is disposed on Close, so the
            // next call with true builds a fresh one.
            if (!fOnOff)
            {
                frmProgress.Close();
            }
            else
            {
                // Built only when missing or disposed; otherwise only the bar values below change,
                // so the label keeps the first file name.
                if (frmProgress == null || frmProgress.IsDisposed)
                {
                    frmProgress = new Form();
                    frmProgress.Controls.Clear();
                    frmProgress.WindowState = FormWindowState.Normal;
                    frmProgress.StartPosition = FormStartPosition.CenterScreen;
                    frmProgress.TopMost = true;
                    frmProgress.Text = "Downloading...";
                    frmProgress.ControlBox = false;
                    frmProgress.Width = 350;
                    frmProgress.Height = 100;
                    frmProgress.SizeGripStyle = SizeGripStyle.Hide;
                    frmProgress.FormBorderStyle = FormBorderStyle.Fixed3D;
                    labelProgress = new Label();
                    labelProgress.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
                    labelProgress.Left = 10;
                    labelProgress.Top = 10;
                    labelProgress.Width = frmProgress.Width - 20;
                    labelProgress.Height = 20;
                    labelProgress.TextAlign = ContentAlignment.MiddleRight;
                    labelProgress.AutoSize = false;
                    labelProgress.AutoEllipsis = true;
                    labelProgress.Text = szFileName;
                    frmProgress.Controls.Add(labelProgress);
                    progressHTTP = new ProgressBar();
                    progressHTTP.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
                    progressHTTP.Left = 10;
                    progressHTTP.Top = 40;
                    progressHTTP.Width = frmProgress.Width - 30;
                    progressHTTP.Height = 10;
                    frmProgress.Controls.Add(progressHTTP);
                    frmProgress.Show();
                    // Lets the new window paint before the caller continues.
                    Application.DoEvents();
                }
                // Maximum is set before Value so nCur is checked against the new range; a value
                // outside 0..nMax makes ProgressBar throw.
                progressHTTP.Maximum = nMax;
                progressHTTP.Minimum = 0;
                progressHTTP.Value = nCur;
            }
        }
        /// <summary>
        /// 마지막 업그레이드 일시/버전 표시
        /// </summary>
        private void SetLastUpdateInfo()
        {
            // The stored date is read as month-day-year (first part month, second day, third year)
            // and shown as yyyy-MM-dd; a value that does not split into exactly three parts leaves
            // labelDate unchanged.
            string szLastDate = ClassDefine.GetNetIRegistry(ClassDefine.NETI_REG_LAST_UPDATEDATE);
            if (szLastDate != "")
            {
                String[] szDate = szLastDate.Split(new char[] { '-' });
                if (szDate.Length == 3)
                {
                    DateTime dt = new DateTime(Convert.ToInt32(szDate[2]), Convert.ToInt32(szDate[0]), Convert.ToInt32(szDate[1]));
                    labelDate.Text = dt.ToString("yyyy-MM-dd");
                }
            }
            else
            {
                labelDate.Text = "";
            }
            // This lowercased last version is also the installed version that
            // AnalysisUpdateHistory and the existing-file check compare against.
            labelVersion.Text = ClassDefine.GetNetIRegistry(ClassDefine.NETI_REG_LAST_VERSION).ToLower();
        }
        #endregion

        /// <summary>
        /// 업데이터를 실행하면 현재 버전과 최종 버전을 대조하여(서버) 최신 버전 유무를 판단한다.
        /// </summary>
        private void CheckUpdateInformation(bool fView)
        {
            // Ignored during an update; an empty server address only logs a message, otherwise the
            // server probe runs on a new thread so the UI stays responsive.
            if (m_bUpgrading) return;
            if (GetServerIP() != "")
            {
                m_thHTTPServer = new Thread(new ThreadStart(HTTPServerCheck));
                m_thHTTPServer.Start();
            }
            else
            {
                DisplayMessage(1, ClassDefine.GetMessage(78));
            }
        }
        /// <summary>
        /// Equipment Update
        /// </summary>
        private void UpdateProcess()
        {
            // Runs on the UI thread from WndProc; m_bUpgrading blocks closing and further checks
            // until the end.
            m_bUpgrading = true;
            bool fProcessOk = true;
            bool fSkip = true;

            try
            {
                // Points the HTTP helper at this installation's server folder before any download.
                updateHTTP.SetHTTPModel(GetServerIP(), m_szUpdateFolder);
                DisplayMessage(0, "Start NET-i Update... [" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "]");
                // Each step runs only if all earlier ones succeeded: lock check, history download,
                // history analysis.
                if (fProcessOk) fProcessOk = LockingCheck();
                if (fProcessOk) fProcessOk = HistoryFileDownload();
                if (fProcessOk) fProcessOk = AnalysisUpdateHistory(ref fSkip);
                // fSkip is true only when the user declined the update or the process stop; no
                // summary is logged once an installer was started and the form closed.
                if (fProcessOk && !m_fCloseUpdater)
                {
                    if (fSkip) 
                        DisplayMessage(1, ClassDefine.GetMessage(87));
                    else
                        DisplayMessage(1, ClassDefine.GetMessage(88));
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("Update Error : " + ex.Message);
                DisplayMessage(2, "Update Error : " + ex.Message);
            }
            // When an installer was launched the form is already closing, so the UI is left as is;
            // otherwise a blank line ends the run and the controls come back.
            if (!m_fCloseUpdater)
            {
                DisplayMessage(0, "");
                m_bUpgrading = false;
                TrayIconEnable(true);
                MainFormEnable(true);
            }
        }
        #endregion

        #region Private
        /// <summary>
        /// Update Server 체크
        /// 업데이트 전 서버로의 접근이 가능한지 체크
        /// </summary>
        /// <returns>Update 가능여부</returns>
        private bool LockingCheck()
        {
            // A server reporting a lock stops the update before anything is downloaded.
            DisplayMessage(1, ClassDefine.GetMessage(35));
            if (updateHTTP.IsLocking())
            {
                DisplayMessage(2, ClassDefine.GetMessage(36));
                return false;
            }
            return true;
        }
        /// <summary>
        /// Update Server의 binaryfileinfo.txt 파일을 최신버전으로 다운로드 한다.
        /// </summary>
        private bool HistoryFileDownload()
        {
            DisplayMessage(1, ClassDefine.GetMessage(37));
            // Downloads the history file into the download folder under the same name, where
            // AnalysisUpdateHistory reads it.
            if (!updateHTTP.BlockDownload(ClassDefine.INFO_FILE_NAME, m_szDownloadPath + ClassDefine.INFO_FILE_NAME))
            {
                // The '%s' in the message text is filled with the file name; the error box appears
                // only after first activation has finished.
                DisplayMessage(2, ClassDefine.GetMessage(38).Replace("%s", ClassDefine.INFO_FILE_NAME));
                DisplayMessage(1, ClassDefine.GetMessage(39));
                DisplayErrorMessage("Information File Load Error : " + updateHTTP.LastMessage);
                if (!m_fFirstTime)
                {
                    MessageBox.Show(ClassDefine.GetMessage(38).Replace("%s", ClassDefine.INFO_FILE_NAME) + Environment.NewLine +
                        ClassDefine.GetMessage(39) + Environment.NewLine + updateHTTP.LastMessage, ClassDefine.GetMessage(40), 
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// 다운받은 binaryfileinfo.txt 파일에 기술된 최신 버전 이력을 분석하여 서버 버전과 차이가 나는 경우 업데이트 한다.
        /// 즉, 중간에 업데이트 못하고 넘어간 경우 이력대로 업데이트를 실행한다.
        /// </summary>
        /// <returns></returns>
        private bool AnalysisUpdateHistory(ref bool fSkip)
        {
            // fUpgraded records whether any line was chosen for installation; fSkip is reset so a
            // refusal from an earlier run does not carry over.
            bool fUpgraded = false;
            bool fProcessOk = true;
            fSkip = false;

            Collection<String> historyCollection = new Collection<String>();
            DisplayMessage(1, ClassDefine.GetMessage(41));
            // 다운 받은 최신 업데이트 이력 파일 Open
            StreamReader reader = new StreamReader(m_szDownloadPath + ClassDefine.INFO_FILE_NAME, Encoding.Default);
            string szShortInfo;
            while ((szShortInfo = reader.ReadLine()) != null)
            {
                historyCollection.Add(szShortInfo);
            }
            reader.Close();

            String[] szToken;
          
            // 2020.7.24 1.16->1.17바로 넘어가는 경우 Mandantory Skip 되는 문제있어 강제수정함.
            bool bMandantory = false;
            bool bForceUpgrade = false;
            int nForceIndex = 0;
            for (int i = 0; i < historyCollection.Count; i++)
            {
                // Fields used per line: 0 version, 1 and 2 date and time, 3 mandatory flag, 4
                // force flag, 5 installer file, 6 release-note file.
                szToken = historyCollection[i].Split(ClassDefine.UPDATE_DELIMETER);
                // Only lines newer than the installed version in labelVersion are considered;
                // older or equal lines are passed over.
                int nValue = CompareVersion(labelVersion.Text, szToken[0]);
                if (nValue < 0)
                {
                    // bMandantory reflects only the current line, while the force flag is
                    // remembered together with the index of the last line that carried it.
                    bMandantory = szToken[3].ToUpper() == "Y";
                    if (szToken[4].ToUpper() == "Y")
                    {
                        bForceUpgrade = true;
                        nForceIndex = i;                       
                    }
                    // The first newer mandatory line is installed at once and the loop ends; the
                    // user is asked first only if no newer force-flagged line has been seen yet.
                    if (bMandantory)
                    {
                        fUpgraded = true;
                        fProcessOk = UpdateNetIProcess(!bForceUpgrade, szToken, ref fSkip, false);
                        break;
                    }
                    else
                    {
                        // 마지막 요소인 경우
                        if(i== historyCollection.Count-1)
                        {
                            // Reached only when the last line is itself newer. Example: installed
                            // v1.15 and lines v1.16 (N,N), v1.17 (N,Y), v1.18 (N,N): v1.17 sets
                            // nForceIndex to 1, and at v1.18 the v1.17 line is installed without
                            // asking; with no force flag, v1.18 would be offered with
                            // confirmation.
                            fUpgraded = true;
                            // 강제 업그레이드 필요
                            if (bForceUpgrade)
                            {
                                String[] fToken;
                                fToken = historyCollection[nForceIndex].Split(ClassDefine.UPDATE_DELIMETER);
                                // 강제업그레이드 실행
                                fProcessOk = UpdateNetIProcess(false, fToken, ref fSkip, false);
                            }
                            else
                            {
                                // 다이얼로그 먼저실행
                                fProcessOk = UpdateNetIProcess(true, szToken, ref fSkip, false);
                            }
                            break;
                        }
                    }
                }                
            }
            // When no line was chosen, for example none is newer or the newer ones are neither
            // mandatory nor the last line, a notice is logged and success is still returned.
            if (!fUpgraded)
            {
                DisplayMessage(2, ClassDefine.GetMessage(99));
            }
            return fProcessOk;
        }
        /// <summary>
        /// 버전, 강제여부, 버전확인 confirm 여부를 처리하는 함수
        /// </summary>
        /// <param name="fConfirm">Confirm 여부</param>
        /// <param name="szToken">History Info Token</param>
        /// <param name="fCancel">User Cancel OK</param>
        private bool UpdateNetIProcess(bool fConfirm, String[] szToken, ref bool fCancel, bool fDownFileUpdate)
        {                        
            // Returns false only for a rejected file name, a failed download or a failed process
            // stop; a user refusal sets fCancel and returns true, and fDownFileUpdate skips
            // straight to stopping programs and running an installer already on disk.
            bool fProcessOk = true;

            // 다운로드 파일/ReleaseNote 파일은 Download 폴더 안에만 위치해야 함
            if (!IsInDownloadFolder(szToken[5]) || (szToken[6].Trim() != "" && !IsInDownloadFolder(szToken[6])))
            {
                // Both the installer and a named release note must resolve inside the download
                // folder; otherwise nothing is downloaded or run.
                DisplayMessage(2, ClassDefine.GetMessage(59).Replace("%s", szToken[5]));
                DisplayErrorMessage("Invalid File Name : " + szToken[5] + " / " + szToken[6]);
                return false;
            }
            
            if (!fDownFileUpdate)
            {
                string szCreateDate = ClassDefine.DTFormat(szToken[1] + szToken[2]).ToString("yyyy-MM-dd HH:mm:ss");
                DisplayMessage(2, ClassDefine.GetMessage(42).Replace("%s", szToken[0]));
                // The release note is fetched before the confirmation dialog so the dialog's
                // release-note button can open it.
                ReleaseNoteDownload(szToken[0], szToken[6]);
                // A local file at least as long as the server's copy counts as completely
                // downloaded; a shorter one is treated as partial, and the dialog offers to resume
                // it.
                bool fDownloadExist = File.Exists(m_szDownloadPath + szToken[5]);
                bool fDownloadCompleted = false;
                if (fDownloadExist)
                {
                    FileStream fs = File.Open(m_szDownloadPath + szToken[5], FileMode.Open);
                    long nFileSize1 = fs.Length;
                    long nFileSize2 = updateHTTP.GetFileSize(szToken[5]);
                    if (nFileSize1 >= nFileSize2)
                        fDownloadCompleted = true;
                    if (fs != null)
                        fs.Close();
                }
                // Message 98 is logged once: with confirmation the first CheckDownloadVersion call
                // logs it, without confirmation the call below does.
                if (fConfirm)
                {
                    if (!(fDownloadCompleted && CheckDownloadVersion(szToken[0], true)))    // File Download 완료 + 버전 같음 = 묻지 않고 실행
                    {
                        if (!UserUpdateConfirm(szToken[0], szToken[6], fDownloadExist))      // 물어본다. 거절하면 취소.
                        {
                            fCancel = true;
                            return true;
                        }
                    }
                }
                if (!(fDownloadCompleted && CheckDownloadVersion(szToken[0], !fConfirm)))  // File Download 완료 + 버전 같음 = 다운로드 하지 않음 
                {
                    if (!DownloadProgram(szToken[0], szToken[5]))
                        return false;
                }
            }
            // Service Stop
            if (!ModelKillConfirm())
            {
                // Refusing to stop the related programs counts as a user cancel, not as an error.
                fCancel = true;
                return true;
            }
            if (!ModelProcessKill()) return false;
            // On a successful launch the release-note path is stored with the folder prepended,
            // m_bUpgrading is cleared so FormClosing lets Close through, and m_fCloseUpdater tells
            // UpdateProcess not to restore the UI.
            if (ExecuteUpdateFile(m_szDownloadPath + szToken[5]))
            {
                DisplayMessage(2, "[" + szToken[0] + "] " + szToken[5] + ClassDefine.GetMessage(43));
                // 마지막 ReleaseNote 기록 남김
                if (szToken[6].Trim() != "")
                    ClassDefine.SetNetIRegistry(ClassDefine.NETI_REG_LAST_RELEASE_NOTE, m_szDownloadPath + szToken[6]);
                else
                    ClassDefine.SetNetIRegistry(ClassDefine.NETI_REG_LAST_RELEASE_NOTE, "");
                m_bUpgrading = false;
                Close();
                m_fCloseUpdater = true;                
                return true;
            }
            else
            {
                // A failed launch only logs two lines; the updater stays open and the caller still
                // gets true.
                DisplayMessage(2, "[" + szToken[0] + "] " + szToken[5] + ClassDefine.GetMessage(44));
                DisplayMessage(2, "[" + szToken[0] + ClassDefine.GetMessage(45));
                return fProcessOk;
            }
        }
        /// <summary>
        /// 파일명이 Download 폴더 내부를 가리키는지 검사
        /// </summary>
        private bool IsInDownloadFolder(string szFileName)
        {
            // Example: with the folder C:\Down\, "a\b.exe" resolves to C:\Down\a\b.exe and passes,
            // while "..\b.exe" resolves to C:\b.exe and fails; the base keeps its trailing
            // separator, so a sibling such as C:\Down2 does not match, and any path error counts
            // as outside.
            try
            {
                // Both separators count, as in file access, so "..\" cannot climb out where '\' is
                // not the platform's separator.
                string szBase = Path.GetFullPath(m_szDownloadPath.Replace('\\', Path.DirectorySeparatorChar));
                string szFull = Path.GetFullPath((m_szDownloadPath + szFileName).Replace('\\', Path.DirectorySeparatorChar));
                return szFull.StartsWith(szBase, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// ReleaseNote 여부를 포함하여 업데이트 사용자 Confirm 여부
        /// </summary>
        /// <param name="szVersion">업데이트 버전</param>
        /// <param name="szRelease">릴리즈파일</param>
        /// <returns>Update Yes/No</returns>
        private bool UserUpdateConfirm(string szVersion, string szRelease, bool fExistFile)
        {
            // Height is 175, plus 30 when a release note is named, plus nAdd (80) when a local
            // file exists and the resume choices are shown; buttons sit at 75, 105 and 135 shifted
            // by nAdd. Example: an existing file and a release note give height 285 and buttons at
            // 155, 185 and 215.
            int nAdd = 80;
            // A new dialog each call; the field keeps the latest one so the button handlers and
            // DownloadProgram can reach it and its Tag.
            frmMessage = new Form();
            frmMessage.Controls.Clear();
            frmMessage.WindowState = FormWindowState.Normal;
            frmMessage.StartPosition = FormStartPosition.CenterParent;
            frmMessage.TopMost = true;
            frmMessage.Text = ClassDefine.GetMessage(53);
            frmMessage.ControlBox = false;
            frmMessage.MinimizeBox = false;
            frmMessage.Width = 440;
            frmMessage.Height = 175 + (szRelease.Trim() == "" ? 0 : 30);
            frmMessage.SizeGripStyle = SizeGripStyle.Hide;
            Label label1 = new Label();
            label1.Top = 20;
            label1.Left = 20;
            label1.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            label1.Width = frmMessage.Width - 20;
            label1.Height = 20;
            label1.TextAlign = ContentAlignment.MiddleLeft;
            label1.Text = ClassDefine.GetMessage(46);
            frmMessage.Controls.Add(label1);
            Label label2 = new Label();
            label2.Top = 45;
            label2.Left = 20;
            label2.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            label2.Width = frmMessage.Width - 20;
            label2.Height = 20;
            label2.TextAlign = ContentAlignment.MiddleLeft;
            label2.Text = ClassDefine.GetMessage(51).Replace("%s", szVersion);
            frmMessage.Controls.Add(label2);
            GroupBox groupBox4 = null;
            // The resume group is shown only when a file from an earlier download exists, and Yes
            // is preselected each time.
            if (fExistFile)
            {
                frmMessage.Height = 175 + (szRelease.Trim() == "" ? 0 : 30) + nAdd;
                this.rdoResumeYes.AutoSize = true;
                this.rdoResumeYes.Location = new Point(30, 20);
                this.rdoResumeYes.Name = "rdoResumeYes";
                this.rdoResumeYes.Size = new Size(71, 16);
                this.rdoResumeYes.TabIndex = 0;
                this.rdoResumeYes.TabStop = true;
                this.rdoResumeYes.Text = ClassDefine.GetMessage(115);
                this.rdoResumeYes.Checked = true;
                this.rdoResumeYes.UseVisualStyleBackColor = true;
                frmMessage.Controls.Add(this.rdoResumeYes);

                this.rdoResumeNo.AutoSize = true;
                this.rdoResumeNo.Location = new Point(30, 40);
                this.rdoResumeNo.Name = "rdoResumeNo";
                this.rdoResumeNo.Size = new Size(71, 16);
                this.rdoResumeNo.TabIndex = 1;
                this.rdoResumeNo.TabStop = true;
                this.rdoResumeNo.Text = ClassDefine.GetMessage(116);
                this.rdoResumeNo.UseVisualStyleBackColor = true;
                frmMessage.Controls.Add(this.rdoResumeNo);

                groupBox4 = new GroupBox();
                groupBox4.Controls.Add(this.rdoResumeYes);
                groupBox4.Controls.Add(this.rdoResumeNo);
                groupBox4.Size = new Size(360, 70);
                groupBox4.Top = 75;
                groupBox4.Left = (frmMessage.Width - groupBox4.Width) / 2;
                groupBox4.Name = "groupBox4";
                groupBox4.TabIndex = 12;
                groupBox4.TabStop = false;
                groupBox4.Text = ClassDefine.GetMessage(117);
                frmMessage.Controls.Add(groupBox4);
            }
            else
            {
                // Without the resume group the buttons keep their base positions.
                nAdd = 0;
            }
            Button button1 = new Button();
            button1.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            button1.Top = 75 + nAdd;
            button1.Left = frmMessage.Width / 2 - 100;
            button1.Width = 200;
            button1.Height = 25;
            button1.Text = ClassDefine.GetMessage(89);
            button1.TabIndex = 0;
            button1.Click += new EventHandler(ButtonYes_Click);
            frmMessage.Controls.Add(button1);
            Button button2 = new Button();
            button2.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            button2.Top = 105 + nAdd;
            button2.Left = frmMessage.Width / 2 - 100;
            button2.Width = 200;
            button2.Height = 25;
            button2.Text = ClassDefine.GetMessage(91);
            button2.TabIndex = 1;
            button2.Click += new EventHandler(ButtonNo_Click);
            frmMessage.Controls.Add(button2);
            if (szRelease.Trim() != "")
            {
                Button button3 = new Button();
                button3.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                button3.Top = 135 + nAdd;
                button3.Left = frmMessage.Width / 2 - 100;
                button3.Width = 200;
                button3.Height = 25;
                button3.Text = ClassDefine.GetMessage(90);
                button3.TabIndex = 2;
                // Tag carries the release-note name for ButtonRelease_Click and later for
                // DownloadProgram; it is set to empty when there is none.
                frmMessage.Tag = szRelease;
                button3.Click += new EventHandler(ButtonRelease_Click);
                frmMessage.Controls.Add(button3);
            }
            else
            {
                frmMessage.Tag = "";
            }
            button1.Focus();
            DialogResult result = frmMessage.ShowDialog();
            // The resume choices are kept for the next dialog; the rest of the form is released.
            if (groupBox4 != null)
                groupBox4.Controls.Clear();
            frmMessage.Dispose();
            // Only DialogResult.No counts as refusal; any other result from the modal dialog is
            // taken as consent.
            if (result == DialogResult.No)
                return false;
            return true;
        }
        /// <summary>
        /// Download하려는 Local에 최신 버전인지 검사
        /// </summary>
        /// <param name="szVersion"></param>
        /// <param name="fOnOff"></param>
        /// <returns></returns>
        private bool CheckDownloadVersion(string szVersion, bool fOnOff)
        {
            // True when the version recorded for the last completed download is the same as or
            // newer than the requested one; fOnOff only decides whether message 98 is logged.
            string szLocalVersion = ClassDefine.GetNetIRegistry(ClassDefine.NETI_REG_DOWNLOAD_VERSION);
            if (CompareVersion(szLocalVersion, szVersion) >= 0)
            {
                if (fOnOff)
                    DisplayMessage(2, ClassDefine.GetMessage(98));
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Compares versions such as "v1.9" and "v1.16" part by part as numbers; a missing or
        /// non-numeric part counts as 0.
        /// </summary>
        private static int CompareVersion(string szVersion1, string szVersion2)
        {
            // Example: "v1.9" and "V1.16" become parts 1,9 and 1,16; the first parts tie, then 9 <
            // 16 gives a negative result. "1.2" and "1.2.0" compare equal.
            string[] szPart1 = szVersion1.ToLower().Trim().TrimStart('v').Split('.');
            string[] szPart2 = szVersion2.ToLower().Trim().TrimStart('v').Split('.');
            // Runs to the length of the longer version; the first differing part decides.
            for (int i = 0; i < szPart1.Length || i < szPart2.Length; i++)
            {
                int nPart1 = 0, nPart2 = 0;
                if (i < szPart1.Length) int.TryParse(szPart1[i], out nPart1);
                if (i < szPart2.Length) int.TryParse(szPart2[i], out nPart2);
                if (nPart1 != nPart2)
                    return nPart1.CompareTo(nPart2);
            }
            return 0;
        }
        /// <summary>
        /// Model Process Kill을 진행할 것인지 System 에게 물어본다.
        /// </summary>
        /// <returns></returns>
        private bool ModelKillConfirm()
        {
            // The Yes/No buttons get translated labels from CBTHookProc; only Yes allows the
            // related programs to be stopped.
            DialogResult result = MessageBox.Show(ClassDefine.GetMessage(94) + Environment.NewLine + ClassDefine.GetMessage(95) +
                Environment.NewLine + ClassDefine.GetMessage(96), ClassDefine.GetMessage(97), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
                return true;
            else
                return false;
        }

        private bool ModelProcessKill()
        {
            DisplayMessage(2, ClassDefine.GetMessage(55));
            bool fNIServiceRun = false;
            try
            {
                // Viewer programs are matched by lowercased process name and killed as they are
                // found; niservice is only noted in this loop.
                Process[] process = Process.GetProcesses();
                for (int i = 0; i < process.Length; i++)
                {
                    Process p = process[i];
                    // LiveViewer, SearchViewer, SetupTool, MapViewer
                    if (p.ProcessName.ToLower() == "liveviewer" || p.ProcessName.ToLower() == "searchviewer" ||
                        p.ProcessName.ToLower() == "mapviewer" || p.ProcessName.ToLower() == "setuptool")
                    {
                        DisplayMessage(3, "[" + p.ProcessName + "] Process Stop...");
                        p.Kill();
                    }
                    if (p.ProcessName.ToLower() == "niservice")
                    {
                        fNIServiceRun = true;
                    }
                }
                // niservice is stopped after the viewers, and only the first process with that
                // name is killed.
                if (fNIServiceRun)
                {
                    DisplayMessage(3, "[" + Process.GetProcessesByName("niservice")[0].ProcessName + "] Process Stop...");
                    Process.GetProcessesByName("niservice")[0].Kill();
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as access to a process being denied, ends the update with a
                // warning box.
                DisplayErrorMessage("Process Kill Error : " + ex.Message);
                MessageBox.Show(ClassDefine.GetMessage(56) + Environment.NewLine + ClassDefine.GetMessage(57), ClassDefine.GetMessage(58), 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Update Server에서 최신 프로그램 Download
        /// </summary>
        /// <param name="szFileName">파일명</param>
        /// <returns></returns>
        private bool DownloadProgram(string szVersion, string szFileName)
        {
            DisplayMessage(2, "[" + szVersion + "] " + szFileName + " Download...");
            // If the confirmation step was skipped, frmMessage still holds the form from an
            // earlier call or the initial empty form, whose null Tag becomes "".
            string szReleaseTag = (frmMessage.Tag == null ? "" : frmMessage.Tag.ToString());
            // Passes the installed and target versions, the resume choice, whether a release note
            // was fetched and its local path.
            bool fDownloadOk = updateHTTP.Download(szFileName, m_szDownloadPath + szFileName, ClassDefine.GetNetIRegistry(ClassDefine.NETI_REG_LAST_VERSION).ToLower(), szVersion, m_fResumeFile, m_fReleaseNote, m_szDownloadPath + szReleaseTag);
            if (!fDownloadOk)
            {
                DisplayMessage(2, ClassDefine.GetMessage(59).Replace("%s", szFileName));
                DisplayMessage(2, ClassDefine.GetMessage(60));
                DisplayErrorMessage("Program File Load Error : " + updateHTTP.LastMessage);
                if (!m_fFirstTime)
                {
                    MessageBox.Show(ClassDefine.GetMessage(59).Replace("%s", szFileName) + Environment.NewLine +
                        ClassDefine.GetMessage(60) + Environment.NewLine + updateHTTP.LastMessage, ClassDefine.GetMessage(61), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
            else
            {
                // Recording the version and file lets CheckDownloadVersion skip a repeat download
                // and lets the existing-file check install it when the server cannot be reached.
                ClassDefine.SetNetIRegistry(ClassDefine.NETI_REG_DOWNLOAD_VERSION, szVersion);
                ClassDefine.SetNetIRegistry(ClassDefine.NETI_REG_DOWNLOAD_FILE, szFileName);
            }
            return true;
        }
        /// <summary>
        /// Update File 실행 (실제 이 곳에서 프로그램설치/버전 Update가 수행된다.)
        /// </summary>
        /// <param name="szExeFile"></param>
        /// <returns></returns>
        private bool ExecuteUpdateFile(string szExeFile)
        {
            try
            {
                // Starts the downloaded file without waiting for it; the updater closes right
                // after a successful start.
                Process.Start(szExeFile);
            }
            catch (Exception ex)
            {
                // Launch errors are shown only after first activation; false is returned either
                // way.
                if (!m_fFirstTime)
                {
                    MessageBox.Show(ClassDefine.GetMessage(62) + Environment.NewLine + ClassDefine.GetMessage(63) +
                        Environment.NewLine + ex.Message, ClassDefine.GetMessage(64), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// NET-i Update 여부에 따른 관련 Model Update Check 하위 기능 (ex. NETIAlarm, Equipment Update Server...)
        /// </summary>
        private void CheckSubModelUpdate()
        {
            // Writes a start line and a completion line and does nothing else.
            DisplayMessage(1, "Start NET-i Equipment Firmware Update...");
            DisplayMessage(2, "NET-i Equipment Firmware Update Completed");
        }

        /// <summary>
        /// ReleaseNote 파일 Download (파일명이 없으면 수행하지 않음)
        /// </summary>
        /// <param name="szVersion"></param>
        /// <param name="szRelease"></param>
        private void ReleaseNoteDownload(string szVersion, string szRelease)
        {
            // An empty name skips the step; a failed download is reported but does not stop the
            // update.
            if (szRelease.Trim() != "")
            {
                DisplayMessage(2, "[" + szVersion + "] " + szRelease + " Download...");
                if (!updateHTTP.BlockDownload(szRelease, m_szDownloadPath + szRelease))
                {
                    DisplayMessage(2, ClassDefine.GetMessage(65).Replace("%s", szRelease));
                    DisplayMessage(2, ClassDefine.GetMessage(66));
                    DisplayErrorMessage("Release Note Load Error : " + updateHTTP.LastMessage);
                    if (!m_fFirstTime)
                    {
                        MessageBox.Show(ClassDefine.GetMessage(65).Replace("%s", szRelease) + Environment.NewLine +
                            ClassDefine.GetMessage(66) + Environment.NewLine + updateHTTP.LastMessage, ClassDefine.GetMessage(61), 
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    // Stays true until ButtonUpdate_Click clears it, so a later automatic run
                    // still passes it to Download.
                    m_fReleaseNote = true;
                }
            }
        }
        /// <summary>
        /// ReleaseNote View
        /// </summary>
        /// <param name="szRelease">ReleaseNote 파일명</param>
        private void ViewReleaseNote(string szRelease)
        {
            // The preview type comes from the extension: .txt and .xls pass it without the dot,
            // .html and .htm both pass html, and anything else gets a notice shown only after
            // first activation.
            FileInfo info = new FileInfo(szRelease);
            if (info.Extension.ToLower() == ".txt" || info.Extension.ToLower() == ".xls")
            {
                ClassDefine.PreviewReleaseNote(info.FullName, info.Extension.ToLower().Replace(".", ""), ClassDefine.GetMessage(70), ClassDefine.GetMessage(71), ClassDefine.GetMessage(72));
            }
            else if (info.Extension.ToLower() == ".html" || info.Extension.ToLower() == ".htm")
            {
                ClassDefine.PreviewReleaseNote(info.FullName, "html", ClassDefine.GetMessage(70), ClassDefine.GetMessage(71), ClassDefine.GetMessage(72));
            }
            else
            {
                if (!m_fFirstTime)
                {
                    MessageBox.Show(ClassDefine.GetMessage(67) + Environment.NewLine + ClassDefine.GetMessage(68), 
                        ClassDefine.GetMessage(69), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
        #endregion
        #region private 기타 Message Box Continue
        private void ButtonYes_Click(object sender, EventArgs e)
        {
            // Stores the resume radio state for DownloadProgram, then ends the modal dialog with
            // Yes.
            m_fResumeFile = rdoResumeYes.Checked;
            frmMessage.DialogResult = DialogResult.Yes;
            frmMessage.Close();
        }
        private void ButtonRelease_Click(object sender, EventArgs e)
        {
            // The Tag holds only the file name, so the download folder is prepended.
            ViewReleaseNote(m_szDownloadPath + frmMessage.Tag.ToString());
        }
        private void ButtonNo_Click(object sender, EventArgs e)
        {
            // Logs the refusal; UserUpdateConfirm returns false on No.
            DisplayMessage(2, ClassDefine.GetMessage(54));
            frmMessage.DialogResult = DialogResult.No;
            frmMessage.Close();
        }
        #endregion

        #region private HTTP Server Network Check
        private void HTTPServerCheck()
        {
            // Runs on the worker thread; the tray menu and buttons are disabled here and
            // re-enabled by whichever WndProc handler the message triggers.
            if (m_bUpgrading) return;
            TrayIconEnable(false);
            MainFormEnable(false);
            try
            {                
                // The loop body runs once; SendMessage blocks this thread until the form's WndProc
                // has finished the chosen handler, so the whole update runs on the UI thread while
                // this thread waits.
                while (true)
                {
                    DisplayMessage(0, ClassDefine.GetMessage(104).Replace("%s", GetServerName()));
                    Application.DoEvents();
                    if (updateHTTP.CheckHTTPServer())       // Server Alive 체크
                    {
                        SendMessage(m_nHandle.ToInt32(), UM_START_UPGRADE, 0, 0);   // 점검 시작
                    }
                    else
                    {
                        SendMessage(m_nHandle.ToInt32(), UM_START_EXIST_FILE_CHECK, 0, 0);  // 이전 변경 이력 체크 (다운 다 됐는지?)
                    }
                    break;
                }
            }
            catch (Exception ex)
            {
                // Errors here go only to the debug output.
                Debug.WriteLine("Server Check Error : " + ex.Message);
            }
            m_thHTTPServer.Abort();
        }
        #endregion

        #region private Cyclic Check
        private void timerCycle_Tick(object sender, EventArgs e)
        {
            if (m_bUpgrading) return;
            // Scheduled checks run only with automatic checking on.
            if (ClassDefine.GetNetIRegistry(ClassDefine.NETI_REG_AUTO_CHECK) != "Y") return;
            bool fCheckCycle = false;
            DateTime dt = DateTime.Now;
            // Seconds are always written as 00, so the first 12 characters (year through minute)
            // decide whether this minute was already handled; with ticks every five seconds this
            // stops repeat checks within one minute.
            string szNow = dt.ToString("yyyyMMddHHmm00");
            string szLastChecked = ClassDefine.GetNetIRegistry(ClassDefine.NETI_REG_LAST_CHECK_CYCLE);
            string szCheckValue1 = ClassDefine.GetNetIRegistry(ClassDefine.NETI_REG_CHECK_VALUE_1);
            string szCheckValue2 = ClassDefine.GetNetIRegistry(ClassDefine.NETI_REG_CHECK_VALUE_2);
            try
            {
                // With no previous check recorded, a fixed early timestamp is used so the first
                // comparison passes.
                if (szLastChecked == "")
                    szLastChecked = "20000101000000";
                if (szNow.Substring(0, 12).CompareTo(szLastChecked.Substring(0, 12)) <= 0) // 마지막 체크 시간보다 작거나 같으면 아무일 하지않고 return
                    return;
                // Every cycle compares characters 8-11 of szNow (HHmm) with the first four
                // characters of szCheckValue2; for example "0930" matches at 09:30.
                switch (Convert.ToInt32(ClassDefine.GetNetIRegistry(ClassDefine.NETI_REG_CHECK_CYCLE)))
                {
                    case 1:     // 매일 몇시마다 체크
                        if (szNow.Substring(8, 4).CompareTo(szCheckValue2.Substring(0, 4)) == 0)
                            fCheckCycle = true;
                        break;
                    case 2:     // 매주 몇요일 몇시마다 체크
                        // DayOfWeek counts Sunday as 0, so szCheckValue1 is one higher: 1 means
                        // Sunday and 7 Saturday.
                        if ((int)dt.DayOfWeek == Convert.ToInt32(szCheckValue1) - 1 && szNow.Substring(8, 4).CompareTo(szCheckValue2.Substring(0, 4)) == 0)
                            fCheckCycle = true;
                        break;
                    case 3:     // 매월 며칠 몇시에 체크
                        // Matches when the day of the month equals szCheckValue1, so a value such
                        // as 31 never matches in shorter months.
                        if (dt.Day == Convert.ToInt32(szCheckValue1) && szNow.Substring(8, 4).CompareTo(szCheckValue2.Substring(0, 4)) == 0)
                            fCheckCycle = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                // A missing or malformed setting, such as a non-numeric cycle or a szCheckValue2
                // shorter than four characters, throws and skips this tick.
                Debug.WriteLine("Check Cycle Error : " + ex.Message);
                return;
            }
            if (fCheckCycle)
            {
                // The check time is saved right after starting, so the same minute does not
                // trigger again.
                CheckUpdateInformation(true);
                ClassDefine.SetNetIRegistry(ClassDefine.NETI_REG_LAST_CHECK_CYCLE, szNow);
            }
        }
        #endregion

        #region GET Static
        /// <summary>
        /// For a URL-type server the configured URL is resolved through
        /// ClassDefine.GetURLIPaddress; otherwise the stored IP is used. Read at field
        /// initialization, after setup is confirmed, and at each check and update.
        /// </summary>
        private static string GetServerIP()
        {
            string szServerIP = "";
            if (ClassDefine.GetNetIRegistry(ClassDefine.SV_REG_SERVER_TYPE) == ClassDefine.SERVER_ADDRESS_TYPE_URL)
            {
                szServerIP = ClassDefine.GetURLIPaddress(ClassDefine.GetNetIRegistry(ClassDefine.SV_REG_SERVER_URL)).Trim();
            }
            else
                szServerIP = ClassDefine.GetNetIRegistry(ClassDefine.SV_REG_SERVER_IP).Trim();
            return szServerIP;
        }
        /// <summary>
        /// Returns the configured text without resolving it, for the log line in HTTPServerCheck.
        /// </summary>
        private static string GetServerName()
        {
            string szServerName = "";
            if (ClassDefine.GetNetIRegistry(ClassDefine.SV_REG_SERVER_TYPE) == ClassDefine.SERVER_ADDRESS_TYPE_URL)
                szServerName = ClassDefine.GetNetIRegistry(ClassDefine.SV_REG_SERVER_URL).Trim();
            else
                szServerName = ClassDefine.GetNetIRegistry(ClassDefine.SV_REG_SERVER_IP).Trim();
            return szServerName;
        }
        #endregion

        /// <summary>
        /// 다국어 처리 
        /// </summary>
        private void SetScreenLanguage()
        {
            try
            {
                // Strings are re-applied only when the language index changed and is not negative;
                // a non-numeric value throws and is logged below.
                Int32 nIndex = Convert.ToInt32(ClassDefine._GetNetICommonRegistry("Language"));
                if (m_nPrevLangIndex == nIndex || nIndex < 0)
                    return;
                m_nPrevLangIndex = nIndex;
                // The language table is loaded first, because every GetMessage call below reads
                // from it.
                SetLanguageIdxC(nIndex, "UpgradeServer.lng");
                this.Text = ClassDefine.GetMessage(1);
                label2.Text = ClassDefine.GetMessage(1);
                labelTitle.Text = ClassDefine.GetMessage(1);
                TrayIcon.Text = ClassDefine.GetMessage(1);
                frmSetup.grpServer.Text = ClassDefine.GetMessage(2);
                frmSetup.grpCycle.Text = ClassDefine.GetMessage(3);
                frmSetup.ButtonConnect.Text = ClassDefine.GetMessage(4);
                frmSetup.ButtonSave.Text = ClassDefine.GetMessage(5);
                frmSetup.ButtonCancel.Text = ClassDefine.GetMessage(6);
                frmSetup.checkBoxUse.Text = ClassDefine.GetMessage(7);
                frmSetup.groupBoxCycle.Text = ClassDefine.GetMessage(8);
                frmSetup.radioButtonCycle1.Text = ClassDefine.GetMessage(9);
                frmSetup.radioButtonCycle2.Text = ClassDefine.GetMessage(10);
                frmSetup.radioButtonCycle3.Text = ClassDefine.GetMessage(11);
                frmSetup.groupBoxTime.Text = ClassDefine.GetMessage(12);
                frmSetup.labelDay.Text = ClassDefine.GetMessage(13);
                frmSetup.labelTime.Text = ClassDefine.GetMessage(14);
                MenuItemShow.Text = ClassDefine.GetMessage(73);
                ButtonHide.Text = ClassDefine.GetMessage(74);
                ButtonUpdate.Text = ClassDefine.GetMessage(75);
                MenuItemSetup.Text = ClassDefine.GetMessage(76);
                MenuItemExit.Text = ClassDefine.GetMessage(77);
                ButtonLogDel.Text = ClassDefine.GetMessage(79);
                // Tooltips are rebuilt from the new button texts; ButtonView uses message 90
                // because its text is not set here.
                toolTipUpdater.RemoveAll();
                toolTipUpdater.SetToolTip(ButtonUpdate, ButtonUpdate.Text);
                toolTipUpdater.SetToolTip(ButtonLogDel, ButtonLogDel.Text);
                toolTipUpdater.SetToolTip(ButtonHide, ButtonHide.Text);
                toolTipUpdater.SetToolTip(ButtonView, ClassDefine.GetMessage(90));
                frmSetup.ReloadToolTip();
            }
            catch (Exception ex)
            {
                Debug.WriteLine("Set language Error : " + ex.Message);
            }
        }

        #region WndProc Message Queue Override
        protected override void WndProc(ref Message msg)
        {
            // WParam selects the command carried by the shared config-change message; each command
            // runs directly from the message loop.
            if (msg.Msg == UM_NOTIFYINTERNALCONFIGCHANGED)
            {
                switch ((msg.WParam).ToInt32())
                {
                    case 1:     // 언어 변경
                        SetScreenLanguage();
                        break;
                    case 6:     // 화면 표시
                        MenuItemShow_Click(this, new EventArgs());
                        break;
                    case 7:     // 서버 설정
                        // During an update the setup dialog is refused with a notice.
                        if (!m_bUpgrading)
                        {
                            if (!frmSetup.Visible)
                                MenuItemSetup_Click(this, new EventArgs());
                            frmSetup.BringToFront();
                            frmSetup.Activate();
                        }
                        else
                            MessageBox.Show(ClassDefine.GetMessage(80), ClassDefine.GetMessage(81), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case 8:     // 업데이트 실행
                        // During an update only the window is shown, so the running log can be
                        // watched.
                        if (!m_bUpgrading)
                            ButtonUpdate_Click(this, new EventArgs());
                        else
                            MenuItemShow_Click(this, new EventArgs());
                        break;
                }
            }

            // Runs the full update synchronously while the sending worker thread waits.
            if (msg.Msg == UM_START_UPGRADE)
            {
                UpdateProcess();
            }
            if (msg.Msg == UM_START_EXIST_FILE_CHECK)
            {
                // Used when the server cannot be reached: the file recorded by DownloadProgram is
                // installed if it is newer than the installed version and still on disk.
                string szDownloadedVersion = ClassDefine.GetNetIRegistry(ClassDefine.NETI_REG_DOWNLOAD_VERSION);
                string szDownloadedFile = ClassDefine.GetNetIRegistry(ClassDefine.NETI_REG_DOWNLOAD_FILE);
                string szRelease = ClassDefine.GetNetIRegistry(ClassDefine.NETI_REG_LAST_RELEASE_NOTE);
                // The release note is recorded with the download folder in front of its name.
                if (szRelease.StartsWith(m_szDownloadPath, StringComparison.OrdinalIgnoreCase))
                    szRelease = szRelease.Substring(m_szDownloadPath.Length);
                // labelVersion holds the installed version set by SetLastUpdateInfo.
                int nValue = CompareVersion(labelVersion.Text, szDownloadedVersion);
                DisplayMessage(1, ClassDefine.GetMessage(21));
                if (nValue < 0 && File.Exists(m_szDownloadPath + szDownloadedFile))
                {
                    DisplayMessage(1, ClassDefine.GetMessage(114));
                    bool fCancel = false;
                    // A synthetic history line: fields 3 and 4 are N, 5 is the file and 6 the
                    // relative release-note name; the empty date fields are never read because
                    // fDownFileUpdate skips the download branch.
                    String[] szToken = { szDownloadedVersion, "", "", "N", "N", szDownloadedFile, szRelease, "", "", "" };
                    // The user is still asked before the related programs are stopped.
                    bool fProcessOk = UpdateNetIProcess(false, szToken, ref fCancel, true);
                }
                // The UI is re-enabled here in all cases, since UpdateProcess does not run on this
                // path.
                DisplayMessage(0, "");
                TrayIconEnable(true);
                MainFormEnable(true);
            }
            // Every message, including the ones handled above, still reaches the base window
            // procedure.
            base.WndProc(ref msg);
        }
        /// <summary>
        /// MessageBox 버튼 문구 다국어 처리
        /// </summary>
        /// <param name="nCode"></param>
        /// <param name="wParam"></param>
        /// <param name="lParam"></param>
        /// <returns></returns>
        public static int CBTHookProc(int nCode, IntPtr wParam, IntPtr lParam)
        {
            // HCBT_ACTIVATE means a window on this thread is about to be activated, and wParam is
            // its handle. Buttons are addressed by the standard dialog IDs IDOK 1, IDCANCEL 2,
            // IDYES 6 and IDNO 7, so message boxes get translated labels; windows without such
            // controls are left unchanged.
            const int HCBT_ACTIVATE = 5;
            if (nCode == HCBT_ACTIVATE)
            {
                const int ID_YES = 6;
                const int ID_NO = 7;
                const int ID_OK = 1;
                const int ID_CANCEL = 2;
                SetDlgItemText(wParam, ID_YES, ClassDefine.GetMessage(100));
                SetDlgItemText(wParam, ID_NO, ClassDefine.GetMessage(101));
                SetDlgItemText(wParam, ID_OK, ClassDefine.GetMessage(102));
                SetDlgItemText(wParam, ID_CANCEL, ClassDefine.GetMessage(103));
            }
            // Chaining happens for every hook code, not only activation.
            return CallNextHookEx(m_hCBTHook, nCode, wParam, lParam);
        }
        #endregion

        #region Alt+F4 방지
        /// <summary>
        /// KeyPreview is on in InitializeComponent, so the form sees the key before any focused
        /// control; with the hidden control box this keeps the user from closing the window
        /// directly.
        /// </summary>
        private void FormNetIUpdater_KeyDown(object sender, KeyEventArgs e)
        {
            //alt + f4 막기
            if (e.KeyCode == Keys.F4 && e.Alt)
            {
                e.SuppressKeyPress = true;
            }
        }
        #endregion
    }
}
