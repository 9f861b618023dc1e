/*
 * Reads string and integer values from fixed keys under HKEY_LOCAL_MACHINE and exposes them
 * through named getters for the install path, log folder, software version, language index,
 * database path and last update date. Each read opens the key, reads one value and closes it, so
 * no handle is kept between calls. A missing key yields an empty string or 0 rather than an
 * exception.
 */
using System;
using Microsoft.Win32; //Registry 사용을 위한 library

namespace FPSLogViewer
{
    class MyRegistry
    {
        public static String REGKEY_NETI = @"Software\Quavilor\VSS\NET-i\";
        public static String REGKEY_COMMON = @"Software\Quavilor\VSS\NET-i\Common";
        public static String REGKEY_MAPVIEWER_SETUP = @"Software\Quavilor\VSS\NET-i\MapViewer\MapViewer-Setup";
        public static String REGKEY_UPDATEINFO = @"Software\Quavilor\VSS\NET-i\UpdateInfo";
        public static String REGKEY_YUV = @"Software\Quavilor\VSS\NET-i\YUV";
        public static String REGVAL_INSTALL_PATH = @"Install Path";
        public static String REGVAL_LANGUAGE = @"Language";
        public static String REGVAL_SW_VERSION = @"SW Version";
        public static String REGVAL_MDB_PATH = @"System Path";
        public static String REGVAL_UPDATE_DATE = @"LastUpdateDate";
        public static String REGVAL_LOG_PATH = @"Log Path";

        public static string ReadRegString(string sKey, string sValue)
        {
            // The key is opened read-only and closed when the value has been read.
            using (RegistryKey regInfoKey = Registry.LocalMachine.OpenSubKey(sKey))
            {
                if (regInfoKey == null)
                    return "";
                // A missing value also comes back as an empty string, because Convert.ToString
                // turns null into "", so callers cannot tell an absent entry from an empty one.
                return Convert.ToString(regInfoKey.GetValue(sValue));
            }
        }

        public static int ReadRegInt(string sKey, string sValue)
        {
            using (RegistryKey regInfoKey = Registry.LocalMachine.OpenSubKey(sKey))
            {
                if (regInfoKey == null)
                    return 0;
                // Writes the raw value to the console before converting it, so it still prints
                // when the conversion then throws.
                Console.WriteLine("MyRegistry ReadRegInt " + Convert.ToString(regInfoKey.GetValue(sValue)));
                // A missing value converts to 0; a non-numeric string throws FormatException to
                // the caller, after the key is closed.
                return Convert.ToInt32(regInfoKey.GetValue(sValue));
            }
        }

        public static string GetInstallPath()
        {
            return ReadRegString(REGKEY_NETI, REGVAL_INSTALL_PATH);
        }

        public static string GetLogDir()
        {
            string sLogDir = ReadRegString(REGKEY_COMMON, REGVAL_LOG_PATH);
            // Falls back when the registry has no log path, whether the whole key or only the
            // value is absent.
            if (sLogDir == "")
            {
                // The fallback lies under the all-users Documents folder, not under the install
                // path.
                sLogDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Quavilor\\Net-i viewer\\Log";
            }
            return sLogDir;
        }

        public static string GetSWVersion()
        {
            return ReadRegString(REGKEY_NETI, REGVAL_SW_VERSION);
        }

        public static int GetLanguageIdx()
        {
            return ReadRegInt(REGKEY_COMMON, REGVAL_LANGUAGE);
        }

        public static String GetMDBPath()
        {
            return ReadRegString(REGKEY_NETI, REGVAL_MDB_PATH);
        }

        public static String GetUpdateInfo()
        {
            return ReadRegString(REGKEY_UPDATEINFO, REGVAL_UPDATE_DATE);
        }




    }
}
