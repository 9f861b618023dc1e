using System;
using System.IO;

namespace FPSLogViewer
{
    /// <summary>
    /// Tells whether the current user may write into a folder.
    /// </summary>
    public class UserFileAccessRights
    {
        private string m_sPath;

        public UserFileAccessRights(string sPath)
        {
            m_sPath = sPath;
        }

        /// <summary>
        /// A folder that does not exist, or where a file cannot be created, gives false.
        /// </summary>
        public bool canWrite()
        {
            try
            {
                if (!Directory.Exists(m_sPath))
                    return false;

                string sProbe = Path.Combine(m_sPath, "~access_" + Guid.NewGuid().ToString("N") + ".tmp");
                using (FileStream fs = File.Create(sProbe, 1, FileOptions.DeleteOnClose))
                {
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
