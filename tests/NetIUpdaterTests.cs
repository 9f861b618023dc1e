/*
 * Runs NetIUpdater's jobs end to end through its forms. Each test creates an UpdaterInstall,
 * starts the updater with Start, and drives its private handlers through FormDriver. It answers
 * message boxes and other dialogs through MessageBoxes, whose OtherDialog callback clicks the
 * updater's own buttons when its Update dialog opens. Settings are written with UpdaterInstall.Set
 * before the form reads them. Results are checked through those settings, the history list box,
 * files in the download folder and whether the setup program was started.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NetIUpdater;
using UpdateCommon;
using Xunit;
using static Tests.FormDriver;

namespace Tests
{
    /// <summary>NetIUpdater's jobs through FormNetIUpdater and FormNetISetup, against the update server stand-in.</summary>
    public class NetIUpdaterTests
    {
        /// <summary>Starts the updater; the test display has no window manager, so the first activation is made by hand.</summary>
        static FormNetIUpdater Start()
        {
            var form = new FormNetIUpdater();
            form.Show();
            Application.DoEvents();
            Click(form, "FormNetIUpdater_Activated");
            return form;
        }

        /// <summary>
        /// Leading dots are trimmed so that lines compare by their message text alone.
        /// </summary>
        static string[] History(FormNetIUpdater form) =>
            Get<ListBox>(form, "listBoxHistory").Items.Cast<string>().Select(s => s.TrimStart('.')).ToArray();

        static void CheckNow(FormNetIUpdater form)
        {
            // Clearing the history first keeps lines from an earlier check out of the asserts.
            Click(form, "ButtonLogDel_Click");
            Click(form, "ButtonUpdate_Click");
            // A check counts as finished when the form closes, or when the Update button is
            // enabled again and the last history line is empty. The joined history goes into the
            // failure text so that a stalled check shows where it stopped.
            Assert.True(PumpUntil(() => form.IsDisposed || Get<Button>(form, "ButtonUpdate").Enabled && History(form).LastOrDefault() == ""), "update check did not end: " + string.Join("|", History(form)));
        }

        [Fact]
        public void Start_HidesToTray_LoadsTexts_ShowsLastUpdate_ShowHideClear()
        {
            using (new UpdaterInstall())
            {
                FormNetIUpdater form = Start();
                // Activation hides the form to the tray, so it is invisible even after Show.
                Assert.False(form.Visible);
                Assert.Equal("Update Manager", form.Text);
                Assert.True(Get<NotifyIcon>(form, "TrayIcon").Visible);
                Assert.Equal("Exit", Get<ToolStripMenuItem>(form, "MenuItemExit").Text);
                Assert.Equal("v1.00", Get<Label>(form, "labelVersion").Text);
                Assert.Equal("2026-12-01", Get<Label>(form, "labelDate").Text);
                // The schedule timer is already running straight after start.
                Assert.True(Get<Timer>(form, "timerCycle").Enabled);

                Click(form, "MenuItemShow_Click");
                Assert.True(form.Visible);
                Click(form, "ButtonHide_Click");
                Assert.False(form.Visible);
                // Delete must clear any line in the history list.
                Get<ListBox>(form, "listBoxHistory").Items.Add("line");
                Click(form, "ButtonLogDel_Click");
                Assert.Empty(History(form));
                form.Dispose();
            }
        }

        [Fact]
        public void Update_ConfirmsDownloadsStopsViewersInstallsAndCloses()
        {
            using (var install = new UpdaterInstall())
            using (var boxes = new MessageBoxes { Answer = DialogResult.Yes })
            {
                FormNetIUpdater form = Start();
                // Only the Update dialog is answered. The download dialog is only recorded in
                // Dialogs.
                boxes.OtherDialog = f =>
                {
                    if (f.Text == "Update") Click(form, "ButtonYes_Click");
                };
                Click(form, "ButtonUpdate_Click");
                // The updater closes itself once the setup program is started, so disposal marks
                // the end. Sixty seconds leaves room for the download.
                Assert.True(PumpUntil(() => form.IsDisposed, 60000), string.Join("|", boxes.Dialogs));
                Assert.Contains("Update", boxes.Dialogs);
                Assert.Contains("Downloading the update", boxes.Dialogs);
                // The only message box is the request to stop the viewers, and it is answered Yes.
                Assert.StartsWith("The viewer programs must be stopped", boxes.Texts.Single());
                // The setup file lands in the download folder, its version and release note are
                // recorded, and the setup program is started.
                Assert.True(File.Exists(Path.Combine(install.DownloadDir, "NetISetup_v1.10.exe")));
                Assert.Equal("v1.10", UpdaterInstall.Get("DownloadVersion"));
                Assert.True(install.SetupRunning("NetISetup_v1.10.exe"));
                Assert.EndsWith("ReleaseNote_v1.10.txt", UpdaterInstall.Get("LastReleaseNote"));
            }
        }

        [Fact]
        public void Update_StopsWhenServerLocked_AndSaysWhenNothingNewer()
        {
            // The installed version is set to v1.10, so the server holds nothing newer.
            using (var install = new UpdaterInstall("v1.10"))
            using (var boxes = new MessageBoxes())
            {
                FormNetIUpdater form = Start();
                // A lock file in the model's server folder stops the check before the update
                // history is downloaded.
                File.WriteAllText(Path.Combine(install.ServerDir, UpdaterInstall.Model, ClassDefine.LOCK_FILE_NAME), "");
                CheckNow(form);
                Assert.Contains("The update server is being updated. Try again later.", History(form));
                Assert.DoesNotContain("Downloading the update history...", History(form));

                File.Delete(Path.Combine(install.ServerDir, UpdaterInstall.Model, ClassDefine.LOCK_FILE_NAME));
                CheckNow(form);
                Assert.Contains("The installed version is the latest.", History(form));
                // Neither outcome opens a dialog.
                Assert.Empty(boxes.Dialogs);
                form.Dispose();
            }
        }

        [Fact]
        public void Update_ServerUnreachable_OffersTheDownloadedUpdate()
        {
            using (var install = new UpdaterInstall())
            using (var boxes = new MessageBoxes { Answer = DialogResult.Yes })
            {
                // Nothing listens on a fresh free port, so the server cannot be reached.
                ClassDefine.HTTP_SERVER_PORT_NO = LocalServer.FreePort();
                // An earlier download is placed in the download folder and recorded, and the
                // updater offers it when the server is down.
                File.Copy(Path.Combine(install.ServerDir, UpdaterInstall.Model, "NetISetup_v1.10.exe"), Path.Combine(install.DownloadDir, "NetISetup_v1.10.exe"));
                UpdaterInstall.Set("DownloadVersion", "v1.10");
                UpdaterInstall.Set("DownloadFile", "NetISetup_v1.10.exe");
                // The last release note is recorded with the download folder in front.
                string note = ViewerInstall.Windows(install.DownloadDir) + @"\ReleaseNote_v1.05.txt";
                UpdaterInstall.Set("LastReleaseNote", note);
                FormNetIUpdater form = Start();
                Click(form, "ButtonUpdate_Click");
                Assert.True(PumpUntil(() => form.IsDisposed), string.Join("|", boxes.Texts) + " / " + string.Join("|", History(form)));
                Assert.True(install.SetupRunning("NetISetup_v1.10.exe"));
                // No new note is downloaded, so the recorded release note stays as it was.
                Assert.Equal(note, UpdaterInstall.Get("LastReleaseNote"));
            }
        }

        [Fact]
        public void HistoryAnalysis_MandatoryIsAskedFirst_ForcedInstallsWithoutAsking()
        {
            using (var install = new UpdaterInstall())
            using (var boxes = new MessageBoxes { Answer = DialogResult.No })
            {
                // In each info line the fourth field marks a version as mandatory and the fifth as
                // forced, as the cases below use them.
                string info = Path.Combine(install.ServerDir, UpdaterInstall.Model, ClassDefine.INFO_FILE_NAME);
                FormNetIUpdater form = Start();
                string asked = null;
                // Records the Update dialog's label text and answers No, which cancels the update.
                boxes.OtherDialog = f =>
                {
                    if (f.Text != "Update") return;
                    asked = string.Join(" ", f.Controls.OfType<Label>().Select(l => l.Text));
                    Click(form, "ButtonNo_Click");
                };

                // A mandatory version is offered before the later ones.
                File.WriteAllText(info, "v1.05,20261120,100000,Y,N,NetISetup_v1.05.exe,\nv1.10,20261205,093000,N,N,NetISetup_v1.10.exe,\n");
                CheckNow(form);
                Assert.Contains("Do you want to update to version v1.05?", asked);
                Assert.Contains("The update has been cancelled.", History(form));

                // A forced version is downloaded without asking once the last entry is reached.
                asked = null;
                File.WriteAllText(info, "v1.05,20261120,100000,N,Y,NetISetup_v1.05.exe,\nv1.10,20261205,093000,N,N,NetISetup_v1.10.exe,\n");
                CheckNow(form);
                // No Update dialog opened, and the forced version was downloaded. The stop-viewers
                // box was answered No, so the installed version stays v1.00.
                Assert.Null(asked);
                Assert.Equal("v1.05", UpdaterInstall.Get("DownloadVersion"));
                Assert.StartsWith("The viewer programs must be stopped", boxes.Texts.Last());
                Assert.Equal("v1.00", UpdaterInstall.Get("LastVersion"));

                // Versions compare by number: v1.16 is newer than v1.9.
                Get<Label>(form, "labelVersion").Text = "v1.9";
                // Compared as strings, v1.16 would sort before v1.9, so this offer appears only if
                // the parts are compared as numbers.
                File.WriteAllText(info, "v1.16,20261205,093000,Y,N,NetISetup_v1.10.exe,\n");
                CheckNow(form);
                Assert.Contains("Do you want to update to version v1.16?", asked);

                // Names outside the download folder are refused.
                Assert.True((bool)Call(form, "IsInDownloadFolder", "NetISetup_v1.10.exe"));
                Assert.False((bool)Call(form, "IsInDownloadFolder", @"..\NetISetup_v1.10.exe"));
                Assert.False((bool)Call(form, "IsInDownloadFolder", "../../NetISetup_v1.10.exe"));
                form.Dispose();
            }
        }

        [Fact]
        public void View_ShowsTheLastTextReleaseNote_OrSaysThereIsNone()
        {
            using (var install = new UpdaterInstall())
            using (var boxes = new MessageBoxes())
            {
                FormNetIUpdater form = Start();
                Click(form, "ButtonView_Click");
                // With no release note recorded, only a message box is shown.
                Assert.Equal("There is no release note to view yet.", boxes.Texts.Single());

                string note = Path.Combine(install.DownloadDir, "ReleaseNote_v1.10.txt");
                File.WriteAllText(note, "first line\nsecond line\n");
                // The note is recorded in the path form that ViewerInstall.Windows gives.
                UpdaterInstall.Set("LastReleaseNote", ViewerInstall.Windows(note));
                string shown = null;
                // Reads the note from the single text box of the viewer dialog, then closes that
                // dialog.
                boxes.OtherDialog = f =>
                {
                    shown = f.Controls.OfType<TextBox>().Single().Text;
                    f.Close();
                };
                Click(form, "ButtonView_Click");
                // Lines are rejoined with the platform newline, and the trailing newline is
                // dropped.
                Assert.Equal("first line" + Environment.NewLine + "second line", shown);
                form.Dispose();
            }
        }

        [Fact]
        public void Setup_ShowsAndSavesTheSchedule_AndTestsTheConnection()
        {
            using (new UpdaterInstall())
            using (var boxes = new MessageBoxes())
            {
                // Stored schedule: cycle 2 with CheckValue1 as the weekday and CheckValue2 as
                // HHmmss.
                UpdaterInstall.Set("AutoCheck", "Y");
                UpdaterInstall.Set("CheckCycle", "2");
                UpdaterInstall.Set("CheckValue1", "3");
                UpdaterInstall.Set("CheckValue2", "143000");
                // The setup form takes its texts from the language file loaded here.
                ClassDefine.AllocMessage();
                FormNetIUpdater.SetLanguageIdxC(0, "UpgradeServer.lng");
                var setup = new FormNetISetup();
                setup.Show();
                Application.DoEvents();
                Assert.True(setup.checkBoxUse.Checked);
                Assert.True(setup.radioButtonCycle2.Checked);
                // Weekday values count from 1 for Sunday, so 3 shows as Tuesday, and 143000 reads
                // as 14:30:00.
                Assert.Equal("Tuesday", Get<ComboBox>(setup, "comboBoxValue").Text);
                Assert.Equal(new TimeSpan(14, 30, 0), Get<DateTimePicker>(setup, "dateTimeValue").Value.TimeOfDay);

                setup.radioButtonCycle3.Checked = true;
                // For the monthly cycle, index 14 is saved as day 15 and 6:45 as 064500.
                Get<ComboBox>(setup, "comboBoxValue").SelectedIndex = 14;
                Get<DateTimePicker>(setup, "dateTimeValue").Value = DateTime.Today.AddHours(6).AddMinutes(45);
                Get<RadioButton>(setup, "rdoDomain").Checked = true;
                Get<TextBox>(setup, "txtDomain").Text = "localhost";
                Click(setup, "ButtonSave_Click");
                // The domain option saves ServerType as URL with the typed host. ServerType is
                // then set back to FTP so that the connection test below goes to the FTP server.
                Assert.Equal("URL", UpdaterInstall.Get("ServerType"));
                Assert.Equal("localhost", UpdaterInstall.Get("ServerURL"));
                UpdaterInstall.Set("ServerType", "FTP");
                Assert.Equal("3", UpdaterInstall.Get("CheckCycle"));
                Assert.Equal("15", UpdaterInstall.Get("CheckValue1"));
                Assert.Equal("064500", UpdaterInstall.Get("CheckValue2"));
                Assert.Equal("Y", UpdaterInstall.Get("AutoCheck"));

                using (var ftp = LocalServer.Ftp(LocalServer.NewFolder(), "updater", "secret"))
                {
                    setup = new FormNetISetup();
                    setup.Show();
                    // Each message dialog that opens is passed to the setup form's own activation
                    // handler.
                    boxes.OtherDialog = f => Call(setup, "frmMessage_Activated", f, EventArgs.Empty);
                    Get<TextBox>(setup, "txtClientID").Text = "updater";
                    // The right password succeeds, while a wrong password and a port with nothing
                    // listening both fail.
                    foreach (var (address, password, expected) in new[] {
                        ("127.0.0.1:" + ftp.Port, "secret", "The connection to the server succeeded."),
                        ("127.0.0.1:" + ftp.Port, "wrong", "Cannot connect to the update server."),
                        ("127.0.0.1:" + LocalServer.FreePort(), "secret", "Cannot connect to the update server.") })
                    {
                        Get<TextBox>(setup, "ipAddress").Text = address;
                        Get<TextBox>(setup, "txtClientPW").Text = password;
                        Click(setup, "ButtonConnect_Click");
                        // The text of the latest message box names the outcome.
                        Assert.StartsWith(expected, boxes.Texts.Last());
                    }
                    setup.Dispose();
                }
            }
        }

        [Fact]
        public void Schedule_StartsTheCheckOnceWhenItsTimeComes()
        {
            using (new UpdaterInstall())
            using (var boxes = new MessageBoxes())
            {
                FormNetIUpdater form = Start();
                UpdaterInstall.Set("AutoCheck", "Y");
                // No server is set, so a started check only writes its message to the history.
                UpdaterInstall.Set("ServerIP", "");
                DateTime now = DateTime.Now;
                // DayOfWeek counts Sunday as 0 while the setting counts it as 1, so adding 1 names
                // the day. A value for tomorrow must not start a check today.
                string tomorrow = ((int)now.AddDays(1).DayOfWeek + 1).ToString();
                foreach (var (cycle, value1, starts) in new[] {
                    ("1", "", true),
                    ("2", ((int)now.DayOfWeek + 1).ToString(), true),
                    ("2", tomorrow, false),
                    ("3", now.Day.ToString(), true) })
                {
                    // If the minute changes during the two ticks, the stored time no longer
                    // matches now, so the round is repeated once with fresh values.
                    for (int attempt = 0; attempt < 2; attempt++)
                    {
                        now = DateTime.Now;
                        // Clearing LastCheckCycle lets each round start as if no check had run.
                        UpdaterInstall.Set("LastCheckCycle", "");
                        UpdaterInstall.Set("CheckCycle", cycle);
                        UpdaterInstall.Set("CheckValue1", value1);
                        // The check time is the current hour and minute with the seconds set to
                        // zero.
                        UpdaterInstall.Set("CheckValue2", now.ToString("HHmm00"));
                        Get<ListBox>(form, "listBoxHistory").Items.Clear();
                        Click(form, "timerCycle_Tick");
                        // A second tick in the same minute must not start a second check.
                        Click(form, "timerCycle_Tick");
                        if (now.Minute == DateTime.Now.Minute) break;
                    }
                    // A started check records its minute as yyyyMMddHHmm00, and exactly one
                    // no-server line shows that it ran once.
                    Assert.Equal(starts ? now.ToString("yyyyMMddHHmm00") : "", UpdaterInstall.Get("LastCheckCycle"));
                    Assert.Equal(starts ? 1 : 0, History(form).Count(l => l == "No update server is set."));
                }
                form.Dispose();
            }
        }

        [Fact]
        public void Exit_AsksFirst_AndIsRefusedWhileUpdating()
        {
            using (new UpdaterInstall())
            using (var boxes = new MessageBoxes { Answer = DialogResult.Cancel })
            {
                FormNetIUpdater form = Start();
                bool trayDisposed = false;
                // Tracks the tray icon's disposal for the last assert.
                Get<NotifyIcon>(form, "TrayIcon").Disposed += (s, e) => trayDisposed = true;
                Click(form, "MenuItemExit_Click");
                // Cancel keeps the updater open. Only the first line of the prompt is compared.
                Assert.Equal("Do you want to exit the Update Manager?", boxes.Texts.Single().Split('\n')[0]);
                Assert.False(form.IsDisposed);

                boxes.Answer = DialogResult.OK;
                // While an update runs, exit is refused even when confirmed.
                Set(form, "m_bUpgrading", true);
                Click(form, "MenuItemExit_Click");
                Assert.False(form.IsDisposed);

                Set(form, "m_bUpgrading", false);
                Click(form, "MenuItemExit_Click");
                // With no update running, OK closes the form.
                Assert.True(PumpUntil(() => form.IsDisposed, 5000));
                Assert.True(trayDisposed); // else its finalizer keeps the process alive
            }
        }
    }
}
