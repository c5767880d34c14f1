using System;
using System.IO;
using Melnotro.Tests.HostTests;
using Xunit;

namespace Melnotro.Tests.BOMPlugin
{
    /// <summary>
    /// Part 019, the BOM plug-in, started by the host stand-in: it registers the server module
    /// BomManagerFactory, which the host then asks for BOM managers (it has no commands).
    /// </summary>
    public class BomManagerFactoryTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "bom-" + Guid.NewGuid().ToString("N"));

        public void Dispose() => Directory.Delete(dir, true);

        [Fact]
        public void TheHostStartsTheModule()
        {
            string plugin = HostRun.CopyPlugin("BomManagerFactory.dll", dir);

            var (code, output) = HostRun.Run(plugin);

            Assert.True(code == 0, output);
            Assert.Contains("as module BomManagerFactory", output);
        }
    }
}
