using System;
using System.IO;
using Melnotro.Tests.HostTests;
using Xunit;

namespace Melnotro.Tests.PcbCollaborateMerge
{
    /// <summary>
    /// The compare-and-merge plug-in on the host stand-in: the host joins it by its PluginFactory and
    /// runs its command, which shows the panel only where the user's licence holds the concurrent
    /// design feature; the stand-in's licence refuses it, so no panel is made.
    /// </summary>
    public class ShowPanelTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "ccm-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        [Fact]
        public void ShowPanelCommandIsRefusedWithoutTheLicensedFeature()
        {
            string plugin = HostRun.CopyPlugin("Melnotro.PCB.CollaborateMerge.Module.dll", dir);

            var (code, output) = HostRun.Run(plugin, "CollaborateCompareMerge:ShowCollaborateCompareMergePanel");

            Assert.True(code == 0, output);
            Assert.Contains("as module CollaborateCompareMerge", output);
            Assert.Contains("licence feature Melnotro_Vault_Concurrent_Design refused", output);
            Assert.Contains("ShowCollaborateCompareMergePanel: done", output);
        }
    }
}
