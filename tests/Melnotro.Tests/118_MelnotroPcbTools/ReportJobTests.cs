using System;
using System.IO;
using System.Linq;
using Melnotro.Tests.HostTests;
using Xunit;

namespace Melnotro.Tests.PcbTools
{
    /// <summary>
    /// The PCB editor of the host stand-in running the tools' net status report on its board: a row
    /// per net by name with the routed length of its tracks (made by 112/110) and its vias.
    /// </summary>
    public class ReportJobTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "pcbtools-" + Guid.NewGuid().ToString("N"));

        public void Dispose() => Directory.Delete(dir, true);

        [Fact]
        public void TheNetStatusReportHasARowPerNetByNameWithItsRoutedLengthAndVias()
        {
            Directory.CreateDirectory(dir);
            string board = Path.Combine(dir, "Board.PcbDoc"), report = Path.Combine(dir, "Nets.txt");
            File.WriteAllLines(board, new[]
            {
                "net VCC", "net GND",
                "track VCC 0 0 1000 0 10", "track VCC 1000 0 1000 1500 10", "via VCC 1000 1500 50 28",
                "track GND 0 500 300 900 12",
            });

            var (code, output) = HostRun.Run("--document", board, "PCB:ReportNetlistStatus=FileName=" + report);

            Assert.True(code == 0, output);
            var lines = File.ReadAllLines(report);
            Assert.Equal("Net Status Report", lines[0]);
            Assert.Equal(new[] { "Net\tLayer\tRouted Length\tVias", "GND\tSignal Layers Only\t500mil\t0", "VCC\tSignal Layers Only\t2500mil\t1" },
                lines.Skip(lines.Length - 3));
        }
    }
}
