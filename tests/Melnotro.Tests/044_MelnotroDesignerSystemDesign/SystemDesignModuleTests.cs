using System;
using System.IO;
using Melnotro.Tests.HostTests;
using Xunit;

namespace Melnotro.Tests.SystemDesigner
{
    public class SystemDesignModuleTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "sd044-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }

        // The host stand-in starts the system designer as the host does (its plug-in factory makes the
        // module with the host's client) to ask it for a new document; the module's container (MEF over
        // the designer's own assembly) needs its WPF types, which Mono cannot load, so it stops there.
        [Fact]
        public void Plugin_starts_its_module_up_to_wpf()
        {
            string plugin = HostRun.CopyPlugin("Melnotro.Designer.SystemDesign.dll", dir);

            var (code, output) = HostRun.Run(plugin, "SystemDesigner:CreateNewDocument");

            Assert.True(code == 1, output);
            Assert.Contains("Melnotro.Designer.SystemDesign.dll could not be loaded: ReflectionTypeLoadException", output);
            Assert.Contains("PresentationFramework", output);
        }
    }
}
