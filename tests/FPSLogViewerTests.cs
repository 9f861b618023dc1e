/*
 * Checks three FPSLogViewer rules without any form: how PopulateGraphStages routes comma-split log
 * fields into the stages of a graph, that ItemTime.Check accepts both ends of its range, and that
 * UserFileAccessRights.canWrite tells a writable folder from one that does not exist.
 */
using System;
using System.IO;
using FPSLogViewer;
using Xunit;

namespace Tests
{
    public class FPSLogViewerRuleTests
    {
        [Fact]
        public void PopulateGraphStages_RoutesStagesDropsBadRowsAndIgnoresOtherType()
        {
            var graphs = new Graphs();
            var fps = new Graph("TotalFPS");
            graphs.Attach(fps);
            // Each field keeps the leading space left by splitting a log line on commas. The
            // second field picks the stage (1 goes to the device stage and 3 to the renderer
            // stage, as the asserts show), the third is the value and the fourth is the timestamp.
            graphs.PopulateGraphStages(new[] { "TotalFPS", " 1", " 30", " 2026/12/01 10:00:00" });
            graphs.PopulateGraphStages(new[] { "TotalFPS", " 2", " 29", " 2026/12/01 10:00:01" });
            graphs.PopulateGraphStages(new[] { "TotalFPS", " 3", " 28", " 2026/12/01 10:00:02" });
            // A value that does not parse, a row cut short after the stage, and a row of another
            // type must each add no point, so every stage ends with exactly one.
            graphs.PopulateGraphStages(new[] { "TotalFPS", " 1", " abc", " 2026/12/01 10:00:03" });
            graphs.PopulateGraphStages(new[] { "TotalFPS", " 1" });
            graphs.PopulateGraphStages(new[] { "Bandwidth", " 1", " 5000", " 2026/12/01 10:00:04" });

            Assert.Single(fps.GetDeviceStage());
            Assert.Single(fps.GetNIRecvdStage());
            Assert.Single(fps.GetRendererStage());
            var point = (Coordinate)fps.GetDeviceStage()[0];
            Assert.Equal(30, point.dParam);
            // The timestamp is kept as an OLE Automation date number.
            Assert.Equal(new DateTime(2026, 12, 1, 10, 0, 0).ToOADate(), point.dDateTime);
            Assert.Equal(28, ((Coordinate)fps.GetRendererStage()[0]).dParam);
        }

        [Fact]
        public void ItemTime_IncludesBothBounds()
        {
            string start = "2026/12/01 00:00:00", end = "2026/12/01 23:59:59";
            Assert.True(ItemTime.Check(start, end, start));
            Assert.True(ItemTime.Check(start, end, end));
            // One second outside either bound is refused.
            Assert.False(ItemTime.Check(start, end, "2026/11/30 23:59:59"));
            Assert.False(ItemTime.Check(start, end, "2026/12/02 00:00:00"));
        }

        [Fact]
        public void UserFileAccessRights_WritableFolderTrue_MissingFolderFalse()
        {
            string dir = LocalServer.NewFolder();
            Assert.True(new UserFileAccessRights(dir).canWrite());
            // canWrite must leave no file behind in the folder it probes.
            Assert.Empty(Directory.GetFiles(dir));
            Assert.False(new UserFileAccessRights(Path.Combine(dir, "missing")).canWrite());
        }
    }
}
