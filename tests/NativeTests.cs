/*
 * Calls the updater's and viewer's natively backed helpers directly: INI settings storage, lookup
 * of text by id, loading of a versioned FPS log, message lookup from a language file, and creation
 * of the process-control COM object.
 */
using System;
using System.IO;
using FPSLogViewer;
using NetIUpdater;
using UpdateCommon;
using XPROCESSCONTROLLib;
using Xunit;

namespace Tests
{
    /// <summary>The jobs' paths through the native stand-ins (kernel32, LngMapDll, SystemLog, ole32).</summary>
    public class NativeTests
    {
        public NativeTests()
        {
            // xUnit constructs this class anew for each test, so this setup runs before every one
            // of them.
            ViewerInstall.Ensure();
        }

        [Fact]
        public void IniControl_SaveThenLoad_AndDefaultForMissingKey()
        {
            Assert.Equal("FPS Log Viewer", IniControl.LoadAppName());
            // Saving returns true, and a second save to the same key replaces the first value.
            Assert.True(IniControl.SaveStringIni("TEST", "KEY", "saved value"));
            Assert.Equal("saved value", IniControl.LoadStringIni("TEST", "KEY", "error"));
            Assert.True(IniControl.SaveStringIni("TEST", "KEY", "second"));
            Assert.Equal("second", IniControl.LoadStringIni("TEST", "KEY", "error"));
            // A missing key and a missing section both fall back to the given default.
            Assert.Equal("fallback", IniControl.LoadStringIni("TEST", "MISSING", "fallback"));
            Assert.Equal("fallback", IniControl.LoadStringIni("NOSECTION", "KEY", "fallback"));
        }

        [Fact]
        public void Language_KnownAndUnknownId()
        {
            Language.SetLanguageIdx();
            Assert.Equal("Log export", Language.LS(709));
            // An unknown id yields an empty string rather than an error.
            Assert.Equal("", Language.LS(123456));
        }

        [Fact]
        public void FileMgr_LoadsV110Log_ReadsEndLine_RefusesOtherVersion()
        {
            string dir = LocalServer.NewFolder();
            string log = ViewerInstall.WriteLog(dir, new DateTime(2026, 12, 1, 10, 0, 0),
                "TotalFPS, 1, 30, 2026/12/01 10:00:00",
                "TotalFPS, 2, 29, 2026/12/01 10:00:01",
                "",
                "Bandwidth, 3, 5000, 2026/12/01 10:00:02");
            var file = new FileMgr();
            // Index 0 holds the version header line, so the second data row sits at index 2.
            // ReadEndLine still returns the final line when a blank line comes before it.
            Assert.True(file.LoadStream(ViewerInstall.Windows(log), true));
            Assert.Equal("LogVersion, v1.10", file.m_arrStream[0]);
            Assert.Equal("TotalFPS, 2, 29, 2026/12/01 10:00:01", file.m_arrStream[2]);
            Assert.Equal("Bandwidth, 3, 5000, 2026/12/01 10:00:02", file.ReadEndLine());

            string other = Path.Combine(dir, "fps_20261201110000.CSV");
            File.WriteAllText(other, "LogVersion, v1.20\nTotalFPS, 1, 30, 2026/12/01 11:00:00\n");
            // A log whose header names another version is refused.
            Assert.False(new FileMgr().LoadStream(other, true));
        }

        [Fact]
        public void ClassDefine_GetMessage_FromLanguageFile()
        {
            string lng = Path.Combine(LocalServer.NewFolder(), "UpgradeServer.lng");
            // The file holds a literal backslash followed by n, and GetMessage reads it back as a
            // newline.
            File.WriteAllText(lng, "100=Yes\n101=No\\nreally\n");
            // The message store is allocated before the language file is loaded into it. An id
            // absent from the file gives an empty string.
            ClassDefine.AllocMessage();
            FormNetIUpdater.SetLanguageIdxC(0, lng);
            Assert.Equal("Yes", ClassDefine.GetMessage(100));
            Assert.Equal("No\nreally", ClassDefine.GetMessage(101));
            Assert.Equal("", ClassDefine.GetMessage(9999));
        }

        [Fact]
        public void XProcessControl_CreatedAndCalled()
        {
            var control = new XProcessControlCtlClass();
            control.SetWindowHandle("NetIUpdater", 1234);
            // The test passes if both calls return without throwing.
            control.RequestScreenOptimization("NetIUpdater");
        }
    }
}
