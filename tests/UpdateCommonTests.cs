/*
 * Tests UpdateCommon's date parsing, its daily log file, and its HTTP and FTP clients, the last
 * two against local servers from LocalServer. Each test writes into fresh temporary folders. The
 * HTTP client is built with a host only and takes its port from the static
 * ClassDefine.HTTP_SERVER_PORT_NO, which must be set first. The FTP client instead takes host:port
 * as its address. Both clients report progress through ProgressView and fail a transfer when
 * CheckCancel returns true.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using UpdateCommon;
using Xunit;

namespace Tests
{
    public class UpdateCommonTests
    {
        [Fact]
        public void DTFormat_ParsesEachKnownLength_AndGivesNowForOthers()
        {
            // A 14-character string is read as year, month, day, hour, minute and second, and an
            // 8-character one as a date at midnight.
            Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 5), ClassDefine.DTFormat("20260102030405"));
            Assert.Equal(new DateTime(2026, 1, 2), ClassDefine.DTFormat("20260102"));
            // A 6-character string is a time of day on today's date, here 13:14:15.
            Assert.Equal(DateTime.Today.AddHours(13).AddMinutes(14).AddSeconds(15), ClassDefine.DTFormat("131415"));
            DateTime before = DateTime.Now;
            // Seven characters match no known length, so the result must be the current time,
            // bounded by readings taken before and after.
            DateTime other = ClassDefine.DTFormat("2026010");
            Assert.InRange(other, before, DateTime.Now);
        }

        [Fact]
        public void WriteLog_CreatesTheDaysFile_ThenAppends()
        {
            string prefix = Path.Combine(LocalServer.NewFolder(), "update_");
            var log = new ClassFileLog(prefix);
            log.WriteLog("first");
            log.WriteLog("second");
            // The file name is the prefix, then today's yyyyMMdd, then .txt, and each line ends
            // with a closing bracket, a space and the message.
            string[] lines = File.ReadAllLines(prefix + DateTime.Now.ToString("yyyyMMdd") + ".txt");
            Assert.Equal(2, lines.Length);
            Assert.EndsWith("] first", lines[0]);
            Assert.EndsWith("] second", lines[1]);
        }

        [Fact]
        public void Http_CheckLockDownloadAndSize()
        {
            string root = LocalServer.NewFolder();
            string model = Path.Combine(root, "Windows", "M1");
            Directory.CreateDirectory(model);
            byte[] data = new byte[10000];
            // A fixed seed gives the same content on every run, so the byte comparison checks the
            // whole transfer.
            new Random(1).NextBytes(data);
            File.WriteAllBytes(Path.Combine(model, "setup.bin"), data);
            using (var server = LocalServer.Http(root))
            {
                // Set before the client is built.
                ClassDefine.HTTP_SERVER_PORT_NO = server.Port;
                var http = new ClassUpdateHTTP("127.0.0.1");
                http.SetHTTPModel("127.0.0.1", "Windows/M1");
                Assert.True(http.CheckHTTPServer());
                Assert.False(http.IsLocking());
                // An empty lock file in the model folder is enough for IsLocking to report true.
                File.WriteAllText(Path.Combine(model, ClassDefine.LOCK_FILE_NAME), "");
                Assert.True(http.IsLocking());

                Assert.Equal(10000, http.GetFileSize("setup.bin"));
                var progress = new List<int>();
                var shown = new List<bool>();
                // Records each progress call, so the test can check that the first call shows the
                // view and the last hides it.
                http.ProgressView = (name, visible, max, cur, size, start) => { progress.Add(cur); shown.Add(visible); };
                string local = Path.Combine(LocalServer.NewFolder(), "setup.bin");
                Assert.True(http.BlockDownload("setup.bin", local));
                Assert.Equal(data, File.ReadAllBytes(local));
                Assert.True(shown[0]);
                Assert.False(shown[shown.Count - 1]);
                Assert.Contains(1000, progress);

                // A missing file makes BlockDownload fail and leaves the server's 404 status in
                // LastMessage.
                Assert.False(http.BlockDownload("missing.bin", Path.Combine(LocalServer.NewFolder(), "missing.bin")));
                Assert.Contains("404", http.LastMessage);

                // A cancelled download is no download.
                http.CheckCancel = () => true;
                Assert.False(http.BlockDownload("setup.bin", local));
            }
        }

        [Fact]
        public void Ftp_UploadListDownloadRenameDeleteAndLock()
        {
            string root = LocalServer.NewFolder();
            Directory.CreateDirectory(Path.Combine(root, "Windows", "M1"));
            using (var server = LocalServer.Ftp(root, "updater", "secret"))
            {
                string address = "127.0.0.1:" + server.Port;
                var ftp = new ClassUpdateFTP(address, "updater", "secret");
                ftp.SetFTPModel(address, "Windows/M1");
                Assert.True(ftp.CheckFTPServer(address));

                string src = Path.Combine(LocalServer.NewFolder(), "note.txt");
                File.WriteAllText(src, new string('x', 5000));
                var progress = new List<int>();
                ftp.ProgressView = (name, visible, max, cur) => progress.Add(cur);
                // Upload takes a path relative to the FTP root, and the file must arrive unchanged
                // in the served folder.
                Assert.True(ftp.Upload(src, "Windows/M1/note.txt"));
                Assert.Contains(1000, progress);
                Assert.Equal(File.ReadAllText(src), File.ReadAllText(Path.Combine(root, "Windows", "M1", "note.txt")));

                var list = new Collection<string>();
                // Unlike Upload and Download, ListFile takes a path that starts with RootPath, and
                // it fills the list with bare file names.
                Assert.True(ftp.ListFile(ftp.RootPath + "Windows/M1/", ref list));
                Assert.Contains("note.txt", list);

                string back = Path.Combine(LocalServer.NewFolder(), "back.txt");
                Assert.True(ftp.Download("Windows/M1/note.txt", back));
                Assert.Equal(File.ReadAllText(src), File.ReadAllText(back));

                // A cancelled transfer is a failed one.
                ftp.CheckCancel = () => true;
                Assert.False(ftp.Upload(src, "Windows/M1/cancelled.txt"));
                Assert.False(ftp.Download("Windows/M1/note.txt", back));
                // Cleared so that the rename, delete and lock calls below are not cancelled.
                ftp.CheckCancel = null;

                // RenameDirectory also renames a file, given its full source path and a bare new
                // name in the same folder.
                Assert.True(ftp.RenameDirectory(ftp.RootPath + "Windows/M1/note.txt", "renamed.txt"));
                Assert.True(File.Exists(Path.Combine(root, "Windows", "M1", "renamed.txt")));
                Assert.True(ftp.DeleteFile("Windows/M1/renamed.txt"));
                Assert.False(File.Exists(Path.Combine(root, "Windows", "M1", "renamed.txt")));

                Assert.False(ftp.IsLocking());
                // Lock creates the lock that IsLocking then sees.
                Assert.True(ftp.Lock());
                Assert.True(ftp.IsLocking());
                // A lock already held is not taken again.
                Assert.False(ftp.Lock());
                Assert.True(ftp.Unlock());
                Assert.False(ftp.IsLocking());

                // A wrong password makes the server check fail and leaves a message in
                // LastMessage.
                var wrong = new ClassUpdateFTP(address, "updater", "wrong");
                Assert.False(wrong.CheckFTPServer(address));
                Assert.NotEqual("", wrong.LastMessage);
            }
        }
    }
}
