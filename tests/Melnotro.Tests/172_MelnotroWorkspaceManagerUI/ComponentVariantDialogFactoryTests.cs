using System.IO;
using Melnotro.Tests.HostTests;
using Xunit;

namespace Melnotro.Tests.WorkspaceManagerUI
{
    /// <summary>The workspace creates the dialog library's factory by name (on the host stand-in) for the component variant dialog.</summary>
    public class ComponentVariantDialogFactoryTests
    {
        [Fact]
        public void The_factory_made_by_name_hands_out_the_component_variant_dialog()
        {
            var (code, output) = HostRun.Run("--create", "Melnotro.WorkspaceManager.UI.Factory", Path.Combine(HostRun.OutputFolder, "Melnotro.WorkspaceManager.UI.dll"), "CreateEditComponentVariantDialog");

            Assert.True(code == 0, output);
            Assert.Contains("Host: Melnotro.WorkspaceManager.UI.Factory.CreateEditComponentVariantDialog: Melnotro.WorkspaceManager.UI.Providers.EditComponentVariantDialogProvider", output);
        }
    }
}
