/*
 * Wraps a native language-mapping DLL. SetLanguageIdx allocates a 1024-byte unmanaged buffer and
 * points the DLL at the language file under the install path. LS has the DLL fill that buffer for
 * a string ID and reads it back as ANSI. ClearLngDll frees the buffer and clears the DLL.
 * SetLanguageIdx must run before LS.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace FPSLogViewer
{
    class Language
    {
        [DllImport("LngMapDll.dll")]
        static extern void SetLanguageIdxFullPath(int iIdx, string pLngFileName);

        [DllImport("LngMapDll.dll")]
        public static extern void LoadLngStringC(int iStringID, IntPtr szMessage);

        [DllImport("LngMapDll.dll")]
        private static extern void ClearLngDllC();

        /// <summary>
        /// A single buffer shared by every LS call, so each call overwrites the previous text; LS
        /// returns a managed copy of it.
        /// </summary>
        static IntPtr m_pMessage;

        public static void SetLanguageIdx()
        {
            AllocMessage();
            SetLanguageIdxFullPath(MyRegistry.GetLanguageIdx(), 
                MyRegistry.GetInstallPath()+"\\Language\\LogViewer.lng");
        }

        public static string LS(int iStringID)
        {
            LoadLngStringC(iStringID, m_pMessage);

            string s = Marshal.PtrToStringAnsi(m_pMessage);
            Console.WriteLine("Language LS({0}) {1}", iStringID, s);
            return s;
        }

        public static void ClearLngDll()
        {
            ReleaseMessage();
            ClearLngDllC();
        }

        public static void AllocMessage()
        {
            m_pMessage = Marshal.AllocHGlobal(1024);
        }

        public static void ReleaseMessage()
        {
            Marshal.FreeHGlobal(m_pMessage);
        }
    }
}
