using System;
using System.IO;
using Microsoft.Win32;

namespace Tests
{
    /// <summary>
    /// What the product's installer leaves for FPSLogViewer, made once per test run: an install
    /// folder with the shipped config.ini and language file, a log folder, and the registry values
    /// MyRegistry reads (in Mono's registry, which test.sh points at a fresh folder). Paths are
    /// stored Windows-style, with backslashes, as the code splits them.
    /// </summary>
    static class ViewerInstall
    {
        public static string InstallDir, LogDir;

        public static string Windows(string path) => path.Replace('/', '\\');

        public static void Ensure()
        {
            if (InstallDir != null) return;
            string root = LocalServer.NewFolder();
            InstallDir = Path.Combine(root, "Install");
            LogDir = Path.Combine(root, "Data", "Log");
            Directory.CreateDirectory(Path.Combine(InstallDir, "Language"));
            Directory.CreateDirectory(LogDir);
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            File.Copy(Path.Combine(bin, "config.ini"), Path.Combine(InstallDir, "config.ini"));
            File.Copy(Path.Combine(bin, "Language", "LogViewer.lng"), Path.Combine(InstallDir, "Language", "LogViewer.lng"));
            File.WriteAllText(Path.Combine(InstallDir, "SV30_DB_070714.mdb"), "");

            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\Quavilor\VSS\NET-i"))
            {
                key.SetValue("Install Path", Windows(InstallDir));
                key.SetValue("System Path", Windows(InstallDir));
                key.SetValue("SW Version", "1.0.0");
            }
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\Quavilor\VSS\NET-i\Common"))
            {
                key.SetValue("Log Path", Windows(LogDir));
                key.SetValue("Language", 0);
            }
        }

        /// <summary>Writes an FPS log of version v1.10 named by its start time.</summary>
        public static string WriteLog(string folder, DateTime start, params string[] rows)
        {
            string file = Path.Combine(folder, "fps_" + start.ToString("yyyyMMddHHmmss") + ".CSV");
            File.WriteAllText(file, "LogVersion, v1.10\n" + string.Join("\n", rows) + "\n");
            return file;
        }
    }
}
