#define DEBUG

using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Net;
using System.ComponentModel;
using System.Threading;

namespace UpdateCommon
{
    /// <summary>
    /// Modal progress dialog that owns the download thread and reports the outcome only through its
    /// DialogResult.
    /// </summary>
    public class FormDownload : System.Windows.Forms.Form
    {
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ProgressBar probarDownload;
        private System.Windows.Forms.Label lblPercent;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblRemTime;
        private System.Windows.Forms.Label lblSpeed;
        private System.Windows.Forms.Label lblRecvSize;
        private System.Windows.Forms.Label lblPassTime;
        private System.Windows.Forms.Label lblRemTimeT;
        private System.Windows.Forms.Label lblFileSize;
        private System.Windows.Forms.Label lblRecvSizeT;
        private System.Windows.Forms.Label lblSpeedT;
        private System.Windows.Forms.Label lblPassTimeT;
        private System.Windows.Forms.Label lblFileSizeT;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblProgram;
        private System.Windows.Forms.Label lblFileNameT;
        private System.Windows.Forms.Label lblVersionT;
        private System.Windows.Forms.Label lblProgramT;
        private System.Windows.Forms.Button btnReleaseNote;

        /// <summary>
        /// Polls the worker's state on the UI thread at the timer's default interval, since no
        /// Interval is set.
        /// </summary>
        private System.Windows.Forms.Timer timerCloseCheck;
        /// <summary>
        /// Created in the constructor and started in the Load handler; the timer watches IsAlive to
        /// decide when to close.
        /// </summary>
        private Thread m_Download;
        /// <summary>
        /// Set in the constructor, so elapsed time and speed also count the time before Load and
        /// before the server answers.
        /// </summary>
        private DateTime m_dtStartTime;

        /// <summary>
        /// components holds timerCloseCheck, so disposing it also disposes the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form 디자이너에서 생성한 코드
        /// <summary>
        /// The progress bar's Maximum of 1000 gives steps of a tenth of a percent; the captions set
        /// here are replaced in the constructor by message-table texts.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblPercent = new System.Windows.Forms.Label();
            this.probarDownload = new System.Windows.Forms.ProgressBar();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnReleaseNote = new System.Windows.Forms.Button();
            this.lblRemTime = new System.Windows.Forms.Label();
            this.lblSpeed = new System.Windows.Forms.Label();
            this.lblRecvSize = new System.Windows.Forms.Label();
            this.lblPassTime = new System.Windows.Forms.Label();
            this.lblRemTimeT = new System.Windows.Forms.Label();
            this.lblFileSize = new System.Windows.Forms.Label();
            this.lblRecvSizeT = new System.Windows.Forms.Label();
            this.lblSpeedT = new System.Windows.Forms.Label();
            this.lblPassTimeT = new System.Windows.Forms.Label();
            this.lblFileSizeT = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lblFileName = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblProgram = new System.Windows.Forms.Label();
            this.lblFileNameT = new System.Windows.Forms.Label();
            this.lblVersionT = new System.Windows.Forms.Label();
            this.lblProgramT = new System.Windows.Forms.Label();
            this.timerCloseCheck = new System.Windows.Forms.Timer(this.components);
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblPercent);
            this.groupBox2.Controls.Add(this.probarDownload);
            this.groupBox2.Location = new System.Drawing.Point(11, 177);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(481, 51);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            // 
            // lblPercent
            // 
            this.lblPercent.Location = new System.Drawing.Point(10, 31);
            this.lblPercent.Name = "lblPercent";
            this.lblPercent.Size = new System.Drawing.Size(460, 16);
            this.lblPercent.TabIndex = 9;
            this.lblPercent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // probarDownload
            // 
            this.probarDownload.Location = new System.Drawing.Point(10, 16);
            this.probarDownload.Maximum = 1000;
            this.probarDownload.Name = "probarDownload";
            this.probarDownload.Size = new System.Drawing.Size(460, 15);
            this.probarDownload.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnReleaseNote);
            this.groupBox1.Controls.Add(this.lblRemTime);
            this.groupBox1.Controls.Add(this.lblSpeed);
            this.groupBox1.Controls.Add(this.lblRecvSize);
            this.groupBox1.Controls.Add(this.lblPassTime);
            this.groupBox1.Controls.Add(this.lblRemTimeT);
            this.groupBox1.Controls.Add(this.lblFileSize);
            this.groupBox1.Controls.Add(this.lblRecvSizeT);
            this.groupBox1.Controls.Add(this.lblSpeedT);
            this.groupBox1.Controls.Add(this.lblPassTimeT);
            this.groupBox1.Controls.Add(this.lblFileSizeT);
            this.groupBox1.Location = new System.Drawing.Point(11, 90);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(481, 90);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            // 
            // btnReleaseNote
            // 
            this.btnReleaseNote.Enabled = false;
            this.btnReleaseNote.Location = new System.Drawing.Point(243, 61);
            this.btnReleaseNote.Name = "btnReleaseNote";
            this.btnReleaseNote.Size = new System.Drawing.Size(227, 20);
            this.btnReleaseNote.TabIndex = 12;
            this.btnReleaseNote.Text = "없음";
            this.btnReleaseNote.UseVisualStyleBackColor = true;
            this.btnReleaseNote.Click += new System.EventHandler(this.btnReleaseNote_Click);
            // 
            // lblRemTime
            // 
            this.lblRemTime.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblRemTime.Location = new System.Drawing.Point(349, 39);
            this.lblRemTime.Name = "lblRemTime";
            this.lblRemTime.Size = new System.Drawing.Size(121, 20);
            this.lblRemTime.TabIndex = 11;
            this.lblRemTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSpeed
            // 
            this.lblSpeed.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSpeed.Location = new System.Drawing.Point(116, 61);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Size = new System.Drawing.Size(121, 20);
            this.lblSpeed.TabIndex = 9;
            this.lblSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRecvSize
            // 
            this.lblRecvSize.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblRecvSize.Location = new System.Drawing.Point(349, 17);
            this.lblRecvSize.Name = "lblRecvSize";
            this.lblRecvSize.Size = new System.Drawing.Size(121, 20);
            this.lblRecvSize.TabIndex = 10;
            this.lblRecvSize.Text = "0";
            this.lblRecvSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPassTime
            // 
            this.lblPassTime.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPassTime.Location = new System.Drawing.Point(116, 39);
            this.lblPassTime.Name = "lblPassTime";
            this.lblPassTime.Size = new System.Drawing.Size(121, 20);
            this.lblPassTime.TabIndex = 8;
            this.lblPassTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRemTimeT
            // 
            this.lblRemTimeT.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblRemTimeT.Location = new System.Drawing.Point(243, 39);
            this.lblRemTimeT.Name = "lblRemTimeT";
            this.lblRemTimeT.Size = new System.Drawing.Size(100, 20);
            this.lblRemTimeT.TabIndex = 7;
            this.lblRemTimeT.Text = "남은시간";
            this.lblRemTimeT.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblFileSize
            // 
            this.lblFileSize.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFileSize.Location = new System.Drawing.Point(116, 17);
            this.lblFileSize.Name = "lblFileSize";
            this.lblFileSize.Size = new System.Drawing.Size(121, 20);
            this.lblFileSize.TabIndex = 7;
            this.lblFileSize.Text = "0";
            this.lblFileSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRecvSizeT
            // 
            this.lblRecvSizeT.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblRecvSizeT.Location = new System.Drawing.Point(243, 17);
            this.lblRecvSizeT.Name = "lblRecvSizeT";
            this.lblRecvSizeT.Size = new System.Drawing.Size(100, 20);
            this.lblRecvSizeT.TabIndex = 6;
            this.lblRecvSizeT.Text = "받은크기";
            this.lblRecvSizeT.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSpeedT
            // 
            this.lblSpeedT.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSpeedT.Location = new System.Drawing.Point(10, 61);
            this.lblSpeedT.Name = "lblSpeedT";
            this.lblSpeedT.Size = new System.Drawing.Size(100, 20);
            this.lblSpeedT.TabIndex = 5;
            this.lblSpeedT.Text = "전송속도";
            this.lblSpeedT.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPassTimeT
            // 
            this.lblPassTimeT.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPassTimeT.Location = new System.Drawing.Point(10, 39);
            this.lblPassTimeT.Name = "lblPassTimeT";
            this.lblPassTimeT.Size = new System.Drawing.Size(100, 20);
            this.lblPassTimeT.TabIndex = 4;
            this.lblPassTimeT.Text = "경과시간";
            this.lblPassTimeT.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblFileSizeT
            // 
            this.lblFileSizeT.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFileSizeT.Location = new System.Drawing.Point(10, 17);
            this.lblFileSizeT.Name = "lblFileSizeT";
            this.lblFileSizeT.Size = new System.Drawing.Size(100, 20);
            this.lblFileSizeT.TabIndex = 3;
            this.lblFileSizeT.Text = "파일크기";
            this.lblFileSizeT.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lblFileName);
            this.groupBox3.Controls.Add(this.lblVersion);
            this.groupBox3.Controls.Add(this.lblProgram);
            this.groupBox3.Controls.Add(this.lblFileNameT);
            this.groupBox3.Controls.Add(this.lblVersionT);
            this.groupBox3.Controls.Add(this.lblProgramT);
            this.groupBox3.Location = new System.Drawing.Point(11, 5);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(481, 88);
            this.groupBox3.TabIndex = 11;
            this.groupBox3.TabStop = false;
            // 
            // lblFileName
            // 
            this.lblFileName.AutoEllipsis = true;
            this.lblFileName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFileName.Location = new System.Drawing.Point(116, 59);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(354, 20);
            this.lblFileName.TabIndex = 12;
            this.lblFileName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblVersion
            // 
            this.lblVersion.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblVersion.Location = new System.Drawing.Point(116, 37);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(354, 20);
            this.lblVersion.TabIndex = 11;
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblProgram
            // 
            this.lblProgram.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblProgram.Location = new System.Drawing.Point(116, 15);
            this.lblProgram.Name = "lblProgram";
            this.lblProgram.Size = new System.Drawing.Size(354, 20);
            this.lblProgram.TabIndex = 10;
            this.lblProgram.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblFileNameT
            // 
            this.lblFileNameT.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFileNameT.Location = new System.Drawing.Point(10, 59);
            this.lblFileNameT.Name = "lblFileNameT";
            this.lblFileNameT.Size = new System.Drawing.Size(100, 20);
            this.lblFileNameT.TabIndex = 9;
            this.lblFileNameT.Text = "파일이름";
            this.lblFileNameT.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblVersionT
            // 
            this.lblVersionT.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblVersionT.Location = new System.Drawing.Point(10, 37);
            this.lblVersionT.Name = "lblVersionT";
            this.lblVersionT.Size = new System.Drawing.Size(100, 20);
            this.lblVersionT.TabIndex = 8;
            this.lblVersionT.Text = "Version";
            this.lblVersionT.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblProgramT
            // 
            this.lblProgramT.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblProgramT.Location = new System.Drawing.Point(10, 15);
            this.lblProgramT.Name = "lblProgramT";
            this.lblProgramT.Size = new System.Drawing.Size(100, 20);
            this.lblProgramT.TabIndex = 7;
            this.lblProgramT.Text = "Program 명";
            this.lblProgramT.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timerCloseCheck
            // 
            this.timerCloseCheck.Tick += new System.EventHandler(this.timerCloseCheck_Tick);
            // 
            // FormDownload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(502, 239);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDownload";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Download...";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormDownload_FormClosing);
            this.Load += new System.EventHandler(this.FormDownload_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Same signature as ViewDownloadProcess, so that method can hand itself to Invoke.
        /// </summary>
        private delegate void SetDisplayItems(long lStartSize, long lReadSize);
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Base URL that the download name is appended to.
        /// </summary>
        private string m_szDownloadPath = "";
        private string m_szDownloadName = "";
        private string m_szFileName = "";
        private string m_szReleaseNote = "";
        /// <summary>
        /// Expected length from GetFileSize; it is 0 when that lookup failed.
        /// </summary>
        private long m_lFileSize = 0;
        /// <summary>
        /// Set by FormClosing and read by the worker loop between chunks, so closing stops the loop
        /// after the current chunk.
        /// </summary>
        private bool m_fQuit = false;
        private bool m_bDownloadComplete = false;
        /// <summary>
        /// The success flag, set only by the worker thread and read by FormClosing.
        /// </summary>
        private bool m_fFileDownload = false;
        /// <summary>
        /// Resume flag: when true, an existing local file is appended to instead of recreated.
        /// </summary>
        private bool m_fLinkDownload = false;

        /// <summary>
        /// szProgram is split on '/' and needs at least three parts; for example, "pkg/App/1.0/"
        /// gives ["pkg","App","1.0",""] and the label "App 1.0". Fewer parts throw
        /// IndexOutOfRangeException.
        /// </summary>
        public FormDownload( string szProgram,
                             string szOldVersion,
                             string szNewVersion,
                             string szPath,
                             string szDownloadName,
                             string szFileName,
                             long   lFileSize,
                             bool   fResumDownload,
                             bool   fReleaseNote,
                             string szReleaseNote )

        {
            InitializeComponent();

            try
            {
                // Without resume, a leftover partial file is removed; a failure here is only
                // written to debug output, and File.Create in the worker truncates the file
                // anyway.
                if (!fResumDownload && File.Exists(szFileName)) File.Delete(szFileName);
            }
            catch (Exception ex)
            {
                Debug.WriteLine("Updater Error : " + ex.Message );
            }

            m_fLinkDownload = fResumDownload;
            m_szDownloadPath = szPath;
            m_szDownloadName = szDownloadName;
            m_szFileName     = szFileName;
            m_lFileSize      = lFileSize;
            m_dtStartTime    = DateTime.Now;

            char[] cSplit = { '/' };
            string[] sVersion = szProgram.Split(cSplit);
            lblProgram.Text  = sVersion[1] + " " + sVersion[2];
            lblVersion.Text  = szOldVersion + " -> " + szNewVersion;
            lblFileName.Text = szDownloadName;
            // Integer division gives whole KB, so 1,536,000 bytes becomes 1500, formatted as
            // "1,500.00 KB" and trimmed to "1,500 KB". The trim works only where '.' is the
            // decimal separator.
            lblFileSize.Text = String.Format("{0:N} KB", lFileSize / 1024).Replace(".00", "");
            lblRecvSize.Text = "0 KB";
            lblPassTime.Text = "00:00:00";
            lblRemTime.Text  = "00:00:00"; 
            lblSpeed.Text    = "0";

            // Captions come from the message table and override the designer texts.
            this.Text        = ClassDefine.GetMessage(113);
            lblProgramT.Text = ClassDefine.GetMessage(105);
            lblVersionT.Text = ClassDefine.GetMessage(106);
            lblFileNameT.Text= ClassDefine.GetMessage(107);
            lblFileSizeT.Text= ClassDefine.GetMessage(108);
            lblRecvSizeT.Text= ClassDefine.GetMessage(109);
            lblPassTimeT.Text= ClassDefine.GetMessage(110);
            lblRemTimeT.Text = ClassDefine.GetMessage(111);
            lblSpeedT.Text   = ClassDefine.GetMessage(112);
            btnReleaseNote.Text = ClassDefine.GetMessage(90);
            btnReleaseNote.Enabled = fReleaseNote;
            m_szReleaseNote = szReleaseNote;

            // Only created here; the thread starts in the Load handler, once the window exists.
            m_Download = new Thread(new ThreadStart(DownloadProgram));
        }
        // The download starts once the window exists, so its progress reaches the labels
        // through Invoke.
        private void FormDownload_Load(object sender, EventArgs e)
        {
            // The thread must start before the timer: a thread that has not started reports
            // IsAlive false, and the first tick would close the form at once.
            m_Download.Start();
            timerCloseCheck.Start();
        }
        private void FormClose()
        {
            this.Close();
        }
        /// <summary>
        /// Runs on the worker thread. It never throws, because errors are only logged. It sets
        /// m_fFileDownload only when the bytes on disk reach the expected size. Returning ends the
        /// thread, which lets the timer close the form.
        /// </summary>
        private void DownloadProgram()
        {
            Stream         stm    = null;
            FileStream     stFile = null;
            StreamReader   str    = null;

            long   lStartSize = 0;
            long   lReadSize  = 0;

            try
            {

                lStartSize = 0;
                lReadSize  = 0;

                HttpWebRequest webreq = (HttpWebRequest)HttpWebRequest.Create(m_szDownloadPath + m_szDownloadName);
                // This is the last path segment of the request URL; it is empty when the URL ends
                // in '/'.
                String         webfile = Path.GetFileName(webreq.RequestUri.AbsolutePath);

                // Append mode opens the file positioned at its end. If the file already has at
                // least the expected length, the download counts as done with no request. With an
                // expected size of 0, any existing file passes this test.
                if( m_fLinkDownload && File.Exists( m_szFileName ) )
                {
                    // File seek
                    stFile = File.Open(m_szFileName, FileMode.Append);
                    if(stFile.Length >= m_lFileSize)
                    {
                        m_fFileDownload = true;
                        return;
                    }
                    if(stFile.CanSeek)
                    {
                        lStartSize = stFile.Length;
                        stFile.Seek(0, SeekOrigin.End);

                        // Asks the server for the bytes from lStartSize onward. Convert.ToInt32
                        // throws OverflowException past int.MaxValue, and that exception is caught
                        // and logged.
                        webreq.AddRange(Convert.ToInt32(lStartSize));
                    }
                }
                else
                {
                    // Creates the file, or truncates it if it exists.
                    stFile = File.Create(m_szFileName);
                }

                // This timeout covers GetResponse and stream reads; the value is fixed here rather
                // than taken from ClassUpdateHTTP.
                webreq.Timeout   = 20000;

                HttpWebResponse webres = (HttpWebResponse)webreq.GetResponse();

                stm              = webres.GetResponseStream();          
                // For a URL ending in '/', the stream is wrapped only so the finally block can
                // close it. Nothing is written, and success then rests on the size check alone.
                if (webfile == "")
                {
                    str        = new StreamReader(stm);
                }
                else
                {
                    long      numBytesRead = 0;
                    // Read may return fewer bytes than the buffer holds. Each chunk makes a
                    // synchronous Invoke, so the worker waits until the UI has drawn the progress.
                    long      numBytesToRead = 1024 * 1024;   // 1 Mbyte
                    byte[]    bytData = new byte[numBytesToRead];

                    while(!m_fQuit)
                    {
                        numBytesRead = stm.Read(bytData, 0, bytData.Length);
                        if(numBytesRead == 0)break;
                        stFile.Write(bytData, 0, Convert.ToInt32(numBytesRead));
                        lReadSize += numBytesRead;
                        ViewDownloadProcess(lStartSize,lReadSize);
                        Thread.Sleep(1);
                    }
                }
                // Counts the bytes already on disk. For example, resuming at 400 KB and reading
                // 600 KB of a 1000 KB file succeeds. A loop stopped by m_fQuit before the end
                // leaves the flag false.
                if((lReadSize + lStartSize) >= m_lFileSize)
                    m_fFileDownload = true;
            }
            catch(Exception e)
            {
                ClassDefine.WriteUpdateLog("HTTP", "File Download Error : " + e.Message );
            }
            finally
            {
                // Closing the reader also closes the stream it wraps, so the stream is closed
                // directly only when there is no reader.
                if (str  != null) str.Close();
                else if (stm  != null) stm.Close();
                if (stFile != null) stFile.Close();
            }
        }

        /// <summary>
        /// Runs whenever the form closes, including the timer's Close. It stops the worker loop and
        /// the timer, then maps the worker's success flag to the dialog result.
        /// </summary>
        private void FormDownload_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            m_fQuit   = true;
            timerCloseCheck.Stop();

            if( m_fFileDownload )
                DialogResult = DialogResult.OK;
            else
                DialogResult = DialogResult.Abort;
        }
        /// <summary>
        /// Called from the worker, it re-enters itself on the UI thread through a synchronous
        /// Invoke, because the labels may be touched only there.
        /// </summary>
        private void ViewDownloadProcess(long lStartSize,
                                         long lReadSize)
        {
            if(lblRecvSize.InvokeRequired)
            {
                SetDisplayItems d = new SetDisplayItems(ViewDownloadProcess);
                this.Invoke(d, new object[] {lStartSize, lReadSize });
            }
            else
            {
                TimeSpan timePass = DateTime.Now - m_dtStartTime;
                // Projects the total time for this session's bytes from the rate so far, then
                // subtracts the time already spent. For example, a 1000 KB file resumed at 200 KB
                // with 200 KB read in 10 s gives 800*10/200 − 10 = 30 s.
                long timeRemainTicks = (long)(m_lFileSize - lStartSize) * timePass.Ticks / lReadSize - timePass.Ticks;
                TimeSpan timeRemain = new TimeSpan(timeRemainTicks);

                lblRecvSize.Text = String.Format("{0:N} KB", (lStartSize + lReadSize) / 1024 ).Replace(".00", "");
                // Keeps the hh:mm:ss part of the TimeSpan text, so "00:00:12.3456789" becomes
                // "00:00:12".
                lblPassTime.Text = timePass.ToString().Substring(0, 8);
                lblRemTime.Text  = timeRemain.ToString().Substring(0, 8);
                // Speed counts only the bytes of this session, in whole KB per second.
                lblSpeed.Text    = String.Format("{0:N} KB/s",Convert.ToInt32(lReadSize / 1024 / timePass.TotalSeconds)).Replace(".00", "");
                // An unknown size (0 or -1) leaves the bar as it is; it never passes its end.
                if (m_lFileSize > 0)
                    probarDownload.Value  = (int)Math.Min((lStartSize + lReadSize) * 1000 / m_lFileSize, probarDownload.Maximum);
                // The bar runs to 1000, so the percent is Value/10; for example, 537 shows "53 %".
                lblPercent.Text = Convert.ToInt32(probarDownload.Value / 10) + " %";
            }
        }

        // File Download가 끝나면 창을 닫음
        private void timerCloseCheck_Tick(object sender, EventArgs e)
        {
            // Closes once the worker thread has ended or m_bDownloadComplete is set; Close then
            // runs FormClosing, which sets the dialog result.
            if (!m_Download.IsAlive || m_bDownloadComplete)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Chooses the preview type by lowercased extension: .txt and .xls pass the extension
        /// without its dot, and .html and .htm pass "html". Any other extension shows an
        /// information box, and an empty path does nothing.
        /// </summary>
        private void btnReleaseNote_Click(object sender, EventArgs e)
        {
            bool fPreView = false;
            if (m_szReleaseNote == "")
                return;

            FileInfo info = new FileInfo(m_szReleaseNote);
            if (info.Extension.ToLower() == ".txt" || info.Extension.ToLower() == ".xls")
            {
                ClassDefine.PreviewReleaseNote(info.FullName, info.Extension.ToLower().Replace(".", ""),
                    ClassDefine.GetMessage(70), ClassDefine.GetMessage(71), ClassDefine.GetMessage(72));

                fPreView = true;
            }
            if (info.Extension.ToLower() == ".html" || info.Extension.ToLower() == ".htm")
            {
                ClassDefine.PreviewReleaseNote(info.FullName, "html", 
                    ClassDefine.GetMessage(70), ClassDefine.GetMessage(71), ClassDefine.GetMessage(72));

                fPreView = true;
            }

            if (!fPreView)
            {
                MessageBox.Show(ClassDefine.GetMessage(67) + Environment.NewLine + ClassDefine.GetMessage(68),
                    ClassDefine.GetMessage(69), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }

    /// <summary>
    /// Builds request URLs from a root (scheme, host and port) and a sub-path. CheckHTTPServer,
    /// BlockDownload and GetFileSize store the last error text in LastMessage; IsLocking does not.
    /// </summary>
    public class ClassUpdateHTTP
    {
        /// <summary>
        /// Progress callback; the current value is on a 0 to 1000 scale, and a call with fVisible
        /// false marks the end.
        /// </summary>
        public delegate void DisplayProgress( string   szFileName, 
                                              bool     fVisible, 
                                              int      nMaxValue,
                                              int      nCurValue,
                                              long     nFileSize,
                                              DateTime dtStartTime );

        /// <summary>
        /// Polled before each read in BlockDownload; returning true aborts the download.
        /// </summary>
        public delegate bool CheckCancelProcess();

        public DisplayProgress ProgressView;
        public CheckCancelProcess CheckCancel;

        public string RootPath { get { return m_szHTTP_ROOT; } }
        public string LastMessage { get { return m_szLastMessage; } }

        private string m_szHTTP_IP       = "";
        private string m_szHTTP_ROOT     = "";
        private string m_szHTTP_PATH     = "";
        private string m_szLastMessage   = "";
        private int    m_nTimeout        = 20000;            // 20 Sec.

        public ClassUpdateHTTP(string szServerIP)
        {
            m_szHTTP_IP   = szServerIP;
            // The sub-path stays empty until SetHTTPModel is called.
            m_szHTTP_ROOT = "http://" + szServerIP + ":" + ClassDefine.HTTP_SERVER_PORT_NO.ToString() + "/";
        }
        public void SetTimeout(int nTimeout)
        {
            m_nTimeout = nTimeout;
        }
        public void SetHTTPModel(string szServerIP,
                                 string szHTTP_Path)
        {
            m_szHTTP_IP     = szServerIP;
            m_szHTTP_ROOT   = "http://" + szServerIP + ":" +  ClassDefine.HTTP_SERVER_PORT_NO.ToString() + "/";
            m_szHTTP_PATH   = szHTTP_Path + "/";
        }
        /// <summary>
        /// Returns true when the lock file can be fetched with any successful response, without
        /// reading its content. An error status such as 404, or a network failure, throws inside
        /// the try, so the method returns false.
        /// </summary>
        public bool IsLocking()
        {
            bool fOK        = false;
            StreamReader  str = null;
            try
            {
                // <Web Server Connect>
                HttpWebRequest webreq = (HttpWebRequest)HttpWebRequest.Create(m_szHTTP_ROOT + m_szHTTP_PATH + ClassDefine.LOCK_FILE_NAME);
                webreq.Timeout = m_nTimeout;
                webreq.Method = "GET";
                HttpWebResponse webres = (HttpWebResponse)webreq.GetResponse();

                str      = new StreamReader(webres.GetResponseStream());
                fOK      = true;
            }
            catch( Exception ex )
            {
                Debug.WriteLine(ex.Message);
            }

            finally
            {
                if (str  != null) str.Close();
            }
            return fOK;
        }
        /// <summary>
        /// Probes the server root with a GET. The response may take up to 300000 ms (five minutes),
        /// while reads use the configurable timeout. A failure is logged and kept in LastMessage.
        /// </summary>
        public bool CheckHTTPServer()
        {
            bool fOK          = false;
            StreamReader  str = null;

            try
            {
                // <Web Server Connect>
                HttpWebRequest webreq = (HttpWebRequest)HttpWebRequest.Create(m_szHTTP_ROOT);

                webreq.ReadWriteTimeout = m_nTimeout;
                webreq.Timeout = 300000;
                webreq.Method = "GET";
                HttpWebResponse webres = (HttpWebResponse)webreq.GetResponse();

                str = new StreamReader(webres.GetResponseStream());
                fOK = true;
            }
            catch( Exception ex )
            {
                ClassDefine.WriteUpdateLog("HTTP", "Connect Check Error : " + ex.Message );
                m_szLastMessage = ex.Message;
            }
            finally
            {
                if (str  != null) str.Close();
            }
            return fOK;
        }
        /// <summary>
        /// The size is looked up only when ProgressView is set, because it is used only for
        /// progress. The value is bytes*1000/size; for example, 512 KB of 2048 KB gives 250. A
        /// cancel or any error is caught, so the method returns false and leaves the partial file.
        /// A final callback with fVisible false hides the progress display.
        /// </summary>
        public bool BlockDownload(string szDownloadName,
                                  string szFileName)
        {
            long          lFileSize = 0;
            DateTime      dtStartTime = DateTime.Now;

            if( ProgressView != null )
            {
                lFileSize = this.GetFileSize(szDownloadName);
                ProgressView( szFileName, true, 1000, 0, lFileSize, dtStartTime );
            }

            bool       fOK   = false;
            Stream stm       = null;
            FileStream     stFile = null;
            StreamReader   str    = null;

            try
            {
                HttpWebRequest webreq = (HttpWebRequest)HttpWebRequest.Create(m_szHTTP_ROOT + m_szHTTP_PATH + szDownloadName);
                webreq.Timeout = m_nTimeout;
                HttpWebResponse webres = (HttpWebResponse)webreq.GetResponse();
                stm              = webres.GetResponseStream();          
                string   webfile = Path.GetFileName(webreq.RequestUri.AbsolutePath);
                // For a URL ending in '/', nothing is written and the method still returns true.
                if (webfile == "")
                {
                    str        = new StreamReader(stm);
                }
                else
                {
                    stFile     = File.Create(szFileName);
                    byte[]     bytData        = new byte[2048];

                    long                     receivedLength = 0;
                    while (true)
                    {
                        // A cancelled download is a failed one.
                        if( CheckCancel != null )
                        {
                            if( CheckCancel() ) throw new OperationCanceledException();
                        }
                        int    numBytesRead   = stm.Read(bytData, 0, bytData.Length);
                        if (numBytesRead == 0)
                            break;
                        stFile.Write(bytData, 0, numBytesRead);
                        if( ProgressView != null )
                        {
                            receivedLength += numBytesRead;
                            ProgressView( szFileName, true, 1000, (int)( ( receivedLength * 1000 ) / lFileSize ), lFileSize, dtStartTime );
                        }
                    }
                }
                fOK        = true;
            }
            catch( Exception ex )
            {
                ClassDefine.WriteUpdateLog("HTTP", "File Download Error : " + ex.Message );
                m_szLastMessage = ex.Message;
            }
            finally
            {
                if (str  != null) str.Close();
                else if (stm  != null) stm.Close();
                if (stFile != null) stFile.Close();
            }

            if( ProgressView != null )
                ProgressView( szFileName, false, 0, 0, lFileSize, dtStartTime );
            
            return fOK;
        }
        public bool Download(string szDownloadName,
                             string szFileName,
                             string szOldVersion,
                             string szNewVersion,
                             bool   fResumDownload,
                             bool   fRelease,
                             string szReleaseNote )
        {
            // The size is fetched before the dialog opens, so the form can show totals and decide
            // whether a resumed file is already complete.
            long lFileSize = this.GetFileSize(szDownloadName);

            FormDownload frmDown = new FormDownload( m_szHTTP_PATH, szOldVersion, szNewVersion, 
                                                    m_szHTTP_ROOT + m_szHTTP_PATH, 
                                                    szDownloadName, 
                                                    szFileName, 
                                                    lFileSize, 
                                                    fResumDownload,
                                                    fRelease,
                                                    szReleaseNote);
            // ShowDialog blocks until the timer closes the form; only a completed download yields
            // OK.
            if (frmDown.ShowDialog() == DialogResult.OK)
                return true;

            return false;
        }
        /// <summary>
        /// Sends a full GET but reads only the Content-Length header, closing the body unread.
        /// Returns 0 on any failure, and -1 when the server sends no length.
        /// </summary>
        public long GetFileSize(string szFilename)
        {
            long     lFileSize  = 0;
            Stream   stm        = null;
            try
            {
                // <Web Server Connect>
                HttpWebRequest webreq = (HttpWebRequest)HttpWebRequest.Create(m_szHTTP_ROOT + m_szHTTP_PATH + szFilename);
                webreq.Timeout = m_nTimeout;

                webreq.Method = "GET";
                HttpWebResponse webres = (HttpWebResponse)webreq.GetResponse();

                stm        = webres.GetResponseStream(); 
                lFileSize  = webres.ContentLength;
            }
            catch( Exception ex )
            {
                ClassDefine.WriteUpdateLog("HTTP", "Get File Size Error : " + ex.Message );
                m_szLastMessage = ex.Message;
            }
            finally
            {
                if (stm  != null) stm.Close();
            }
            return lFileSize;
        }
    }
}
