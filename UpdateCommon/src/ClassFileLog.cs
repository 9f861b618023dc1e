/*
 * Appends timestamped lines to a text log that rolls over daily. Each WriteLog call builds the
 * file name from the constructor's prefix plus the current year, month and day and ".txt", creates
 * the file if it is missing, appends one line and closes the file again.
 */
using System;
using System.IO;

namespace UpdateCommon
{
    public class ClassFileLog
    {
        private StreamWriter m_logCreater;
        private StreamWriter m_logWriter;

        private string m_szFileName = "";
        private DateTime m_dtNow = DateTime.Now;

        public ClassFileLog(string szFileName)
        {
            m_szFileName = szFileName;
        }

        public void WriteLog(string szMessage)
        {
            try
            {
                m_dtNow = DateTime.Now;
                string szLogFile = m_szFileName + m_dtNow.ToString("yyyyMMdd") + ".txt";

                if (File.Exists(szLogFile) == false)
                {
                    m_logCreater = File.CreateText(szLogFile);
                    m_logCreater.Close();
                }

                using (m_logWriter = File.AppendText(szLogFile))
                {
                    m_logWriter.WriteLine("[" + m_dtNow.ToString("yyyy-MM-dd HH:mm:ss") + "] " + szMessage);
                    m_logWriter.Close();
                }
            }
            catch (Exception ex)
            {
                // Failures are only echoed to the debug output, so logging never throws to the
                // caller.
                System.Diagnostics.Debug.WriteLine("Log Write Error [" + szMessage + "] : " + ex.Message);
            }
        }
    }
}
