/*
 * Reads log files through the native SystemLog.dll reader and writes table rows out as
 * tab-separated text. Every native read fills one shared unmanaged buffer, m_pMessage, which is
 * then read back as an ANSI string. That buffer starts at 1024 bytes and is resized to the whole
 * file before a stream read. LoadStream first finds the file's version through
 * GetVersion/LoadVersion, which scan comma-separated fields for the key from IniControl and cache
 * the result. It then loads only "v1.10" files, splitting them on newlines into m_arrStream.
 * Callers must pair Open with Close around reads.
 */
using System;
using System.Collections;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;


namespace FPSLogViewer
{
    class FileMgr
    {
        /// <summary>
        /// Free-space threshold in KB; WriteStream stops writing and reports low disk space when
        /// the drive has less than this.
        /// </summary>
        public int NOT_ENOUGH_DISK_SPACE = 1024;//KB
        /// <summary>
        /// Number of rows WriteStream writes between free-space checks; the counter arithmetic is
        /// traced where it is reset.
        /// </summary>
        public int LINE_COUNT_PER_1MB = 7000;
        /// <summary>
        /// Key that LoadVersion looks for inside comma-separated fields, read once from IniControl
        /// when the object is constructed.
        /// </summary>
        public string sLOGFILEVER = IniControl.LoadLogFilter();

        /// <summary>
        /// Unmanaged buffer that every native read writes into; AllocMessage replaces it and the
        /// finalizer frees it.
        /// </summary>
        IntPtr m_pMessage;
        string m_sFileName;
        /// <summary>
        /// Cached version; once it is set, GetVersion returns it for any file name without reading
        /// the file again.
        /// </summary>
        string m_sFileVersion;

        /// <summary>
        /// Lines from the last LoadStreamV0110 call; each call replaces it with a new list.
        /// </summary>
        public ArrayList m_arrStream;

        /// <summary>
        /// The read, size and close functions take no handle, so they act on whatever file the
        /// library last opened.
        /// </summary>
        [DllImport("SystemLog.dll")]
        static extern int LogReaderOpen(string FileName);
        [DllImport("SystemLog.dll")]
        public static extern int LogReaderReadLine(IntPtr szMessage);
        [DllImport("SystemLog.dll")]
        public static extern int LogReaderReadEndLine(string FileName, IntPtr szMessage);
        [DllImport("SystemLog.dll")]
        public static extern int LogReaderGetFileSize();
        [DllImport("SystemLog.dll")]
        public static extern int LogReaderReadStream(IntPtr szMessage);
        [DllImport("SystemLog.dll")]
        static extern void LogReaderClose();

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern bool GetDiskFreeSpace([MarshalAs(UnmanagedType.LPTStr)] string rootPathName,
           ref long sectorsPerCluster, ref long bytesPerSector, ref long numberOfFreeClusters, ref long totalNumberOfClusters);

        /// <summary>
        /// Uses the first three characters as the drive root, e.g. "C:\logs\a.txt" gives "C:\", so
        /// the path must be at least three characters long. Free KB is sectors × bytes × free
        /// clusters / 1024; 8 × 512 × 1000 = 4,096,000 bytes gives 4000 KB. The console line shows
        /// the free and total values in MB.
        /// </summary>
        public static long GetDiskFreeSpaceKB(string rootPathName)
        {
            string path = rootPathName.Substring(0, 3);
            long sectorsPerCluster = 0, bytesPerSector = 0, numberOfFreeClusters = 0, totalNumberOfClusters = 0;
            GetDiskFreeSpace(path, ref sectorsPerCluster, ref bytesPerSector, ref numberOfFreeClusters, ref totalNumberOfClusters);
            Console.WriteLine(@"{0}, {1}, {2}, {3}, freeSpace({4}), totalSpace({5})", sectorsPerCluster, bytesPerSector, numberOfFreeClusters, totalNumberOfClusters
                , (sectorsPerCluster * bytesPerSector * numberOfFreeClusters) / 1024 / 1024, (sectorsPerCluster * bytesPerSector * totalNumberOfClusters) / 1024 / 1024);
            return (sectorsPerCluster * bytesPerSector * numberOfFreeClusters) / 1024;//bytes -> KB
        }

        public FileMgr()
        {
            AllocMessage(1024);
        }
        ~FileMgr()
        {
            ReleaseMessage();
        }
        /// <summary>
        /// Frees the old buffer before allocating the new one; on the first call the pointer is
        /// still IntPtr.Zero, and freeing that does nothing.
        /// </summary>
        public void AllocMessage(int nFileLen=1024 )
        {
            Marshal.FreeHGlobal(m_pMessage);
            m_pMessage = Marshal.AllocHGlobal(nFileLen);
        }
        public void ReleaseMessage()
        {
            Marshal.FreeHGlobal(m_pMessage);
        }

        /// <summary>
        /// Reloads the version from the last remembered file name, or returns null if no file name
        /// has been set yet.
        /// </summary>
        public string LoadVersion()
        {
            if( m_sFileName != null )
                return LoadVersion(m_sFileName);
            return null;
        }
        /// <summary>
        /// Returns "error" if Open fails, without caching it, so a later GetVersion tries again.
        /// Otherwise it returns the field after the first field that contains the key, trimmed of
        /// spaces and newlines. A line like "X,&lt;key&gt;, v1.10\n" gives "v1.10". If no line has
        /// the key, it returns the previously cached value, which may be null.
        /// </summary>
        public string LoadVersion(string sFileName, bool flag = false)
        {
            m_sFileName = sFileName;
            if (Open(sFileName) == 0)
            {
                return "error";
            }

            String line;
            while ((line = ReadLine()) != null)
            {
                char[] delimiterChars = { ',' };
                String[] words = line.Split(delimiterChars);
                for (int i = 0; i < words.Length; i++)
                {
                    // The match is case-insensitive and by substring, so any field containing the
                    // key counts; a key in the last field has no version after it and is skipped.
                    if (i + 1 < words.Length && words[i].IndexOf(sLOGFILEVER, StringComparison.CurrentCultureIgnoreCase) >= 0)
                    {
                        // Closes the native reader before returning so the next Open starts clean.
                        Close();
                        Console.WriteLine("FileMgr LoadVersion File Version : " + m_sFileVersion);
                        char[] c2Trim = { ' ', '\n' };
                        m_sFileVersion = words[i + 1].TrimStart(c2Trim).TrimEnd(c2Trim); 
                        return m_sFileVersion;
                    }
                }
            }
            Close();

            return m_sFileVersion;
        }
        /// <summary>
        /// Same search done with a StreamReader in the default encoding; on an open failure it
        /// returns the exception message instead of "error", and it trims only leading spaces.
        /// </summary>
        public string LoadVersion_old(string sFileName)
        {
            m_sFileName = sFileName;
            StreamReader streamReader;
            try
            {
                streamReader = new StreamReader(m_sFileName, Encoding.Default);
            }
            catch (Exception e)
            {
                Console.WriteLine("FileMgr LoadVersion Failed : " + e.Message);
                return e.Message;
            }
            String line;
            while ((line = streamReader.ReadLine()) != null)
            {
                char[] delimiterChars = { ',' };
                String[] words = line.Split(delimiterChars);
                for (int i = 0; i < words.Length; i++)
                {
                    if (i + 1 < words.Length && words[i].IndexOf(sLOGFILEVER, StringComparison.CurrentCultureIgnoreCase) >= 0)
                    {
                        streamReader.Close();
                        Console.WriteLine("FileMgr LoadVersion File Version : " + m_sFileVersion);
                        m_sFileVersion = words[i + 1].TrimStart(' ');
                        return m_sFileVersion;
                    }
                }
            }
            streamReader.Close();

            return m_sFileVersion;
        }

        public int Open(string sFileName)
        {
            return LogReaderOpen(sFileName);
        }
        /// <summary>
        /// A zero result from the native reader means there are no more lines, and the method
        /// returns null; otherwise the buffer is read up to its terminating null.
        /// </summary>
        public string ReadLine()
        {
            if (LogReaderReadLine(m_pMessage) == 0)
                return null;

            return Marshal.PtrToStringAnsi(m_pMessage);
        }
        public int GetFileSize()
        {
            return LogReaderGetFileSize();
        }
        public string ReadStream()
        {
            if (LogReaderReadStream(m_pMessage) == 0)
                return null;

            return Marshal.PtrToStringAnsi(m_pMessage);
        }
        /// <summary>
        /// Passes the file name, so this call does not depend on Open; its return value is not
        /// checked, and the buffer is converted either way.
        /// </summary>
        public string ReadEndLine()
        {
            LogReaderReadEndLine( m_sFileName, m_pMessage);
            return Marshal.PtrToStringAnsi(m_pMessage);
        }
        public void Close()
        {
            LogReaderClose();
        }

        /// <summary>
        /// Walks backwards one byte at a time, adding each byte to the front of the string. It
        /// stops at a '\n' only when some text follows it, so trailing newlines are skipped. A file
        /// ending "a\nlast\n" gives "\nlast\n".
        /// </summary>
        public string ReadEndLine_old()
        {
            string byte_string = "";  //Initialize a string to hold the last line of the file.
            System.IO.FileStream fs;
            try{
                fs = new System.IO.FileStream(m_sFileName, FileMode.Open);
            }            catch (Exception e)
            {
                Console.WriteLine("FileMgr ReadEndLine " + e);
                return "";
            }

            fs.Seek(0, System.IO.SeekOrigin.End);     //Seek to 1 byte past the end of the file.

            fs.Seek(-1, System.IO.SeekOrigin.Current); //Seek again to avoid the last byte of the file. For some reason, you can read this last byte but can't seek back to it.

            //Loop backwards seeking until we find the line break we are looking for.
            while (true)
            {
                int byte_read = fs.ReadByte();
                byte_string = System.Convert.ToString(System.Convert.ToChar(byte_read)) + byte_string;
                if (System.Convert.ToChar(byte_read) == '\n' && byte_string.TrimStart('\n').TrimStart(' ').Length > 0)
                {
                    break;
                }  //If byte is equal to return, it is the break we are looking for. Break out of loop and print results.
                // After each ReadByte the position has moved one byte forward, so going back two
                // bytes lands on the byte before the one just read.
                fs.Seek(-2, System.IO.SeekOrigin.Current); //Seek reverse two bytes. One byte to undo the read we just did, a second byte for the actual seek backwards.
            }
            fs.Close();
            return byte_string;
        }

        /// <summary>
        /// Reads the whole file with one ReadStream into a buffer sized to the file. Splitting on
        /// '\n' keeps any '\r', and a file that ends with a newline adds an empty last element.
        /// </summary>
        bool LoadStreamV0110()
        {
            int dataCount=0;
            string line;
            m_arrStream = new ArrayList();

            if (Open(m_sFileName) == 0)
            {
                return false;
            }
            int nLogSize = GetFileSize();
            if (nLogSize == 0)
            {
                Close();
                return false;
            }
            // The buffer keeps this size afterwards, so later ReadLine calls use the larger
            // buffer.
            AllocMessage(nLogSize);
            line = ReadStream();
            if (line == null)
            {
                Close();
                return false;
            }
            char[] delimeter = { '\n' };
            string[] wordstream = line.Split(delimeter);
            for (int i = 0; i < wordstream.Length; i++)
            {
                m_arrStream.Add(wordstream[i]);
            }
            Close();

            return true;
        }
        /// <summary>
        /// StreamReader.ReadLine removes line terminators, so these lines carry no '\r' or '\n'.
        /// </summary>
        bool LoadStreamV0110_old()
        {
            int dataCount=0;
            string line;
            StreamReader streamReader;
            try
            {
                streamReader = new StreamReader(m_sFileName, Encoding.Default);
            }
            catch (Exception)
            {
                return false;
            }
            m_arrStream = new ArrayList();
            while ((line = streamReader.ReadLine()) != null)
            {
                m_arrStream.Add(line);
            }
            streamReader.Close();

            return true;
        }



        /// <summary>
        /// Only null is checked, so a version cached from one file is returned for a different file
        /// name.
        /// </summary>
        public string GetVersion( string sFileName, bool flag = false )
        {
            if (m_sFileVersion == null )
                return LoadVersion(sFileName, flag);
            return m_sFileVersion;
        }

        /// <summary>
        /// Later GetVersion calls are answered from the cache. "v1.20" and "v1.30" return false
        /// without logging; any other version is logged as unsupported.
        /// </summary>
        public bool LoadStream(string sFileName, bool flag = false )
        {
            m_sFileName = sFileName;

            if (GetVersion(sFileName, flag) == "v1.10")
            {
                return LoadStreamV0110();
            }
            else if (GetVersion(sFileName, flag) == "v1.20")
            {
                return false;
            }
            else if (GetVersion(sFileName, flag) == "v1.30")
            {
                return false;
            }

            Console.WriteLine("LoadStream Not Supported Version:" + GetVersion(sFileName, false) + " File:" + sFileName);
            return false;
        }

        /// <summary>
        /// Each element must be a string[], or the foreach cast throws. Each output line is a
        /// 1-based row number, a tab, then each word followed by a tab: the first row {"a","b"}
        /// becomes "1\ta\tb\t". If space runs low or a write throws, the writer is closed, a
        /// message is shown, and false is returned, leaving a partial file behind.
        /// </summary>
        public bool WriteStream(ArrayList arrStr, string sFileName)
        {
            StreamWriter wr = null;

            try
            {
                wr = new StreamWriter(sFileName);
            }
            catch (Exception e)
            {
                return false;
            }
            string line;

            int iIndex = 1;
            int iWriteCount = 0;
            foreach (string[] wr_string_row in arrStr)
            {
                if (iWriteCount == 0)
                {
                    long freeSpace = GetDiskFreeSpaceKB(sFileName);
                    if (freeSpace < NOT_ENOUGH_DISK_SPACE)
                    {
                        wr.Close();
                        MessageBox.Show(Language.LS(Form1.IDS_NIW_NOT_ENOUGH_DISK_SPACE), IniControl.LoadAppName());
                        return false;
                    }
                }
                // The counter resets when its value before incrementing reaches 7001. With 7000,
                // the space check runs on rows 1, 7003, 14005 and so on.
                if (iWriteCount++ > LINE_COUNT_PER_1MB)
                {
                    iWriteCount = 0;
                }

                line = (iIndex++).ToString() + "\t";
                foreach (string word in wr_string_row)
                {
                    line = line + word + "\t";
                }
                try
                {
                    wr.WriteLine(line);
                }
                catch (Exception e)
                {
                    wr.Close();
                    MessageBox.Show(Language.LS(Form1.IDS_NIW_NOT_ENOUGH_DISK_SPACE), IniControl.LoadAppName());
                    return false;
                }
            }
            wr.Close();

            return true;
        }

        /// <summary>
        /// For each cell, Data.ToString() is used when Data is set, otherwise Text; a row with Data
        /// 5 and Text "x" gives "5\tx\t". This overload writes no row number and does no disk
        /// check. The finally block closes the writer, and write exceptions reach the caller.
        /// </summary>
        public bool WriteStream(XPTable.Models.RowCollection Rows, string sFileName)
        {
            StreamWriter wr;

            try
            {
                wr = new StreamWriter(sFileName);
            }
            catch (Exception e)
            {
                return false;
            }
            string line;

            try
            {
                foreach (XPTable.Models.Row wr_string_row in Rows)
                {
                    line = "";
                    foreach (XPTable.Models.Cell cell in wr_string_row.Cells)
                    {
                        if( cell.Data == null )
                            line = line + cell.Text + "\t";
                        else
                            line = line + cell.Data.ToString() + "\t";
                    }
                    wr.WriteLine(line);
                }
            }
            finally
            {
                wr.Close();
            }
            return true;
        }

    }
}
