// STAND-IN for the product's installer, which is not part of this project. It writes the
// registry values the installer leaves and the programs read (Mono keeps its registry under
// $MONO_REGISTRY_PATH):
//   Installer.exe install INSTALL_PATH SYSTEM_PATH LOG_PATH DOWNLOAD_FOLDER SERVER_IP
// Served by the update server stand-in under a versioned name (NetISetup_v1.10.exe), it stands
// for an update's setup program: run without arguments, it waits until the program that started
// it has ended (the setup program replaces that program's files), then records the version in
// its own name as the installed one (LastVersion, LastUpdateDate).
using System;
using System.IO;
using System.Threading;
using Microsoft.Win32;

namespace Installer
{
    static class Program
    {
        const string NETI = @"SOFTWARE\Quavilor\VSS\NET-i";

        static int Main(string[] args)
        {
            if (args.Length == 6 && args[0] == "install")
            {
                Install(args[1], args[2], args[3], args[4], args[5]);
                Console.WriteLine("installed: " + args[1]);
                return 0;
            }
            string name = Path.GetFileNameWithoutExtension(Environment.GetCommandLineArgs()[0]);
            int at = name.LastIndexOf("_v", StringComparison.OrdinalIgnoreCase);
            if (args.Length != 0 || at < 0)
            {
                Console.WriteLine("usage: Installer.exe install INSTALL_PATH SYSTEM_PATH LOG_PATH DOWNLOAD_FOLDER SERVER_IP");
                Console.WriteLine("   or, renamed NAME_vVERSION.exe, with no arguments: record VERSION as installed");
                return 2;
            }
            string version = name.Substring(at + 1);
            // A process whose starter has ended is handed on to another parent (init is 1).
            int starter = ParentId();
            while (starter > 1 && ParentId() == starter) Thread.Sleep(100);
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(NETI + @"\UpdateInfo"))
            {
                key.SetValue("LastVersion", version);
                key.SetValue("LastUpdateDate", DateTime.Now.ToString("MM-dd-yyyy"));
            }
            Console.WriteLine("installed version " + version);
            return 0;
        }

        /// <summary>This process's parent, the fourth field of /proc/self/stat (after the name in brackets).</summary>
        static int ParentId()
        {
            string stat = File.ReadAllText("/proc/self/stat");
            return int.Parse(stat.Substring(stat.LastIndexOf(')') + 2).Split(' ')[1]);
        }

        static void Install(string installPath, string systemPath, string logPath, string downloadFolder, string serverIP)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(NETI))
            {
                key.SetValue("Install Path", installPath);
                key.SetValue("System Path", systemPath);
                key.SetValue("SW Version", "v1.00");
            }
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(NETI + @"\Common"))
            {
                key.SetValue("Log Path", logPath);
                key.SetValue("Language", 0);
            }
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(NETI + @"\UpdateInfo"))
            {
                key.SetValue("ServerType", "FTP");
                key.SetValue("ServerIP", serverIP);
                key.SetValue("ServerURL", "");
                key.SetValue("ModelTitle", "NET-i");
                key.SetValue("Layer2", "Client");
                key.SetValue("Layer3", "Standard");
                key.SetValue("Layer4", "ENG");
                key.SetValue("Layer5", "Global");
                key.SetValue("DownloadFolder", downloadFolder);
                if (key.GetValue("LastVersion") == null)
                {
                    key.SetValue("LastVersion", "v1.00");
                    key.SetValue("LastUpdateDate", "12-01-2026");
                    key.SetValue("AutoCheck", "Y");
                    key.SetValue("CheckCycle", "1");
                    key.SetValue("CheckValue1", "");
                    key.SetValue("CheckValue2", "090000");
                }
            }
        }
    }
}
