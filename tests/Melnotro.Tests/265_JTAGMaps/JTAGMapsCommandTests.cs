using System;
using System.IO;
using Melnotro.Tests.HostTests;
using Xunit;

namespace Melnotro.Tests.JTAGMaps
{
    /// <summary>
    /// Part 265 on the host stand-in: the module starts with its panel added and no licence stored;
    /// ConfigureLicense opens the preferences at its License page.
    /// </summary>
    public class JTAGMapsCommandTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "jtag-" + Guid.NewGuid().ToString("N"));

        public void Dispose() => Directory.Delete(dir, true);

        [Fact]
        public void ConfigureLicense_opens_the_License_page_of_the_started_module()
        {
            var (code, output) = HostRun.Run(HostRun.CopyPlugin("JTAGMaps.dll", dir), "JTAGMaps:ConfigureLicense");

            Assert.True(code == 0, output);
            Assert.Contains("Host: view JTAGMaps added", output);
            Assert.Contains("Host: preferences [Server=JTAGMaps|PageName=License] shown", output);
            Assert.Contains("Host: JTAGMaps:ConfigureLicense: done", output);
        }
    }
}
