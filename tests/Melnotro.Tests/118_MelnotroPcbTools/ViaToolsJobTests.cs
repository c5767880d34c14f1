using System;
using System.IO;
using Melnotro.Tests.HostTests;
using Xunit;

namespace Melnotro.Tests.PcbTools
{
    /// <summary>
    /// The via shielding and stitching commands in the host stand-in's PCB editor: each builds its union
    /// from the board and hands it to its options dialog, which no user confirms there.
    /// </summary>
    public class ViaToolsJobTests : IDisposable
    {
        /// <summary>
        /// A new folder name per instance; xUnit makes a new instance for each test, so tests never
        /// share a board, and Dispose removes the folder with everything in it.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "pcbtools-" + Guid.NewGuid().ToString("N"));

        public void Dispose() => Directory.Delete(dir, true);

        private string Board()
        {
            // The folder is made here rather than in the constructor, so Board must run before the
            // test ends or Dispose has nothing to delete.
            Directory.CreateDirectory(dir);
            string board = Path.Combine(dir, "Board.PcbDoc");
            // Two nets, one unselected GND track, two selected VCC tracks and a selected GND via:
            // the first selected line is a VCC track.
            File.WriteAllLines(board, new[]
            {
                "net VCC", "net GND",
                "track GND 0 0 1000 0 10",
                "track VCC 0 500 1000 500 10 selected", "track VCC 1000 500 1000 900 10 selected",
                "via GND 1000 0 50 28 selected",
            });
            return board;
        }

        [Fact]
        public void ShieldingHandsItsDialogTheSelectedCopperOnTheFirstSelectedObjectsNet()
        {
            var (code, output) = HostRun.Run("--document", Board(), "PCB:ApplyViaShielding");

            Assert.True(code == 0, output);
            // VCC comes from the first selected line, while the count of 3 equals all three
            // selected lines, the GND via among them; the host reports the dialog as cancelled.
            Assert.Contains("Host: dialog [Via Shielding] net VCC, 3 objects: cancelled", output);
        }

        [Fact]
        public void StitchingFloodsThroughItsDialogByDefaultAndAnOutlineRunsNothing()
        {
            // Both commands run in one host run: first in the default mode, then again with
            // Mode=Outline.
            var (code, output) = HostRun.Run("--document", Board(), "PCB:ApplyViaStitching", "PCB:ApplyViaStitching=Mode=Outline");

            Assert.True(code == 0, output);
            // Exactly one dialog line across the whole output shows that the outline run opened no
            // dialog.
            Assert.Single(output.Split('\n'), l => l.StartsWith("Host: dialog [Via Stitching]"));
        }
    }
}
