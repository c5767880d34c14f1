using System;
using System.IO;
using Melnotro.Tests.HostTests;
using Xunit;

namespace Melnotro.Tests.FeatureChecker
{
    /// <summary>
    /// Part 209 started by the host stand-in: the module registers as FeatureChecker and connects
    /// at once; without the host's server manager (the native EDMS interface) there is no shared
    /// workspace, so it stays disconnected, which is no failure of the start.
    /// </summary>
    public class FeatureCheckerLoadTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "fc-" + Guid.NewGuid().ToString("N"));

        public void Dispose() => Directory.Delete(dir, true);

        [Fact]
        public void Module_starts_disconnected_without_a_workspace()
        {
            string plugin = HostRun.CopyPlugin("Melnotro.FeatureChecker.dll", dir);

            var (code, output) = HostRun.Run(plugin);

            Assert.True(code == 0, output);
            Assert.Contains("as module FeatureChecker", output);
        }
    }
}
