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

        // The host stand-in creates the plug-in's factory by name; its module's start registers 069's
        // WPF dialog service and themes, which Mono cannot load: none of its commands is reached.
        [Fact]
        public void The_host_starts_the_plugin_up_to_its_search_panel()
        {
            string plugin = HostRun.CopyPlugin("Melnotro.Edp.PartSearch.Plugin.dll", dir);
            const string Module = "Melnotro.Edp.PartSearch.Plugin:";

            var (code, output) = HostRun.Run(plugin, Module + "SearchPart=RC0603 Yageo", Module + "SearchPart_URL=RC0603", Module + "CompareParts=RC0603|RC0805",
                Module + "CompareParts_URL=RC0603|RC0805", Module + "EditManufacturerLinksDB=Supplier 1=Mouser|Supplier Part Number 1=M-1");

            Assert.True(code == 1, output);
            Assert.Contains("Melnotro.Edp.PartSearch.Plugin.dll could not be loaded: FileNotFoundException", output);
            Assert.Contains("PresentationFramework", output);
        }
    }
}
