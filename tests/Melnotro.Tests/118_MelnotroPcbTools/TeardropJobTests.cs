using System;
using System.IO;
using System.Linq;
using Melnotro.Tests.HostTests;
using Xunit;

namespace Melnotro.Tests.PcbTools
{
    /// <summary>
    /// The PCB editor of the host stand-in removing the teardrops of the selected objects through the
    /// tools (the board's teardrop options choose selected objects only): a teardrop touching a selected
    /// via goes, one touching an unselected via stays; the net status report run after it shows it.
    /// </summary>
    public class TeardropJobTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "pcbtools-" + Guid.NewGuid().ToString("N"));

        public void Dispose() => Directory.Delete(dir, true);

        [Fact]
        public void RemovingTeardropsOnSelectedTakesOnlyThoseTouchingTheSelectedVia()
        {
            Directory.CreateDirectory(dir);
            string board = Path.Combine(dir, "Board.PcbDoc"), report = Path.Combine(dir, "Nets.txt");
            File.WriteAllLines(board, new[]
            {
                "net VCC", "net GND", "teardrop-options SelectedObjectsOnly",
                "track VCC 0 0 1000 0 10", "via VCC 1000 0 50 28 selected", "track VCC 980 5 1000 20 4 teardrop",
                "track GND 0 2000 1000 2000 10", "via GND 1000 2000 50 28", "track GND 980 2005 1000 2020 4 teardrop",
            });

            var (code, output) = HostRun.Run("--document", board, "PCB:RemoveTearDropsOnSelected", "PCB:ReportNetlistStatus=FileName=" + report);

            Assert.True(code == 0, output);
            Assert.Equal(new[] { "GND\tSignal Layers Only\t1025mil\t1", "VCC\tSignal Layers Only\t1000mil\t1" },
                File.ReadAllLines(report).Skip(5));
        }
    }
}
