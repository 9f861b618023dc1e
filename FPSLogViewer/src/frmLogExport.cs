/*
 * Exports the viewer's recent logs as one zip archive in a folder the user picks. On Export the
 * dialog checks write permission, then FindValidFileList gathers the CSV logs dated within the
 * last 90 days, checks free space on the target drive, copies the last matching log and the
 * database into the log folder's parent, and adds a merged registry export and a system report.
 * The list, kept in m_arrLoadLogString, is zipped on a worker thread that reports progress through
 * Invoke and deletes the copies and generated files after success. m_bIsExport blocks a second
 * export until Zip returns, and closing the dialog aborts a running worker.
 */
using System;
using System.Net;
using System.IO;
using System.Collections;
using System.Threading;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Diagnostics;
using System.Management;
using System.Security.Principal;
using System.Security.AccessControl;
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;

namespace FPSLogViewer
{
	public partial class frmLogExport : Form
	{
        //string
        private const int IDS_NIW_CLOSE = 223;                  //"Close"
        /// <summary>
        /// Resource ids passed to Language.LS for localized text; this one is shown when
        /// FindValidFileList finds too little free space on the target drive.
        /// </summary>
        private const int IDS_NIW_NOT_ENOUGH_DISK_SPACE = 496;

        private const int IDS_EXPORT_PATH = 708;                //"Export path"
        private const int IDS_LOG_EXPORT = 709;                 //"Log Export"
        /// <summary>
        /// Messages for a finished export, a failed zip, an empty path and a folder the user cannot
        /// write to, shown from StartExportProcess, ExportLogfile and btnExport_Click.
        /// </summary>
        private const int IDS_LOG_EXPORT_OK = 710;
        private const int IDS_LOG_EXPORT_ERROR = 711;
        private const int IDS_LOG_PATH_MSG = 712;
        private const int IDS_NO_FOLDER_ACCESS_AUTHORITY = 713;

        /// <summary>
        /// Same signature as ProgressBarSetData, so that method can hand itself to Invoke when
        /// called from the export thread.
        /// </summary>
        internal delegate void ProgressDelegate(int nValue);
        
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Full paths of the files to zip. FindValidFileList fills it on the UI thread, then Zip
        /// and StartExportProcess read it on the worker thread; it is cleared after a successful
        /// export.
        /// </summary>
        public ArrayList m_arrLoadLogString = null;
        private Form1 frmMain = null;
        /// <summary>
        /// Worker thread of the latest export; FormClosing aborts it while it is still alive.
        /// </summary>
        private Thread thExportProcess = null;
        /// <summary>
        /// True from the moment a worker is started until Zip returns; while it is true
        /// btnExport_Click does nothing.
        /// </summary>
        private bool m_bIsExport = false;

        public frmLogExport(Form1 frm)
        {
            InitializeComponent();
            frmMain = frm;
        }

		/// <summary>
		/// Starts with the root of drive C as the export folder and swaps the designer's English
		/// captions for localized text; the Export button reuses the window title string.
		/// </summary>
		private void frmLogExport_Load(object sender, EventArgs e)
		{
            this.txtPath.Text = @"C:\";
            lblExportPath.Text = Language.LS(IDS_EXPORT_PATH);
            this.Text = Language.LS(IDS_LOG_EXPORT);
            btnClose.Text = Language.LS(IDS_NIW_CLOSE);
            btnExport.Text = Language.LS(IDS_LOG_EXPORT);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Ignores clicks while an export runs. Otherwise the trimmed path is checked for write
        /// permission first, and only a writable path goes on to ExportLogfile.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            if (m_bIsExport == false)
            {
                UserFileAccessRights permissionTest = new UserFileAccessRights(this.txtPath.Text.Trim());
                bool bCanWrite =  permissionTest.canWrite();

                if (bCanWrite)
                {
                    ExportLogfile(this.txtPath.Text.Trim());
                }
                else
                {
                    // The permission check failed, so nothing is collected or copied.
                    MessageBox.Show(Language.LS(IDS_NO_FOLDER_ACCESS_AUTHORITY));
                }
            }
        }

        /// <summary>
        /// txtPath is disabled, so the path changes only here or in Load; cancelling the dialog
        /// keeps the previous path.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog FBD = new FolderBrowserDialog();

            if( FBD.ShowDialog() == DialogResult.OK)
            {
                txtPath.Text = FBD.SelectedPath;
            }
        }

        #region //win8 저장위치 권한체크 
        /// <summary>
        /// Returns true when an access rule on the folder, explicit or inherited, grants WriteData
        /// either to a group the current user belongs to or to an identity whose SID text contains
        /// the user's account domain SID. False results when no rule matches for any group.
        /// </summary>
        public static bool Check_Permissions_Folder(string FolderPath)
        {
            WindowsIdentity user = WindowsIdentity.GetCurrent();
            IdentityReferenceCollection groups = user.Groups;
            SecurityIdentifier secIdentifier;
            bool isAccessDenied = false;

            WindowsIdentity wi = WindowsIdentity.GetCurrent();
            SecurityIdentifier si = wi.User;

            // Domain part of the user's SID, used below to match rules given to accounts of the
            // same domain.
            string account_domain_sid = "";
            try
            {
                if (si != null)
                    if (si.AccountDomainSid != null)
                        account_domain_sid = si.AccountDomainSid.ToString();
            }
            catch (Exception e)
            {
                // A failure here is only logged and the group scan still runs.
                Debug.WriteLine(e.Message);
            }

            foreach (IdentityReference group in groups)
            {
                // Each group is turned into a SID so it can be compared with the rule identities,
                // which are requested as SIDs too.
                secIdentifier = group.Translate(typeof(SecurityIdentifier)) as SecurityIdentifier;

                // The folder's rules are read again for every group; an access-denied or other
                // error is logged and the next group is tried.
                try
                {
                    //1. 폴더를 선택한다
                    DirectoryInfo DInfo = new DirectoryInfo(FolderPath);
                    //2. accessRule을 호출한다.
                    DirectorySecurity dSecurity = DInfo.GetAccessControl();
                    //3. 해당 폴더의 권한을 가진 유저,권한의 목록을 조회한다.
                    AuthorizationRuleCollection authRuleCollect = dSecurity.GetAccessRules(true, true, typeof(SecurityIdentifier));

                    //4. IdentityReference 수만큼 루프를 돌려준다. such as system, SHAREPOINT users, Users
                    foreach (FileSystemAccessRule fsa in authRuleCollect)
                    {
                        // CompareTo returns 0 when the rule belongs to exactly this group's SID.
                        if (secIdentifier.CompareTo(fsa.IdentityReference as SecurityIdentifier) == 0)
                        {
                            // The rule must contain the whole WriteData flag; rights such as read
                            // alone don't count.
                            if ((fsa.FileSystemRights & FileSystemRights.WriteData) == FileSystemRights.WriteData)
                            {
                                return true;
                            }
                        }

                        // A text match: any rule whose SID string contains the domain SID counts,
                        // so rights given to another account of that domain also pass.
                        if (fsa.IdentityReference.ToString().Contains(account_domain_sid))
                        {
                            if ((fsa.FileSystemRights & FileSystemRights.WriteData) == FileSystemRights.WriteData)
                            {
                                return true;
                            }
                        }
                    }
                }
                //UnauthorizedAccessException 사용자가 해당 폴더에 대한 권한이 없을때 체크한다
                catch (UnauthorizedAccessException) { isAccessDenied = true; Console.WriteLine("user not authorized"); }
                catch (Exception) { if (!isAccessDenied) Console.WriteLine("Invalid folder or folder not accessible"); }
            }
            // No group or domain rule with WriteData was found, or every read of the folder
            // failed.
            return false;
        }
        #endregion

        /// <summary>
        /// Runs on the UI thread: builds the file list, sizes the progress bar and starts the zip
        /// worker. When the list comes back empty, because no log is recent, space is short or an
        /// error occurred, no worker starts and m_bIsExport stays false.
        /// </summary>
        private void ExportLogfile(string strPath)
        {
            // Only an exactly empty path is rejected here; the caller has already trimmed it.
            if (strPath == "")
            {
                MessageBox.Show(Language.LS(IDS_LOG_PATH_MSG));
                return;
            }

            // Files come from the log directory stored in the registry; the destination is passed
            // only so free space can be checked on its drive.
            m_arrLoadLogString = FindValidFileList(MyRegistry.GetLogDir(), "CSV", strPath);
            
            if (m_arrLoadLogString.Count > 0)
            {
                // This replaces the maximum of count plus 100 set inside FindValidFileList, so
                // Zip's last update, equal to the count, fills the bar: with 8 files the maximum
                // is 8 and the eighth file reaches it.
                this.ProgressBarInit(m_arrLoadLogString.Count);
                // The zip runs on a separate thread so the dialog stays responsive; progress
                // updates come back to the UI thread through ProgressBarSetData. The busy flag is
                // set here on the UI thread, so a second click on Export is ignored at once, and
                // the worker is handed the path that was checked.
                m_bIsExport = true;
                thExportProcess = new Thread(new ParameterizedThreadStart(StartExportProcess));
                thExportProcess.Start(strPath);
            }
        }

        /// <summary>
        /// Runs on the worker thread. Zip's result picks the message: 0 is success, 1 means the
        /// archive could not be created for lack of access, and any other value (2 creation failed,
        /// 3 writing failed) shows the general error. Temporary files are removed only after
        /// success.
        /// </summary>
        private void StartExportProcess(object strDestPath)
        {
            // Zip
            int nResult = Zip(MyRegistry.GetLogDir(), (string)strDestPath);

            if (nResult == 0)
            {
                //LogFiles export ok
                MessageBox.Show(Language.LS(IDS_LOG_EXPORT_OK));
                // Empties the bar once the user dismisses the success box.
                ProgressBarSetData(0);

                // Deletes export1.tmp to export4.tmp, the raw regedit exports that
                // MakeUserSettingRegistry merged into UserSet.reg; i runs from 1 to 4.
                for(int i=1; i<5; i++)
                {
                    FileDelete(MyRegistry.GetLogDir() + @"\export" + i.ToString() + ".tmp");
                }

                // zip되지 않은 임시파일을 삭제한다
                if (m_arrLoadLogString != null)
                {
                    // Walks the list backwards: the extra files (system report, registry file,
                    // database copy) come after the CSV copy, so they are deleted first. The loop
                    // stops after deleting the first entry ending in "csv" in any case, which is
                    // the copied latest log, so the original logs earlier in the list are kept.
                    for (int i = m_arrLoadLogString.Count - 1; i > -1; i--)
                    {
                        string strPath = (string)m_arrLoadLogString[i];
                        FileDelete(strPath);

                        // Right() keeps the last three characters; the logs are named ".CSV".
                        if (string.Compare(Right(strPath, 3), "csv", true) == 0)
                            break; // csv가 아닐경우에는 다 삭제 시킨다.
                    }
                    // Only reached on success; after a failed zip the copied database, reports and
                    // CSV copy stay on disk and the list keeps its entries until the next export
                    // rebuilds it.
                    m_arrLoadLogString.Clear();
                }
            }
            else if (nResult == 1)
            {
                MessageBox.Show(Language.LS(IDS_NO_FOLDER_ACCESS_AUTHORITY));
            }
            else
            {
                MessageBox.Show(Language.LS(IDS_LOG_EXPORT_ERROR));
            }
        }

        /*
        * zip에 들어간 관련 MakeRegistry()함수와 MakeSystemInfoFile()함수는 언어별로 내용이 다른 텍스트를 수정하는 일이 없도록 국가와 관련없는 내용만 넣어준다.
        * 예전에 특정 언어종속 문자열 보다 Logview에 표시된 날짜와 언더바(언어와 상관없는 문자들)를 zip처리되는 로그파일이름으로 처리했던 문제때문에,
        * 국가에 상관없이 이름중에서 언어와 상관없는 문자를 선택해야 한다.
        */
        private int Zip(string strSrcPath, string strDestPath)
        {
            int nResult = 0;
            // The name carries the local time to the second (yyyyMMddHHmmss), so two exports
            // within the same second target the same file and File.Create overwrites it.
            string strZipPath = strDestPath + "\\Export_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".zip";
            // One checksum object is reset and reused for every entry; its CRC-32 is set on the
            // entry along with the size before the data is written.
            Crc32 crc = new Crc32();

            ZipOutputStream zipStream;

            // Failures while creating the archive return at once, 1 for access denied and 2 for
            // anything else, and clear the busy flag themselves because the finally block below
            // isn't reached.
            try
            {
                zipStream = new ZipOutputStream(File.Create(strZipPath));
            }
            catch (UnauthorizedAccessException)
            {
                m_bIsExport = false;
                return 1;
            }
            catch (Exception)
            {
                m_bIsExport = false;
                return 2;
            }

            try
            {
                // Level 9 is the highest compression the library offers.
                zipStream.SetLevel(9); // compression level

                int nCount = 0;
                foreach (string strPath in m_arrLoadLogString)
                {
                    // Each file is read whole into memory before it is written, so memory use
                    // follows the size of the largest file.
                    FileStream fileStream = File.OpenRead(strPath);
                    byte[] buffer = new byte[fileStream.Length];
                    fileStream.Read(buffer, 0, buffer.Length);

                    // Entries are stored flat by file name only, without folders.
                    ZipEntry entry = new ZipEntry(Path.GetFileName(strPath));
                    // Every entry is stamped with the time of the export, not the file's own write
                    // time.
                    entry.DateTime = DateTime.Now;
                    entry.Size = fileStream.Length;

                    fileStream.Close();

                    crc.Reset();
                    crc.Update(buffer);
                    entry.Crc = crc.Value;

                    // The entry header has to be written before its data.
                    zipStream.PutNextEntry(entry);
                    nCount++;
                    zipStream.Write(buffer, 0, buffer.Length);
                    // Progress steps by one per file written.
                    ProgressBarSetData(nCount);
                }
                ProgressBarSetData(nCount);
            }
            catch (Exception e)
            {
                // A failure ends the loop; the partial archive is still finished and closed in the
                // finally block and 3 is returned.
                nResult = 3;
                Debug.WriteLine("file compress error:" + e.Message);
            }
            finally
            {
                // The busy flag is cleared here on the worker thread, before StartExportProcess
                // shows its message.
                zipStream.Finish();
                zipStream.Close();
                m_bIsExport = false;
            }
            return nResult;
        }


        /// <summary>
        /// Builds the export list from the top level of obj: each file whose extension matches
        /// sFindExt ignoring case and whose name holds a date later than 90 days before today. It
        /// then checks free space on the target drive, swaps the last listed log for a copy, and
        /// appends the database copy, the registry file and the system report. Any exception is
        /// shown in a message box and the list built so far is returned.
        /// </summary>
        private ArrayList FindValidFileList(object obj, string sFindExt, string strTargetPath)
        {
            ArrayList alValidFile = new ArrayList();
            // Midnight today minus 90 days; a log dated exactly on that day fails the strict
            // later-than test below.
            DateTime dtFrom = System.DateTime.Today.AddDays(-90);

            try
            {
                DirectoryInfo objDir = new DirectoryInfo((String)obj);
                DirectoryInfo[] objSubDirInfo = objDir.GetDirectories();
                FileInfo[] objFileInfo = objDir.GetFiles();
                string strLastFileName = "";

                foreach (FileInfo curFile in objFileInfo)
                {
                    // The extension is everything after the last dot of the full path; a file
                    // without a dot is skipped.
                    int nPosition = curFile.FullName.LastIndexOf(".");
                    if (nPosition > -1)
                    {
                        string sExt = curFile.FullName.Substring(nPosition + 1);
                        if (string.Compare(sExt, sFindExt, true) == 0)
                        {
                            // 오늘로부터 최근 3개월 데이터만 복사한다.
                            // A name without the date in place is not a log and is skipped.
                            string strCurDate = curFile.FullName.Substring(curFile.FullName.Length - 18, 8);
                            DateTime dtCur;
                            // The eight characters must parse as yyyyMMdd exactly.
                            if (!DateTime.TryParseExact(strCurDate, "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out dtCur))
                                Debug.WriteLine(curFile.FullName + " is not target file");
                            else if (DateTime.Compare(dtCur, dtFrom) > 0)
                            {
                                alValidFile.Add(curFile.FullName);
                                // Tracks the name of the last match, which is the same file as the
                                // last entry in the list and the one copied below.
                                strLastFileName = curFile.Name;
                            }
                            else
                                Debug.WriteLine(curFile.FullName + " is not target file");
                        }
                    }
                }

                // 남은 디스크 용량 검사
                string strPathRoot = System.IO.Path.GetPathRoot(strTargetPath);

                var drive = new DriveInfo(strPathRoot);
                var freeSpace = drive.AvailableFreeSpace;

                // Allows one megabyte per log plus ten megabytes spare: with 30 logs the drive
                // needs more than 41,943,040 bytes (40 MB) free.
                if ((alValidFile.Count * 1024 * 1024 + 10 * 1024 * 1024) > freeSpace)
                {
                    MessageBox.Show(Language.LS(IDS_NIW_NOT_ENOUGH_DISK_SPACE), IniControl.LoadAppName());
                    // An empty list makes ExportLogfile start nothing.
                    alValidFile.Clear();
                    return alValidFile;
                }

                // 해당 CSV파일 경우 메모리공유하고있어서 임시로 복사하여 zip처리한다
                string strTempPath = MyRegistry.GetLogDir() + @"\Temp\";
                // The copies go into the parent of the log folder, the part of the path before its
                // last backslash: a log directory of D:\App\Log gives D:\App.
                string strSourceDir = MyRegistry.GetLogDir();
                int nIndexDir = strSourceDir.LastIndexOf(@"\");
                strSourceDir = strSourceDir.Substring(0, nIndexDir);

                //파일 복사
                if (alValidFile.Count > 0)
                {
                    // The list entry is replaced by the copy's path, so the zip reads the copy and
                    // the cleanup in StartExportProcess deletes the copy rather than the original
                    // log.
                    string strOldDir = (string)alValidFile[alValidFile.Count - 1];
                    this.FileCopy(strOldDir, strSourceDir + @"\" + strLastFileName, true);
                    alValidFile.Remove(strOldDir);
                    alValidFile.Add(strSourceDir + @"\" + strLastFileName);
                }

                // mdb확장자 파일을 복사한다.
                string strMDBFile = strSourceDir + @"\SV30_DB_070714.mdb";
                this.FileCopy(MyRegistry.GetMDBPath() + @"\SV30_DB_070714.mdb", strMDBFile, true);
                // The database copy is listed whatever FileCopy returned.
                alValidFile.Add(strMDBFile);

                // The registry and system files are optional: if one cannot be built the failure
                // is only logged and that file is left out of the archive.
                if (!MakeUserSettingRegistry())
                    Debug.WriteLine("Registry create error");
                else
                    alValidFile.Add(MyRegistry.GetLogDir() + @"\UserSet.reg");

                if (!MakeSystemInfoFile())
                    Debug.WriteLine("System info file create error");
                else
                    alValidFile.Add(MyRegistry.GetLogDir() + @"\SystemInfo.txt");
                
                // The extra 100 is replaced by ExportLogfile's own init right after this method
                // returns.
                ProgressBarInit(alValidFile.Count + 100);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            return alValidFile;
        }


        #region ProgressBar 설정
        /// <summary>
        /// Sets the range directly without Invoke, so it must run on the UI thread; both callers in
        /// this class do.
        /// </summary>
        public void ProgressBarInit(Int32 total)
        {
            try
            {
                prog_bar.Minimum = 0;
                prog_bar.Maximum = total;
                prog_bar.Value = 0;
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
            }
        }


        /// <summary>
        /// Called from both threads. From the worker, a value within range is passed to Invoke,
        /// which runs this method again on the UI thread where the else branch sets it; a value
        /// above Maximum is clamped to it. Any error is only logged.
        /// </summary>
        public void ProgressBarSetData(Int32 current)
        {
            try
            {
                if (prog_bar.InvokeRequired)
                {
                    if (current > prog_bar.Maximum)
                    {
                        prog_bar.Value = prog_bar.Maximum;
                    }
                    else
                    {
                        ProgressDelegate progress = new ProgressDelegate(ProgressBarSetData);
                        // Invoke waits until the UI thread has run the update, so the worker stays
                        // in step with the bar.
                        base.Invoke(progress, new object[] { current });
                    }
                }
                else
                {
                    // Clamps an out-of-range value: with Maximum 12, a current of 15 sets 12.
                    if (current > prog_bar.Maximum)
                    {
                        prog_bar.Value = prog_bar.Maximum;
                    }
                    else
                    {
                        prog_bar.Value = current;
                    }
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
            }
        }
        #endregion

       

        #region FileCopy (파일복사 함수)
        //-------------------------------------------------------------------------------
        // 함 수 명 : FileCopy
        // 설    명 : 파일을 복사 한다.
        // 매 개 변 수 : 복사할 원본 파일명과 경로, 복사될 대상의 파일명과 경로, 복사될때 덮어쓰기 유무(디폴트:true)
        // 반    환 : 성공여부 (true or false)
        //------------------------------------------------------------------------------- 
        private bool FileCopy(string srcPath, string destPath, bool bOverwrite)
        {
            // success is set before CopyTo so a copy that throws turns it back to false; a missing
            // source returns false without trying.
            bool success = false;

            FileInfo Fi = new FileInfo(srcPath);
            
            try
            {
                if (Fi.Exists)
                {
                    success = true;
                    Fi.CopyTo(destPath, bOverwrite);
                }
            }
            catch
            {
                success = false;
            }

            return success;
        }
        #endregion

        #region CheckDir (디렉토리 체크, 없으면 생성)
        //-------------------------------------------------------------------------------
        // 함 수 명 : CheckDir
        // 설    명 : 해당 경로가 없으면 경로를 생성하여준다.
        // 매 개 변 수 : 경로
        // 반    환 : 성공여부 (true or false)
        //------------------------------------------------------------------------------- 
        private bool CheckDir(String path)
        {
            // True only when the folder was created here; a folder that already exists gives
            // false, the same as a failure.
            bool bSuccess = false;

            try
            {
                DirectoryInfo di = new DirectoryInfo(path);
                if (!di.Exists)
                {
                    di.Create();
                    bSuccess = true;
                }
            }
            catch
            {
                bSuccess = false;
            }

            return bSuccess;
        }

        #endregion

        #region DeleteDir (디렉토리 제거)
        //-------------------------------------------------------------------------------
        // 함 수 명 : DeleteDir
        // 설    명 : 해당 경로의 디렉토리를 제거 한다.
        // 매 개 변 수 : 경로
        // 반    환 : 성공여부 (true or false)
        //------------------------------------------------------------------------------- 
        private bool DeleteDir(String path)
        {
            // Deletes the folder with all its contents; true only when it existed and was removed,
            // false when it was absent or the delete threw.
            bool bSuccess = false;

            try
            {
                DirectoryInfo di = new DirectoryInfo(path);
                if (di.Exists)
                {
                    di.Delete(true);
                    bSuccess = true;
                }
            }
            catch
            {
                bSuccess = false;
            }

            return bSuccess;
        }


        #endregion


        #region FileDelete (파일 삭제 함수)
        //-------------------------------------------------------------------------------
        // 함 수 명 : FileDelete
        // 설    명 : 파일을 삭제 한다.
        // 매 개 변 수 : 원본 파일명과 경로
        // 반    환 : 성공여부 (true or false)
        //------------------------------------------------------------------------------- 
        private bool FileDelete(String srcPath)
        {
            // A missing file gives false without an error, which lets the cleanup loops pass paths
            // that may not exist.
            bool bSuccess = false;

            try
            {
                FileInfo Fi = new FileInfo(srcPath);
                if (Fi.Exists)
                {
                    bSuccess = true;
                    Fi.Delete();
                }
            }
            catch
            {
                bSuccess = false;
            }

            return bSuccess;
        }
        #endregion

        #region Left, Right
        /// <summary>
        /// 문자열의 왼쪽 부분 문자열을 리턴
        /// </summary>
        /// <param name="Text">문자열</param>
        /// <param name="txtLen">문자열 길이</param>
        /// <returns></returns>
        private string Left(string Text, int txtLen)
        {
            // The length is clamped to the text, so Left("abc", 5) returns "abc".
            if (Text.Length < txtLen)
            {
                txtLen = Text.Length;
            }

            string leftText = Text.Substring(0, txtLen);

            return leftText;
        }

        /// <summary>
        /// 문자열의 오른쪽 부분 문자열을 리턴
        /// </summary>
        /// <param name="Text">문자열</param>
        /// <param name="txtLen">문자열 길이</param>
        /// <returns></returns>
        public string Right(string Text, int txtLen)
        {
            // Takes the last txtLen characters: Right("Log.CSV", 3) starts at index 7 - 3 = 4 and
            // returns "CSV"; a shorter text is returned whole.
            if (Text.Length < txtLen)
            {
                txtLen = Text.Length;
            }

            string rightText = Text.Substring(Text.Length - txtLen, txtLen);

            return rightText;
        }
        #endregion

        /// <summary>
        /// Closing the dialog aborts an export thread that is still alive; any error from the abort
        /// is only logged.
        /// </summary>
        private void frmLogExport_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (thExportProcess != null)
                {
                    if (thExportProcess.IsAlive)
                    {
                            thExportProcess.Abort();
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// 로그가 만들어진 PC의 레지스트리는 다른 PC에 설치할 경우 설정된 내용이 달라 로그 분석을 하는데 
        /// 문제가 발생할 수 있어 이를 해결하고자 로그가 만들어진 PC의 레지스트리를 Export하는 함수
        /// </summary>
        private bool MakeUserSettingRegistry()
        {
            // Runs regedit four times to export four keys under HKEY_LOCAL_MACHINE into
            // export1.tmp to export4.tmp in the log folder, waits two seconds, and joins whichever
            // of those files exist into UserSet.reg. Process.Start does not wait for regedit to
            // finish, so an export still running after the pause can be missing from the result.
            bool bRet = true;
            try
            {
                //레지스트리 파일 생성             
                string strLogDir = MyRegistry.GetLogDir();

                // /e exports the named key to the file and /s keeps regedit from asking for
                // confirmation.
                Process.Start("regedit.exe", @" /e /s " + "\"" + strLogDir + @"\export1.tmp " + "\"HKEY_LOCAL_MACHINE\\" + MyRegistry.REGKEY_COMMON);
                Process.Start("regedit.exe", @" /e /s " + "\"" + strLogDir + @"\export2.tmp " + "\"HKEY_LOCAL_MACHINE\\" + MyRegistry.REGKEY_MAPVIEWER_SETUP);
                Process.Start("regedit.exe", @" /e /s " + "\"" + strLogDir + @"\export3.tmp " + "\"HKEY_LOCAL_MACHINE\\" + MyRegistry.REGKEY_YUV);
                Process.Start("regedit.exe", @" /e /s " + "\"" + strLogDir + @"\export4.tmp " + "\"HKEY_LOCAL_MACHINE\\" + MyRegistry.REGKEY_UPDATEINFO);

                // A fixed pause in place of waiting on the four processes.
                Thread.Sleep(2000);
                string strBINReg1 = "";
                string strBINReg2 = "";
                string strBINReg3 = "";
                string strBINReg4 = "";

                //common
                if (File.Exists(strLogDir + @"\export1.tmp"))
                {
                    strBINReg1 = File.ReadAllText(strLogDir + @"\export1.tmp");
                }
                //mapviewer_setup
                if (File.Exists(strLogDir + @"\export2.tmp"))
                {
                    strBINReg2 = File.ReadAllText(strLogDir + @"\export2.tmp");
                }
                //yuv
                if (File.Exists(strLogDir + @"\export3.tmp"))
                {
                    strBINReg3 = File.ReadAllText(strLogDir + @"\export3.tmp");
                }
                //updateinfo
                if (File.Exists(strLogDir + @"\export4.tmp"))
                {
                    strBINReg4 = File.ReadAllText(strLogDir + @"\export4.tmp");
                }

                // The four exports are joined in order with nothing between them, and an existing
                // UserSet.reg is overwritten.
                File.WriteAllText(strLogDir + @"\UserSet.reg", strBINReg1 + strBINReg2 + strBINReg3 + strBINReg4);
            }
            catch (Exception e)
            {
                Debug.WriteLine("MakeRegistry Error:" + e.Message);
                bRet = false;
            }
            return bRet;
        }


        /// <summary>
        /// 로그가 만들어진 PC의 시스템정보가 다른 PC에 설치할 경우 설정된 내용이 달라 로그 분석을 하는데 
        /// 문제가 발생할 수 있어 이를 해결하고자 로그가 만들어진 PC의 시스템정보를 파일로 출력하는 함수
        /// </summary>
        private bool MakeSystemInfoFile()
        {
            // Writes a plain-text report of the machine to SystemInfo.txt in the log folder: user
            // and OS, CPU, memory, network, each network interface, each video controller and the
            // viewer's own version and paths. The file and the WMI queries are opened before the
            // try block, so an error there reaches the caller's catch instead of returning false;
            // an error while writing returns false, and the partly written file is still closed.
            bool bRet = true;
            string strFilePath = MyRegistry.GetLogDir() + @"\SystemInfo.txt";
            NetworkInterface[] nInterfaces = NetworkInterface.GetAllNetworkInterfaces();      //NIC정보
            // FileMode.Create truncates a report left from an earlier export.
            FileStream fs = new FileStream(strFilePath, FileMode.Create, FileAccess.ReadWrite);
            StreamWriter sw = new StreamWriter(fs);
            ManagementObjectSearcher cpuSearch = new ManagementObjectSearcher("SELECT * FROM Win32_processor");
            ManagementObjectCollection cpuCol = cpuSearch.Get();
            ManagementClass mClass = new ManagementClass("Win32_OperatingSystem");
            ManagementObjectCollection moc = mClass.GetInstances();

            try
            {
                int index = 0;

                sw.WriteLine("=============================================");
                sw.WriteLine("[System info]");
                sw.WriteLine(" User name  : " + Environment.UserName);
                sw.WriteLine(" User Domain: " + Environment.UserDomainName);
                sw.WriteLine(" OS version : " + GetWindowsName());
                sw.WriteLine(" OS Platform : " + Environment.OSVersion.Platform.ToString());
                sw.WriteLine(" ProcessorCount : " + Environment.ProcessorCount);
                sw.WriteLine(" Computer Name: " + Environment.MachineName);
                sw.WriteLine(" NET framework:" + Environment.Version.ToString());
                // Each OpenSubKey returns null when a key is missing, and the next call then
                // throws; the catch turns that into a false result with the sections before it
                // already written.
                sw.WriteLine(" DirectX version: " + Registry.LocalMachine.OpenSubKey("Software").OpenSubKey("Microsoft").OpenSubKey("DirectX").GetValue("Version").ToString());
                sw.WriteLine("");
                sw.WriteLine("[CPU info]");
                //ProcessorNameString는 약간 공백이 포함되어 값을 처리해준다.
                RegistryKey rk = Registry.LocalMachine;
                // Only the first processor entry, numbered 0, is read.
                rk = rk.OpenSubKey(@"HARDWARE\DESCRIPTION\System\CentralProcessor\0");
                sw.WriteLine(" Name: " + (string)rk.GetValue("ProcessorNameString"));
                sw.WriteLine("");

                sw.WriteLine("[Memory info]");
                foreach (ManagementObject mo in moc) 
                { 
                    // TotalVisibleMemorySize is in kilobytes; the format adds group separators, so
                    // 8388608 prints as 8,388,608 KB in a culture that groups with commas.
                    sw.WriteLine(" Physical Memory : {0:#,###} KB", mo["TotalVisibleMemorySize"]); 
                }
                sw.WriteLine("");


                sw.WriteLine("[Network info]");
                sw.WriteLine(" Mac Address: " + GetMACAddress());
                sw.WriteLine(" IP Address : " + GetIpAddress());
                sw.WriteLine("");
                sw.WriteLine("[NIC info]");

                // Interfaces are numbered from 0 in the order the system lists them.
                foreach (NetworkInterface nI in nInterfaces)
                {
                    sw.WriteLine(" NIC No. : {0}:", index);
                    sw.WriteLine(" Interface Name: {0}", nI.Name);
                    sw.WriteLine(" Description: {0}", nI.Description);
                    sw.WriteLine(" Type: {0}", nI.NetworkInterfaceType);
                    // Speed is in bits per second, so 1,000,000,000 times 0.000001 prints as 1000
                    // Mbps.
                    sw.WriteLine(" Speed: {0} Mbps", nI.Speed * 0.000001);
                    sw.WriteLine(" Status: {0}", nI.OperationalStatus);
                    sw.WriteLine("");
                    index++;
                }

                sw.WriteLine("[VGA info]");

                //무엇을 쿼리할 지 검색 객체생성 ex) win32대역의 videocontroller
                ManagementScope scope = new ManagementScope("\\\\.\\ROOT\\cimv2"); //ROOT\CIMV2 is the default namespace
                ObjectQuery query = new ObjectQuery("SELECT * FROM Win32_VideoController");
                ManagementObjectSearcher Info = new ManagementObjectSearcher(scope, query);
                ManagementObjectCollection moc2 = Info.Get();

                //무엇을 쿼리할 지 검색 객체생성 ex) win32대역의 videocontroller
                foreach (ManagementObject mo in moc2)
                {
                    sw.WriteLine(" AdapterCompatibility : {0}", mo["AdapterCompatibility"]);
                    // A controller without a current mode returns null for these properties, which
                    // are written as empty text.
                    sw.WriteLine(" Resolution :" + mo["CurrentHorizontalResolution"] + " X " + mo["CurrentVerticalResolution"]);
                    sw.WriteLine(" Pixel : " + mo["CurrentBitsPerPixel"]);
                    sw.WriteLine(" Refresh Rate " + mo["CurrentRefreshRate"]);
                    sw.WriteLine("");
                }

                // Ends with the viewer's version, install path and last update, all read through
                // MyRegistry.
                sw.WriteLine("[NET-i viewer]");
                sw.WriteLine(" Version : " + MyRegistry.GetSWVersion());
                sw.WriteLine(" Install path :" + MyRegistry.GetInstallPath());
                sw.WriteLine(" Last update  :" + MyRegistry.GetUpdateInfo());
                sw.WriteLine("");
                sw.WriteLine("=============================================");

            }
            catch(Exception e)
            {
                Debug.WriteLine(e.Message);
                bRet = false;
            }
            finally
            {
                // Closing the writer also closes the FileStream beneath it.
                if (sw != null)
                    sw.Close();
            }
            return bRet;
        }


        /// <summary>
        /// MAC 주소 Get
        /// </summary>
        /// <returns></returns>
        private string GetMACAddress()
        {
            // Takes the MAC of the first IP-enabled adapter in enumeration order and removes the
            // colons, so six colon-separated pairs become twelve hex digits. Every object is
            // disposed, matched or not, and empty text is returned when no adapter is IP-enabled.
            ManagementClass mClass = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection moc = mClass.GetInstances();
            string Mac = string.Empty;
            foreach (ManagementObject mo in moc)
            {
                if (Mac == string.Empty)
                {
                    if ((bool)mo["IPEnabled"])
                        Mac = mo["MacAddress"].ToString();
                }
                mo.Dispose();
            }
            Mac = Mac.Replace(":", "");

            return Mac;
        }

        /// <summary>
        /// NetworkAdapter Object의 MACAddress 속성으로 MAC Address Get(unused)
        /// </summary>
        /// <returns></returns>
        private string GetMACAddress2()
        {
            // Returns the MAC of the first adapter whose NetConnectionStatus is 2 (connected), or
            // empty text when no network is present or none matches; a WMI error is shown in a
            // message box and also gives empty text.
            string macaddress = string.Empty;

            if (GetNetConnectionStatus())
            {
                ObjectQuery NetConn = new ObjectQuery("SELECT NetConnectionStatus, MacAddress FROM Win32_NetworkAdapter");
                ManagementObjectSearcher NetConnSearcher = new ManagementObjectSearcher(NetConn);

                try
                {
                    foreach (ManagementObject NetConnStatus in NetConnSearcher.Get())
                    {
                        if (NetConnStatus["NetConnectionStatus"] != Convert.DBNull)
                        {
                            if (Convert.ToInt32(NetConnStatus["NetConnectionStatus"].ToString()) == 2)
                            {
                                macaddress = NetConnStatus["MACAddress"].ToString();
                                break;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                    macaddress = string.Empty;
                }
            }

            return macaddress;
        }

        /// <summary>
        /// NetworkAdapterConfiguration Object의 IPAddress 속성으로 IP Address Get
        /// </summary>
        /// <returns></returns>
        private string GetIpAddress()
        {
            // Returns the first address of the first IP-enabled adapter; since that array can hold
            // both IPv4 and IPv6 entries, whichever WMI lists first is returned. Empty text means
            // none was found or an error was shown.
            string ip = string.Empty;

            ObjectQuery IpConn = new ObjectQuery("SELECT * FROM Win32_NetworkAdapterConfiguration WHERE IPEnabled='True'");
            ManagementObjectSearcher IpConnSearcher = new ManagementObjectSearcher(IpConn);

            try
            {
                foreach (ManagementObject IpConnStatus in IpConnSearcher.Get())
                {
                    ip = ((string[])IpConnStatus["IPAddress"])[0];
                    break;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                ip = string.Empty;
            }

            return ip;
        }

        /// <summary>
        /// Network의 연결 상태를 확인하는 함수
        /// </summary>
        /// <returns></returns>
        private bool GetNetConnectionStatus()
        {
            // SystemInformation.Network is true when a network connection is present.
            return SystemInformation.Network;
        }

        /// <summary>
        /// Returns the ProcessorId of the first processor instance; later instances are enumerated
        /// but ignored.
        /// </summary>
        public string GetCPUId()
        {
            string CpuSeriel = string.Empty;
            string sCPUId = string.Empty;
            ManagementClass Mc = new ManagementClass("Win32_Processor");
            ManagementObjectCollection Moc = Mc.GetInstances();

            foreach (ManagementObject Mo in Moc)
            {
                if (CpuSeriel == string.Empty)
                {
                    CpuSeriel = Mo.Properties["ProcessorId"].Value.ToString();
                }
            }

            return CpuSeriel;
        }

        /// <summary>
        /// Builds Caption, a space and CSDVersion, then Version in parentheses, skipping any
        /// property that is null; with several instances the texts run together, and null is
        /// returned when there are none.
        /// </summary>
        private string GetWindowsName()
        {
            string productName = null;
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_OperatingSystem");
            foreach (ManagementObject os in searcher.Get())
            {
                if (os["Caption"] != null) productName += os["Caption"].ToString();                         // OS 이름
                if (os["CSDVersion"] != null) productName = productName + " " + os["CSDVersion"].ToString(); // SP Version
                if (os["Version"] != null) productName = productName + " (" + os["Version"].ToString() + ")";   // OS 버젼
            }

            return productName;
        }

    }
}
