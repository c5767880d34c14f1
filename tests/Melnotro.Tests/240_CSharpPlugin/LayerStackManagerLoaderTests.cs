using System;
using System.IO;
using Melnotro.Tests.HostTests;
using Xunit;

namespace Melnotro.Tests.LayerStackManagerLoader
{
    /// <summary>
    /// Part 240 started by the host stand-in: it loads the layer-stack module the internal option
    /// PCB.RigidFlex.SubstackPlanning chooses; a module that is not there is reported, not a crash.
    /// </summary>
    public class LayerStackManagerLoaderTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "lsm-" + Guid.NewGuid().ToString("N"));

        public void Dispose() => Directory.Delete(dir, true);

        [Theory]
        [InlineData(null, "LayerStackManager")]
        [InlineData("false", "LayerStackManager")]
        [InlineData("true", "LayerStackManager2")]
        public void MissingModuleOfTheChosenBranchIsReported(string option, string expectedFolder)
        {
            string plugin = HostRun.CopyPlugin("LayerStackManager.dll", dir);
            var args = option == null
                ? new[] { plugin }
                : new[] { "--option", "PCB.RigidFlex.SubstackPlanning=" + option, plugin };

            var (code, output) = HostRun.Run(args);

            Assert.Equal(1, code);
            Assert.Contains("could not be loaded: FileNotFoundException", output);
            Assert.Contains(Path.Combine(dir, expectedFolder, "Melnotro.LayerStackManager.Module.dll"), output);
        }
    }
}
