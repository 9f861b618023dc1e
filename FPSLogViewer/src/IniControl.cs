/*
 * Reads and writes settings in a config.ini file through the Win32 private-profile API. The file's
 * path is built once, when the class is first used, from the install path in the registry.
 * LoadStringIni and SaveStringIni wrap the native calls, and every other method reads or writes a
 * fixed section and key through them: column layout under COLUMN, and window size, last opened
 * file and About-box text under COMMON. Each loader passes a default that the API hands back when
 * the key or the file is missing.
 */
using System;
using System.Text;

using System.Runtime.InteropServices; // for ini

namespace FPSLogViewer
{
    class IniControl
    {
        //
        // ini 읽고 쓰기
        //

        static string g_inifile = MyRegistry.GetInstallPath() + "\\config.ini";
        /// <summary>
        /// Returns false when the write fails instead of throwing; under the Win32 API a null value
        /// deletes the key rather than writing it.
        /// </summary>
        [DllImport("kernel32")]
        public static extern bool WritePrivateProfileString(string lpAppName, string lpKeyName,
           string lpString, string lpFileName);

        [DllImport("kernel32")]
        public static extern uint GetPrivateProfileInt(string lpAppName, string lpKeyName, int nDefault, string lpFileName);

        [DllImport("kernel32")] // for ini
        public static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, System.Text.StringBuilder lpReturnedString, int nSize, string lpFileName);

        public static string LoadStringIni(string sAppName, string sKey, string sErr)
        {
            // A value longer than the 511 characters that fit beside the terminating null comes
            // back truncated, not as an error.
            System.Text.StringBuilder temp = new System.Text.StringBuilder(512);
            IniControl.GetPrivateProfileString(sAppName, sKey, sErr, temp, 512, g_inifile);
            return temp.ToString();
        }

        public static bool SaveStringIni(string sAppName, string sKey, string sValue)
        {
            return IniControl.WritePrivateProfileString(sAppName, sKey, sValue, g_inifile);
        }

        public static string[] LoadColumnName()
        {
            string szTemp = LoadStringIni("COLUMN", "NAME", "error");
            // The default "error" splits into a one-element array holding "error". Entries are not
            // trimmed and empty ones are kept, so "a,,b" gives three items.
            return szTemp.Split(',');
        }

        public static string[] LoadColumnType()
        {
            string szTemp = LoadStringIni("COLUMN", "TYPE", "error");
            return szTemp.Split(',');
        }

        public static string[] LoadColumnWidth()
        {
            string szTemp = LoadStringIni("COLUMN", "WIDTH", "error");
            return szTemp.Split(',');
        }

        public static bool SaveColumnWidth(string sValue)
        {
            return SaveStringIni("COLUMN", "WIDTH", sValue);
        }

        public static int LoadColumnCount()
        {
            // int.Parse throws FormatException if the stored text is not a whole number; a missing
            // key parses the default "0".
            return int.Parse(LoadStringIni("COLUMN", "COUNT", "0"));
        }


        public static string LoadOpenFileName()
        {
            return LoadStringIni("COMMON", "OPEN", "error");
        }

        public static int LoadFormWidth()
        {
            string sTemp = LoadStringIni("COMMON", "WIDTH", "800");
            return int.Parse(sTemp);
        }

        public static int LoadFormHeight()
        {
            string sTemp = LoadStringIni("COMMON", "HEIGHT", "600");
            return int.Parse(sTemp);
        }

        public static bool SaveFormWidth(int Value)
        {
            return SaveStringIni("COMMON", "WIDTH", Value.ToString());
        }

        public static bool SaveFormHeight(int Value)
        {
            return SaveStringIni("COMMON", "HEIGHT", Value.ToString());
        }


        public static int LoadCommonLevel()
        {
            // Reads LEVEL from the COLUMN section, not COMMON, and falls back to 1 when it is
            // absent.
            string sTemp = LoadStringIni("COLUMN", "LEVEL", "1");
            return int.Parse(sTemp);
        }

        public static bool SaveOpenFileName(string sValue)
        {
            return SaveStringIni("COMMON", "OPEN", sValue);
        }

        public static string LoadAppName()
        {
            return LoadStringIni("COMMON", "APPNAME", "error");
        }

        public static string LoadVersion()
        {
            return LoadStringIni("COMMON", "VERSION", "error");
        }

        public static string LoadCopyright()
        {
            return LoadStringIni("COMMON", "COPYRIGHT", "error");
        }

        public static string LoadLogFilter()
        {
            return LoadStringIni("COMMON", "LOGVERFILTER", "error");
        }

    }
}
