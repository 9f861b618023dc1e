/*
 * Static helpers for an update tool: registry reads and writes under fixed HKLM keys, date-string
 * parsing, MAC and DNS lookups, native language-string lookup, and a modal release-note preview.
 * Most helpers catch exceptions and write them only to Debug output, so callers get "" or null
 * instead of an error. Language strings pass through one shared unmanaged buffer, so AllocMessage
 * must run before GetMessage, and ReleaseMessage frees the buffer afterwards. The preview reuses
 * one static form and fills it with a text box for txt and xls files or a web browser for anything
 * else. The xls text comes from Excel automation and is chosen by the Language value in the Common
 * registry key.
 */
using System;
using System.Data;
using System.Drawing;
using System.Diagnostics;
using System.Runtime.InteropServices; 
using Microsoft.Win32;
using System.Windows.Forms;
using System.IO;

namespace UpdateCommon
{ 
    public static class ClassDefine
    {
        /// <summary>
        /// Thin user32 imports that show or raise a window by its handle; nCmdShow takes the Win32
        /// show-command values.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        [DllImport("user32.dll")]
        public static extern void BringWindowToTop(IntPtr hWnd);
        [DllImport("user32.dll")]
        public static extern void SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Native string-table imports. LoadLngStringC fills a caller-owned buffer with the string
        /// for an ID, and GetMessage reads that buffer back as ANSI text.
        /// </summary>
        [DllImport("LngMapDll.dll")]
        public static extern void LoadLngStringC(int iStringID, IntPtr szMessage);
        [DllImport("LngMapDll.dll")]
        public static extern int GetMessageLength(int iStringID);
        
        /// <summary>
        /// Unmanaged buffer shared by every GetMessage call, so each call overwrites the previous
        /// text. It is zero until AllocMessage runs and holds a freed pointer after ReleaseMessage.
        /// </summary>
        private static IntPtr m_pMessage;
        
        /// <summary>
        /// Builds a new, unparented ComboBox holding 15 three-letter codes at indexes 0 to 14 in
        /// this fixed order. The caller must place it on a form and pick a selection.
        /// </summary>
        public static ComboBox ComboBoxLanguage()
        {
            ComboBox cmb = new ComboBox();
            cmb.Items.Add("ENG");
            cmb.Items.Add("KOR");
            cmb.Items.Add("CHN");
            cmb.Items.Add("CZE");
            cmb.Items.Add("DAN");
            cmb.Items.Add("DUT");
            cmb.Items.Add("FRE");
            cmb.Items.Add("GER");
            cmb.Items.Add("ITA");
            cmb.Items.Add("JAP");
            cmb.Items.Add("POL");
            cmb.Items.Add("POR");
            cmb.Items.Add("RUS");
            cmb.Items.Add("SPA");
            cmb.Items.Add("TUR");
            return cmb;
        } 

        /// <summary>
        /// Parses compact date strings by length after trimming: 14 chars as yyyyMMddHHmmss, 8 as
        /// yyyyMMdd (midnight), 6 as HHmmss on today's date, e.g. "093015" gives 09:30:15 today.
        /// Any other length, including 7, returns DateTime.Now unchanged. Non-digit parts or
        /// out-of-range fields throw from Convert.ToInt32 or the DateTime constructor, and nothing
        /// here catches them.
        /// </summary>
        public static DateTime DTFormat(String szDateTime)
        {
            DateTime dt = DateTime.Now;
            szDateTime = szDateTime.Trim();
            switch (szDateTime.Length)
            {
                case 14:
                    dt = new DateTime(Convert.ToInt32(szDateTime.Substring(0, 4)),
                                      Convert.ToInt32(szDateTime.Substring(4, 2)),
                                      Convert.ToInt32(szDateTime.Substring(6, 2)),
                                      Convert.ToInt32(szDateTime.Substring(8, 2)),
                                      Convert.ToInt32(szDateTime.Substring(10, 2)),
                                      Convert.ToInt32(szDateTime.Substring(12, 2)));
                    break;
                case 8:
                    dt = new DateTime(Convert.ToInt32(szDateTime.Substring(0, 4)),
                                      Convert.ToInt32(szDateTime.Substring(4, 2)),
                                      Convert.ToInt32(szDateTime.Substring(6, 2)));
                    break;
                case 6:
                    dt = new DateTime(DateTime.Now.Year,
                                      DateTime.Now.Month,
                                      DateTime.Now.Day,
                                      Convert.ToInt32(szDateTime.Substring(0, 2)),
                                      Convert.ToInt32(szDateTime.Substring(2, 2)),
                                      Convert.ToInt32(szDateTime.Substring(4, 2)));
                    break;
                case 7:
                    break;
            }
            return dt;
        }
        
        /// <summary>
        /// Two-step HKEY_CLASSES_ROOT lookup: the extension key's default value names a file type,
        /// whose shell\open\command default is returned. A missing dot is added first, and szExt
        /// must be non-empty because the Substring check runs outside the try.
        /// </summary>
        public static String GetExtensionProgram(string szExt)
        {
            if (szExt.Substring(0, 1) != ".") szExt = "." + szExt;
            String szProgram = "";
            try
            {
                // Registry.GetValue yields null when a key is absent, so a missing extension or
                // command key makes the result null rather than "".
                szProgram = Microsoft.Win32.Registry.GetValue("HKEY_CLASSES_ROOT\\" + szExt, "", "") as String;
                szProgram = Microsoft.Win32.Registry.GetValue("HKEY_CLASSES_ROOT\\" + szProgram + "\\shell\\open\\command", "", "") as String;
            }
            catch (System.Exception ex)
            {
                Debug.WriteLine("Get Extension Program Error : " + ex.Message);
            }
            return szProgram;
        }

        /* 공통 */
        
        public static String GetRegistryValue(String szKey)
        {
            string szValue = "";
            try
             {
                 szValue = GetRegValue(szKey);
             }
             catch (Exception ex)
             {
                 Debug.WriteLine(szKey + " : " + ex.Message);
             }
             return szValue;
        }


        /// <summary>
        /// Reads one value from the fixed Upgrade Server key. Because of the "as String" cast, a
        /// DWORD or other non-string value comes back null, and so does a missing key, while a
        /// missing value gives "".
        /// </summary>
        public static string GetRegValue(string strName)
        {
            String szValue = "";
            try
            {
                szValue = Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Quavilor\VSS\Upgrade Server", strName, "") as String;
            }
            catch (System.Exception ex)
            {
                Debug.WriteLine("Get Registry Value Error : " + ex.Message);
            }
            return szValue;
        }

        /// <summary>
        /// Writes under the same fixed key. Registry.SetValue creates the key if needed and infers
        /// the kind from the object, so an int becomes a DWORD and a string becomes a string value.
        /// A denied write to HKLM is only logged.
        /// </summary>
        public static void SetRegValue(string strName, Object objValue)
        {
            try
            {
                Microsoft.Win32.Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Quavilor\VSS\Upgrade Server", strName, objValue);
            }
            catch (System.Exception ex)
            {
                Debug.WriteLine("Set Registry Value Error : " + ex.Message);
            }
        }

#region "For Update New Log File"
        /// <summary>
        /// Formats a line as "[yyyy-MM-dd HH:mm:ss]-[process] message" but sends it only to Debug
        /// output, which release builds drop.
        /// </summary>
        public static void WriteUpdateLog(String szProcess, String strMsg)
        {
            String szMsg = String.Format("[{0}]-[{1}] {2}\n", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), szProcess, strMsg);

            Debug.WriteLine(szMsg);
        }
#endregion

        /// <summary>
        /// Queries WMI adapters and returns the MAC of the first one with a MAC and an
        /// AdapterTypeID of "0", or "" if none matches. Convert.ToString turns a null type ID into
        /// "", so such adapters are skipped. WMI errors are not caught.
        /// </summary>
        public static String GetMACAddress()
        {
            String address = "";
            System.Management.ObjectQuery oq = new System.Management.ObjectQuery("SELECT MACAddress, AdapterTypeID FROM Win32_NetworkAdapter");
            System.Management.ManagementObjectSearcher query = new System.Management.ManagementObjectSearcher(oq);
            foreach (System.Management.ManagementObject mo in query.Get())
            {
                if (mo["MACAddress"] != null)
                {
                    if (Convert.ToString(mo["AdapterTypeID"]) == "0")
                    {
                        address = mo["MACAddress"].ToString();
                        break;
                    }
                }
            }
            return address;
        }

        /// <summary>
        /// Builds the path from PROGRAM_NAME and an optional subfolder, adding the trailing
        /// backslash only for a non-empty folder. For example, "Common" gives
        /// ...\&lt;PROGRAM_NAME&gt;\Common\ and "" gives ...\&lt;PROGRAM_NAME&gt;\.
        /// </summary>
        public static String _GetNetIRegistry(String szFolder, String strName)
        {
            String szValue = "";
            try{
                String szSubKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Quavilor\VSS\" + PROGRAM_NAME +
                                    @"\" + szFolder + (szFolder != "" ? @"\" : "");

                szValue = Microsoft.Win32.Registry.GetValue(szSubKey, strName, "") as String;
            }
            catch (System.Exception ex)
            {
                Debug.WriteLine("Get Registry Value Error : " + ex.Message);
            }
            return szValue;
        }
        /// <summary>
        /// Returns the raw registry object from the Common subkey with a default of 0 when the
        /// value is missing. It returns null when the key is missing or the read throws, and
        /// Convert.ToInt32 in ReadExcelRelease turns that null into 0.
        /// </summary>
        public static Object _GetNetICommonRegistry(String strName)
        {
            Object objValue = null;
            try{
                String szSubKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Quavilor\VSS\" + PROGRAM_NAME + @"\Common\";

                objValue = Microsoft.Win32.Registry.GetValue(szSubKey, strName, 0);
            }
            catch (System.Exception ex)
            {
                Debug.WriteLine("Get Registry Value Error : " + ex.Message);
            }
            return objValue;
        }

        /// <summary>
        /// Reads a string from the UpdateInfo subkey. The "as String" cast gives null for
        /// non-string values and for a missing key.
        /// </summary>
        public static String GetNetIRegistry(string strName)
        {
            string szValue = "";
            try
            {
                String szSubKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Quavilor\VSS\" + PROGRAM_NAME + @"\UpdateInfo";

                szValue = Microsoft.Win32.Registry.GetValue(szSubKey, strName, "") as String;
            }
            catch (System.Exception ex)
            {
                Debug.WriteLine("Get Registry Value Error : " + ex.Message);
            }
            return szValue;
        }

        /// <summary>
        /// Writes a string into the UpdateInfo subkey, creating the key if needed. Failures are
        /// only logged.
        /// </summary>
        public static void SetNetIRegistry(string strName, String strValue)
        {
            try
            {
                String szSubKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Quavilor\VSS\" + PROGRAM_NAME + @"\UpdateInfo";

                Microsoft.Win32.Registry.SetValue(szSubKey, strName, strValue);
            }
            catch (System.Exception ex)
            {
                Debug.WriteLine("Set Registry Value Error : " + ex.Message);
            }
        }

        /// <summary>
        /// Reads the "Install Path" string directly under the program's root key.
        /// </summary>
        public static String GetNetiInstallPath()
        {
            string szValue = "";
            try
            {
                String szSubKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Quavilor\VSS\" + PROGRAM_NAME;

                szValue = Microsoft.Win32.Registry.GetValue(szSubKey, "Install Path", "") as String;
            }
            catch (System.Exception ex)
            {
                Debug.WriteLine("Get Registry Value Error : " + ex.Message);
            }
            return szValue;
        }

        // From Language dll
        ///////////////////////////////////////////////////////////////////////////  
        // [NET-i]에서 사용되는 public 값 초기화
        public static String PROGRAM_NAME = "NET-i";

        public static String SV_REG_SERVER_TYPE = "ServerType";
        public static String SV_REG_SERVER_URL = "ServerURL";
        public static String SV_REG_SERVER_IP = "ServerIP";
        public static String SV_REG_MANAGER_ID = "ManagerID";
        public static String SV_REG_MANAGER_PW = "ManagerPW";
        public static String SV_REG_MANAGER_VERSION = "ManagerVersion";
 
        public static int HTTP_SERVER_PORT_NO = 80;

        public static String NETI_GROUP_NAME = "Windows";
        public static String NETI_REG_MODEL_TITLE = "ModelTitle";
        public static String NETI_REG_MODEL = "Layer2";
        public static String NETI_REG_FEATURE = "Layer3";
        public static String NETI_REG_LANGUAGE = "Layer4";
        public static String NETI_REG_DESTINATION = "Layer5";
        public static String NETI_REG_LAST_VERSION = "LastVersion";
        public static String NETI_REG_LAST_UPDATEDATE = "LastUpdateDate";
        public static String NETI_REG_AUTO_CHECK = "AutoCheck";
        public static String NETI_REG_CHECK_CYCLE = "CheckCycle";
        public static String NETI_REG_CHECK_VALUE_1 = "CheckValue1";
        public static String NETI_REG_CHECK_VALUE_2 = "CheckValue2";
        public static String NETI_REG_LAST_CHECK_CYCLE = "LastCheckCycle";
        public static String NETI_REG_LAST_RELEASE_NOTE = "LastReleaseNote";
        public static String NETI_REG_DOWNLOAD_FOLDER = "DownloadFolder";
        public static String NETI_REG_DOWNLOAD_VERSION = "DownloadVersion";
        public static String NETI_REG_DOWNLOAD_FILE = "DownloadFile";

        // Upgrade.lock
        public static String LOCK_FILE_NAME = "Upgrade.lock";
        public static String INFO_FILE_NAME = "UpgradeHistory.info";

        /// <summary>
        /// Single-character separator array in the shape String.Split expects.
        /// </summary>
        public static char[] UPDATE_DELIMETER = new char[1] {','};
        public static String SERVER_ADDRESS_TYPE_URL = "URL";   // 주소 타입을 URL 사용
        public static String SERVER_ADDRESS_TYPE_IP = "FTP";    // 주소 타입을 IP 사용 => IP->FTP
        // End

        public static String GetMessage(int nLngIndex)
        {
            LoadLngStringC(nLngIndex, m_pMessage);
            return Marshal.PtrToStringAnsi(m_pMessage);
        }
         
        /// <summary>
        /// Allocates 1024 bytes. A string longer than that written by the native call would not
        /// fit, and calling this again without ReleaseMessage loses the earlier block.
        /// </summary>
        public static void AllocMessage()
        {
            m_pMessage = Marshal.AllocHGlobal(1024);
        }
        
        /// <summary>
        /// Frees the buffer but leaves the pointer set, so GetMessage must not run again until
        /// AllocMessage does.
        /// </summary>
        public static void ReleaseMessage()
        {
            Marshal.FreeHGlobal(m_pMessage);
        }
        // End

        public static String GetURLIPaddress(String szDDNS)
        {
		    string sIP = "";
		    try
		    {
                System.Net.IPHostEntry host = System.Net.Dns.GetHostEntry(szDDNS);
                for (int i = 0; i < host.AddressList.Length; i++)
                {
                    sIP = host.AddressList[i].ToString();
                    if (sIP.Trim() != "") break;
                }
            }
            catch (System.Exception ex)
            {
                Debug.WriteLine("Get Address Error : " + ex.Message);
            }
		    return sIP;		    
        }

        // Release Note Preview
        static Form frmDialog = new Form();
        /// <summary>
        /// Rebuilds the reused form and shows it modally, blocking until it closes. Layout derives
        /// from the 800x600 size: label width 780, content 770x495 at top 30 (600-30-40-35), and
        /// Close button at top 530 and left 350. Anchors keep these relations on resize.
        /// </summary>
        public static void PreviewReleaseNote(String szFileName, String szExtension, String szErrorMessage, String szErrorCaption, String szCloseText)
        {
            // Without clearing, the controls from earlier previews would pile up on the reused
            // form; they are released, not only removed.
            for (int i = frmDialog.Controls.Count - 1; i >= 0; i--)
                frmDialog.Controls[i].Dispose();
            frmDialog.Controls.Clear();
            frmDialog.WindowState = FormWindowState.Normal;
            frmDialog.StartPosition = FormStartPosition.CenterParent;
	        frmDialog.TopMost = true;
	        frmDialog.Text = "Release Note Preview";
	        frmDialog.MaximizeBox = false;
	        frmDialog.MinimizeBox = false;
	        frmDialog.Width = 800;
	        frmDialog.Height = 600;
	        frmDialog.SizeGripStyle = SizeGripStyle.Hide;

	        Label lbTitle = new Label();
	        lbTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    	    lbTitle.Left = 10; lbTitle.Top = 10;
	        lbTitle.Width = frmDialog.Width - 20;
	        lbTitle.Height = 20;
	        lbTitle.TextAlign = ContentAlignment.MiddleLeft;
	        lbTitle.Text = "Release Note : " + szFileName;
	        frmDialog.Controls.Add(lbTitle);

	        // Matches the extension case-sensitively and without a dot, so "TXT" or "xlsx" fall
	        // through to the web browser branch.
	        if( szExtension == "txt" || szExtension == "xls" )
	        {
    		    String szRelease = "";
	            if( szExtension == "txt" )
	            {
		            StreamReader sr = null;
		            try
		            {
		                // Encoding.Default is the system ANSI code page, so UTF-8 text without a
		                // BOM may show wrong characters.
		                sr = new StreamReader(szFileName, System.Text.Encoding.Default);
			            String sData;
			            while((sData = sr.ReadLine()) != null)
			            {
				            // Joins lines with Environment.NewLine and adds no trailing newline,
				            // so an empty file yields "".
				            szRelease += (szRelease != "" ? Environment.NewLine : "") + sData;
			            }
			            sr.Close();
   		            }
		            catch(System.Exception ex)
		            {
			            if (sr != null) sr.Close();
			            // After a read error the
			            // preview still opens, showing whatever was read.
			            MessageBox.Show(szErrorMessage + Environment.NewLine + ex.Message,
						            szErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
		            }
	            }
	            else
	            {
		            szRelease = ReadExcelRelease( szFileName );
	            }

        	    TextBox txtRelease = new TextBox();
	            txtRelease.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
	            txtRelease.Top = 30; txtRelease.Left = 10;
	            txtRelease.Width = lbTitle.Width - 10;
	            txtRelease.Height = frmDialog.Height - 30 - 40 - 35;
	            txtRelease.Multiline = true;
	            txtRelease.WordWrap = false;
	            txtRelease.ScrollBars = ScrollBars.Both;
                txtRelease.Text = szRelease;
                txtRelease.TabIndex = 1;
	            frmDialog.Controls.Add(txtRelease);
	        }
	        else
	        {
        	    WebBrowser webView = new WebBrowser();
	            webView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
	            webView.Top = 30; webView.Left = 10;
	            webView.Width = lbTitle.Width - 10;
	            webView.Height = frmDialog.Height - 30 - 40 - 35;
                // UriKind.Absolute needs a full path or URL; a relative name throws
                // UriFormatException, which is not caught here.
                webView.Url = new System.Uri(szFileName, System.UriKind.Absolute);
                webView.TabIndex = 1;
	            frmDialog.Controls.Add(webView);
	        }

        	Button btnClose = new Button();
	        btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
	        btnClose.Top = frmDialog.Height - 30 - 40;
	        btnClose.Left = frmDialog.Width / 2 - 50;
	        btnClose.Width = 100;
	        btnClose.Height = 25;
	        btnClose.Text = szCloseText;	// "Close";
            btnClose.TabIndex = 0;
            // The handler is attached to a fresh button on each call, so disposing the old
            // controls above avoids stacking handlers.
            btnClose.Click += new System.EventHandler(ButtonPreviewStop_Click);
	        frmDialog.Controls.Add( btnClose );

	        btnClose.Focus();	// TabIndex 0번째
            frmDialog.ShowDialog();
        }

        /// <summary>
        /// Sets Cancel before closing, so ShowDialog in PreviewReleaseNote returns Cancel when this
        /// button is used.
        /// </summary>
        public static void ButtonPreviewStop_Click(Object sender, EventArgs e)
        {
            frmDialog.DialogResult = DialogResult.Cancel;
            frmDialog.Close();
        }

        /// <summary>
        /// Reads one language's note from the first sheet of the workbook. Row 1 of C1:Q3 holds
        /// column tags and row 3 the text; row 2 is not read. Registry Language n selects the
        /// column tagged "A" plus n+1, so 2 looks for "A3" and the fallback 4 looks for "A5". If no
        /// tag matches, the result is "".
        /// </summary>
        private static String ReadExcelRelease(String szFile)
        {
    	    String szRelease = "";

	        int nLanguage = Convert.ToInt32( _GetNetICommonRegistry("Language") );
	        // Only indexes 0 to 14, one for each of the 15 tagged columns, are accepted, and
	        // anything else falls back to 4.
	        if( nLanguage < 0 || nLanguage > 14 ) nLanguage = 4;

	        Microsoft.Office.Interop.Excel.Application oExcel=null;
	        Microsoft.Office.Interop.Excel.Workbook oBook=null;
	        Microsoft.Office.Interop.Excel.Sheets oSheets=null;
	        Microsoft.Office.Interop.Excel.Worksheet oSheet=null;
	        Microsoft.Office.Interop.Excel.Range oCell=null;
	        object[,] oValues;

            try
            {
                // Starts an Excel instance through COM, which needs Excel installed. If this
                // throws, oExcel stays null and the cleanup block is skipped.
                oExcel = new Microsoft.Office.Interop.Excel.Application();
                oBook = oExcel.Workbooks.Open(szFile, Type.Missing, Type.Missing, Type.Missing,
                                            Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                            Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                            Type.Missing, Type.Missing, Type.Missing);
            	
                oSheets = oBook.Worksheets;
                oSheet = (Microsoft.Office.Interop.Excel.Worksheet)oSheets.get_Item(1);	// 1번째 Sheet
                oCell = oSheet.get_Range("C1", "Q3");

                // Range.Value returns a 1-based object[3,15] array here, which is why the loop
                // indexes from 1 to 15.
                oValues = (object[,])oCell.Value;
                for (int i = 1; i <= 15; i++)
                {
                    // An empty cell reads as "".
                    String szColumn = Convert.ToString(oValues[1, i]);
                    if (szColumn.CompareTo("A" + (nLanguage + 1).ToString()) == 0)
                    {
                        szRelease = Convert.ToString(oValues[3, i]);
                        break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Debug.WriteLine("Release Note Read Error [" + szFile + "]" + Environment.NewLine + ex.Message);
            }

            // Cleanup runs whenever Excel started, also when Open threw and oBook stayed null.
            if (oExcel != null)
            {
                // Closing the workbooks, quitting, releasing the COM references and forcing a
                // collection lets the Excel process exit instead of lingering after the preview.
                oExcel.Workbooks.Close();
                oExcel.Quit();

                if (oSheet != null) Marshal.ReleaseComObject(oSheet);
                if (oBook != null) Marshal.ReleaseComObject(oBook);
                Marshal.ReleaseComObject(oExcel);

                oExcel = null;
                oBook = null;
                oSheets = null;
                oSheet = null;
                oCell = null;

                GC.Collect();
            }
            // Excel stores in-cell line breaks as a bare "\n", so they become Environment.NewLine
            // for the multiline text box.
            szRelease = szRelease.Replace("\n", Environment.NewLine);
		    return szRelease;
        }	
    }
}
