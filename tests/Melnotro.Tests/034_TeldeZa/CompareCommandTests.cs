using System;
using System.IO;
using Melnotro.Tests.HostTests;
using Xunit;

namespace Melnotro.Tests.TeldeZaServer
{
    /// <summary>
    /// The comparison plug-in's Compare on the host stand-in, on two boards the test writes: the host
    /// opens both by path as PCB documents whose boards its PCB editor reads; the comparer then asks for
    /// the layer stack manager's server, which the stand-in does not hold, so the comparison ends there.
    /// </summary>
    public class CompareCommandTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "cmp-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        (string Plugin, string Base, string New) Boards()
        {
            string plugin = HostRun.CopyPlugin("TeldeZa.dll", dir);
            string basePath = Path.Combine(dir, "Base.PcbDoc"), newPath = Path.Combine(dir, "New.PcbDoc");
            File.WriteAllLines(basePath, new[] { "net VCC", "track VCC 0 0 1000 0 10", "via VCC 1000 0 50 28" });
            File.WriteAllLines(newPath, new[] { "net VCC", "net GND", "track VCC 0 0 1000 0 12", "track GND 0 500 300 500 10" });
            return (plugin, basePath, newPath);
        }

        [Fact]
        public void ComparingTwoBoardsOpensBothAndStopsAtTheLayerStackManager()
        {
            var (plugin, basePath, newPath) = Boards();

            var (code, output) = HostRun.Run(plugin, $"TeldeZa.Server:Compare=BaseDocumentPath={basePath}|DocumentPath={newPath}|ComparisonKind=Physical");

            Assert.True(code == 3, output);
            Assert.Contains("Host: opened PCB document " + basePath, output);
            Assert.Contains("Host: opened PCB document " + newPath, output);
            Assert.Contains("Compare: failed: Exception: Failed to get LSM server", output);
            // The run's output folder is made beside the newer document before the comparison.
            Assert.Single(Directory.GetDirectories(dir));
        }

        [Fact]
        public void ADocumentComparedWithItselfIsRefusedBeforeAnythingOpens()
        {
            var (plugin, basePath, _) = Boards();

            var (code, output) = HostRun.Run(plugin, $"TeldeZa.Server:Compare=BaseDocumentPath={basePath}|DocumentPath={basePath.ToUpperInvariant()}");

            Assert.True(code == 3, output);
            Assert.Contains("You cannot compare the same documents", output);
            Assert.DoesNotContain("Host: opened", output);
            Assert.Empty(Directory.GetDirectories(dir));
        }
    }
}
