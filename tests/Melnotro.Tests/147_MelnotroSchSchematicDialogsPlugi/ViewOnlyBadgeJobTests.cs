using System;
using System.IO;
using Melnotro.Tests.HostTests;
using Xunit;

namespace Melnotro.Tests.SchSchematicDialogsPlugin
{
    /// <summary>
    /// The plug-in's job on the host stand-in: the schematic server's module, as the dialogs factory,
    /// creates 147's factory by name and asks it for the view-only badge over the plain schematic
    /// document the stand-in holds; the badge's form hosts a WPF control, where Mono stops.
    /// </summary>
    public class ViewOnlyBadgeJobTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "viewonly-" + Guid.NewGuid().ToString("N"));

        public void Dispose() => Directory.Delete(dir, true);

        [Fact]
        public void The_schematic_server_asks_the_factory_made_by_name_for_the_view_only_badge_over_its_document()
        {
            Directory.CreateDirectory(dir);
            string sheet = Path.Combine(dir, "Sheet1.SchDoc");
            File.WriteAllText(sheet, "eLabel Handle=L1 Location=1000000,2000000 Text=Hello\n");

            var (code, output) = HostRun.Run("--document", sheet, "--view-only");

            Assert.Contains("Host: schematic dialogs Melnotro.Sch.SchematicDialogs.Plugin.SchematicDialogsFactory created from "
                + Path.Combine(HostRun.OutputFolder, "Melnotro.Sch.SchematicDialogs.Plugin.dll"), output);
            // The badge's form holds its WPF control in an ElementHost, which Mono lacks.
            Assert.Contains($"Host: view-only badge over {sheet} not shown: TypeLoadException: Could not load type of field "
                + "'Melnotro.Sch.SchematicDialogs.UI.Views.ViewOnlyIndicator.ViewOnlyIndicatorForm:viewOnlyIndicatorHost'", output);
            Assert.Contains("'WindowsFormsIntegration", output);
            Assert.Equal(3, code);
        }
    }
}
