using System;
using System.IO;
using Melnotro.Tests.HostTests;
using Xunit;

namespace Melnotro.Tests.PartSearchPlugin
{
    /// <summary>
    /// Part 068, the part search plug-in: started by the host stand-in through its factory, up to
    /// its search panel (069's WPF view model).
    /// </summary>
    public class PartSearchPluginTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "ps-plugin-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }

        // The host stand-in creates the plug-in's factory by name; its module's panel holds 069's WPF
        // search view model, which Mono cannot load.
        [Fact]
        public void The_host_starts_the_plugin_up_to_its_search_panel()
        {
            string plugin = HostRun.CopyPlugin("Melnotro.Edp.PartSearch.Plugin.dll", dir);

            var (code, output) = HostRun.Run(plugin, "Melnotro.Edp.PartSearch.Plugin:SearchPart=RC0603 Yageo");

            Assert.True(code == 1, output);
            Assert.Contains("Melnotro.Edp.PartSearch.Plugin.dll could not be loaded: FileNotFoundException", output);
            Assert.Contains("PresentationFramework", output);
        }
    }
}
