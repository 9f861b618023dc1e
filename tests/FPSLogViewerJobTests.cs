/*
 * Drives FPSLogViewer's Form1 and frmLogExport as a user would. The tests reach private controls,
 * fields and handlers by name through FormDriver's Get, Click and Call, and they wait for
 * background work with PumpUntil. MessageBoxes collects the texts that the forms show. Each test
 * starts from an empty log folder and writes its own CSV logs, either around the fixed Day or, for
 * the export, relative to today.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using FPSLogViewer;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;
using static Tests.FormDriver;

namespace Tests
{
    /// <summary>FPSLogViewer's jobs through Form1 and frmLogExport, as the program joins them.</summary>
    public class FPSLogViewerJobTests
    {
        /// <summary>
        /// All sample rows fall on this day or the next one, so the tests pick other days to check
        /// days without logs.
        /// </summary>
        static readonly DateTime Day = new DateTime(2026, 12, 1);

        /// <summary>
        /// xUnit builds a new instance for every test, so this runs before each one and clears the
        /// log files an earlier test left.
        /// </summary>
        public FPSLogViewerJobTests()
        {
            ViewerInstall.Ensure();
            foreach (string f in Directory.GetFiles(ViewerInstall.LogDir)) File.Delete(f);
        }

        /// <summary>
        /// Show raises the form's Load, and DoEvents lets the window handle its pending messages
        /// before a test touches its controls.
        /// </summary>
        static Form1 OpenViewer()
        {
            var form = new Form1();
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// The search ends some time after the click, so asserting right after Click would race.
        /// The wait ends when bSearchFPS turns false.
        /// </summary>
        static void SearchDay(Form1 form, DateTime day)
        {
            Get<DateTimePicker>(form, "dateTimePicker5").Value = day;
            Click(form, "button9_Click");
            // The flag is cleared when the graphs are drawn.
            Assert.True(PumpUntil(() => !Get<bool>(form, "bSearchFPS")), "search did not end");
        }

        /// <summary>
        /// The first file holds 8 rows dated on Day (5 TotalFPS, 3 Bandwidth) and one row dated the
        /// next day. The second field picks the series: TotalFPS 1 gives Device_TFPS three points
        /// (10:00:00, 10:00:30, 10:05:00), 2 gives Renderer_TFPS one point, and Bandwidth 1 gives
        /// Device_BW one point.
        /// </summary>
        static void WriteSampleDay()
        {
            ViewerInstall.WriteLog(ViewerInstall.LogDir, Day.AddHours(10),
                "TotalFPS, 1, 30, 2026/12/01 10:00:00",
                "TotalFPS, 2, 29, 2026/12/01 10:00:00",
                "TotalFPS, 3, 28, 2026/12/01 10:00:00",
                "TotalFPS, 1, 31, 2026/12/01 10:00:30",
                "TotalFPS, 1, 32, 2026/12/01 10:05:00",
                "Bandwidth, 1, 500000, 2026/12/01 10:00:00",
                "Bandwidth, 2, 490000, 2026/12/01 10:00:00",
                "Bandwidth, 3, 480000, 2026/12/01 10:00:00",
                "TotalFPS, 1, 99, 2026/12/02 00:00:01");
            // Another day's log is not read for this day.
            ViewerInstall.WriteLog(ViewerInstall.LogDir, Day.AddDays(1).AddHours(1), "TotalFPS, 1, 50, 2026/12/02 01:00:00");
        }

        [Fact]
        public void Search_DrawsTheDay_ThenViewSwitchStageToggleAndDateChange()
        {
            WriteSampleDay();
            using (var boxes = new MessageBoxes())
            {
                Form1 form = OpenViewer();
                SearchDay(form, Day);
                Assert.Empty(boxes.Texts);

                // Rows of the day only; the next day's row in the same file is dropped.
                Assert.Equal(8, form.m_arrLoadLogString.Count);
                Chart chart = Get<Chart>(form, "chart1");
                Series sent = chart.Series["Device_TFPS"];
                // These are the three TotalFPS rows with field 1; the fourth point in the series
                // is the empty one that marks the gap.
                Assert.Equal(3, sent.Points.Count(p => !p.IsEmpty));
                // One empty point in the gap from 10:00:30 to 10:05:00, none between 10:00:00 and 10:00:30.
                DataPoint gap = sent.Points.Single(p => p.IsEmpty);
                // The trace is 10:00:30 plus one minute, which gives 10:01:30, so the gap step is
                // one minute. The 30-second step before it stays under the step and gets no empty
                // point. OADate values are days, so comparing to 6 places is within about a tenth
                // of a second.
                Assert.Equal(new DateTime(2026, 12, 1, 10, 1, 30).ToOADate(), gap.XValue, 6);
                Assert.Single(chart.Series["Renderer_TFPS"].Points);
                Assert.Single(chart.Series["Device_BW"].Points);
                Assert.True(chart.ChartAreas["TotalFPS"].Visible);
                Assert.False(chart.ChartAreas["Bandwidth"].Visible);
                Assert.Throws<ArgumentException>(() => chart.Series["Unknown"]);

                // Setting Checked raises the form's handler at once, so the switch shows without a
                // click or a new search.
                Get<RadioButton>(form, "radioBW").Checked = true;
                Assert.True(chart.ChartAreas["Bandwidth"].Visible);
                Assert.False(chart.ChartAreas["TotalFPS"].Visible);
                Assert.True(chart.Series["Device_BW"].Enabled);
                Assert.False(chart.Series["Device_TFPS"].Enabled);

                // Only the sent series of the shown view is turned off; the received one stays
                // enabled.
                Get<CheckBox>(form, "checkSent").Checked = false;
                Assert.False(chart.Series["Device_BW"].Enabled);
                Assert.True(chart.Series["PELSALIAReceived_BW"].Enabled);

                // A new date alone, with no search, empties the chart and disables the view
                // controls until the next search.
                Get<DateTimePicker>(form, "dateTimePicker5").Value = Day.AddDays(-1);
                Assert.Empty(chart.Series);
                Assert.False(Get<RadioButton>(form, "radioTFPS").Enabled);
                Assert.False(Get<CheckBox>(form, "checkSent").Enabled);
                form.Close();
            }
        }

        [Fact]
        public void Search_DayWithoutLogs_SaysSo()
        {
            WriteSampleDay();
            using (var boxes = new MessageBoxes())
            {
                Form1 form = OpenViewer();
                // No log is dated five days before Day, so the search ends with the message below
                // instead of graphs.
                Get<DateTimePicker>(form, "dateTimePicker5").Value = Day.AddDays(-5);
                Click(form, "button9_Click");
                Assert.True(PumpUntil(() => boxes.Texts.Count > 0));
                Assert.Equal("No Log data Available for selected Date", boxes.Texts[0]);
                Assert.Empty(Get<Chart>(form, "chart1").Series);
                form.Close();
            }
        }

        [Fact]
        public void FileChecks_NameDayLastLineAndColumnSplit()
        {
            Form1 form = OpenViewer();
            Get<DateTimePicker>(form, "dateTimePicker5").Value = Day;
            // The check reads the day from the timestamp in the file name: 20261201235959 falls on
            // the picked day, 20261130235959 does not.
            Assert.True((bool)Call(form, "ChkFileDate", @"\logs\fps_20261201235959.CSV", true));
            Assert.False((bool)Call(form, "ChkFileDate", @"\logs\fps_20261130235959.CSV", true));
            // A file that started the day before counts when its last line lies inside the day.
            Assert.True((bool)Call(form, "ChkFileTime", "2026/11/30 23:00:00", "2026/12/01 00:30:00", false));
            // Both the first and the last time lie on the previous day, so the file is not read.
            Assert.False((bool)Call(form, "ChkFileTime", "2026/11/30 23:00:00", "2026/11/30 23:59:59", false));
            // The result is everything after the third comma, including the leading space.
            Assert.Equal(" 2026/12/01 10:00:00", Call(form, "SubstringLinetoTime", "TotalFPS, 1, 30, 2026/12/01 10:00:00"));

            // COUNT=4 in config.ini: commas past the fourth field stay in the last one.
            form.m_arrLoadLogString.Clear();
            Assert.True((bool)Call(form, "AddLoadLogString", "2026/12/01 00:00:00", "2026/12/01 23:59:59", "TotalFPS, 1, 30, 2026/12/01 10:00:00, extra"));
            Assert.Equal(" 2026/12/01 10:00:00, extra", ((string[])form.m_arrLoadLogString[0])[3]);
            form.Close();

            // A version key in a line's last field has no version after it; the next line gives it.
            string log = Path.Combine(LocalServer.NewFolder(), "fps_20261201100000.CSV");
            File.WriteAllText(log, "Header, LogVersion\nLogVersion, v1.10\n");
            // LoadVersion gives "v1.10" here, the first field of the line after the one that holds
            // LogVersion.
            Assert.Equal("v1.10", new FileMgr().LoadVersion(log));
        }

        [Fact]
        public void LogExport_ZipsRecentLogsAndDatabase_KeepsOriginals()
        {
            // The export keeps logs from 89 days back and newer, and leaves out the log from 90
            // days back.
            string recent = ViewerInstall.WriteLog(ViewerInstall.LogDir, DateTime.Today.AddDays(-89).AddHours(9), "TotalFPS, 1, 30, x");
            string latest = ViewerInstall.WriteLog(ViewerInstall.LogDir, DateTime.Today.AddHours(8), "TotalFPS, 1, 30, x");
            string old = ViewerInstall.WriteLog(ViewerInstall.LogDir, DateTime.Today.AddDays(-90).AddHours(9), "TotalFPS, 1, 30, x");
            // A CSV whose name holds no date is no log: it is left out and left alone.
            string notes = Path.Combine(ViewerInstall.LogDir, "notes.csv");
            File.WriteAllText(notes, "x");
            string target = LocalServer.NewFolder();
            using (var boxes = new MessageBoxes())
            {
                Form1 form = OpenViewer();
                var export = new frmLogExport(form);
                export.Show();
                Application.DoEvents();
                Get<TextBox>(export, "txtPath").Text = target;
                // A second click while the first export is starting is ignored.
                Click(export, "btnExport_Click");
                Click(export, "btnExport_Click");
                // The thread field is null until the export starts, and null == false is false, so
                // the wait goes on until a thread exists and has ended.
                Assert.True(PumpUntil(() => Get<System.Threading.Thread>(export, "thExportProcess")?.IsAlive == false));
                // Exactly one success message shows that the two clicks led to a single export.
                Assert.Single(boxes.Texts, "The logs have been exported.");
                string zip = Directory.GetFiles(target, "Export_*.zip").Single();
                using (var file = new ZipFile(zip))
                {
                    var names = file.Cast<ZipEntry>().Select(e => e.Name).OrderBy(n => n).ToArray();
                    // The archive holds the two recent logs and the database file and nothing
                    // else, so both the old log and notes.csv are missing from it.
                    Assert.Equal(new[] { Path.GetFileName(recent), Path.GetFileName(latest), "SV30_DB_070714.mdb" }.OrderBy(n => n), names);
                }
                Assert.True(File.Exists(recent) && File.Exists(latest) && File.Exists(old) && File.Exists(notes));
                // The temporary copies next to the log folder are gone.
                Assert.Empty(Directory.GetFiles(Path.GetDirectoryName(ViewerInstall.LogDir)));

                // A target folder that does not exist has to be reported as not writable. The wait
                // is capped at 5000 ms.
                Get<TextBox>(export, "txtPath").Text = Path.Combine(target, "missing");
                Click(export, "btnExport_Click");
                Assert.True(PumpUntil(() => boxes.Texts.Contains("You have no permission to write to this folder."), 5000));
                export.Close();
                form.Close();
            }
        }
    }
}
