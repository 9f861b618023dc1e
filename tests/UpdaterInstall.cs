using System;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using UpdateCommon;

namespace Tests
{
    /// <summary>
    /// What the installer leaves for NetIUpdater (registry values under NET-i\UpdateInfo, a
    /// download folder) and the update server stand-in (stubs/UpdateServer with the installer
    /// stand-in under its versioned names), served over HTTP on 127.0.0.1.
    /// </summary>
    sealed class UpdaterInstall : IDisposable
    {
        public const string Model = "Windows/Client/Standard/ENG/Global";
        public readonly string DownloadDir, ServerDir;
        public readonly LocalServer Server;

        public UpdaterInstall(string lastVersion = "v1.00")
        {
            string root = LocalServer.NewFolder();
            DownloadDir = Path.Combine(root, "Download");
            Directory.CreateDirectory(DownloadDir);
            ServerDir = Path.Combine(root, "Server");
            string repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", ".."));
            string source = Path.Combine(repo, "stubs", "UpdateServer", Model.Replace('/', Path.DirectorySeparatorChar));
            string model = Path.Combine(ServerDir, Model.Replace('/', Path.DirectorySeparatorChar));
            Directory.CreateDirectory(model);
            foreach (string f in Directory.GetFiles(source)) File.Copy(f, Path.Combine(model, Path.GetFileName(f)));
            foreach (string v in new[] { "v1.05", "v1.10" })
                File.Copy(Path.Combine(repo, "stubs", "Installer", "bin", "Debug", "Installer.exe"), Path.Combine(model, "NetISetup_" + v + ".exe"));
            Server = LocalServer.Http(ServerDir);
            ClassDefine.HTTP_SERVER_PORT_NO = Server.Port;
            // The updater looks for its language file in the working folder.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;

            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Quavilor\VSS\NET-i\UpdateInfo", false);
            using (RegistryKey common = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Quavilor\VSS\NET-i\Common"))
                common.SetValue("Language", 0);
            Set("ServerType", "FTP");
            Set("ServerIP", "127.0.0.1");
            Set("ModelTitle", "NET-i");
            Set("Layer2", "Client");
            Set("Layer3", "Standard");
            Set("Layer4", "ENG");
            Set("Layer5", "Global");
            Set("LastVersion", lastVersion);
            Set("LastUpdateDate", "12-01-2026");
            Set("AutoCheck", "N");
            Set("CheckCycle", "1");
            Set("CheckValue1", "");
            Set("CheckValue2", "090000");
            Set("DownloadFolder", ViewerInstall.Windows(DownloadDir));
        }

        /// <summary>
        /// Whether a process runs the setup program FILE from the download folder: the installer
        /// stand-in waits there until the process that started it (this one) has ended.
        /// </summary>
        public bool SetupRunning(string file) =>
            Directory.GetDirectories("/proc").Any(p =>
            {
                try { return File.ReadAllText(Path.Combine(p, "cmdline")).Replace('\\', '/').Contains(Path.Combine(DownloadDir, file)); }
                catch (IOException) { return false; }
            });

        public static void Set(string name, string value) => ClassDefine.SetNetIRegistry(name, value);
        public static string Get(string name) => ClassDefine.GetNetIRegistry(name);

        public void Dispose() => Server.Dispose();
    }
}
