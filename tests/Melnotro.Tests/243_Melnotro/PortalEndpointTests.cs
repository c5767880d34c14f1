using System.ComponentModel.Composition.Hosting;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Core.Windows;
using Microsoft.Win32;
using Xunit;

namespace Melnotro.Tests.Designer.Mechatronic.UI
{
    /// <summary>
    /// Part 243's portal endpoints, as MEF hands out its export (its assembly also holds WPF 3D types, which Mono lacks).
    /// </summary>
    public class PortalEndpointTests
    {
        private const string Key = @"Software\Melnotro\CoDesigner";

        // The portal is read from the registry each time: the stored variant (a number, or a number
        // typed in as text) picks the addresses; a number that names no variant is the global portal.
        [Fact]
        public void The_portal_follows_the_variant_stored_in_the_registry()
        {
            var portal = new CompositionContainer(new TypeCatalog(typeof(RegistryPortalEndpointProvider)))
                .GetExportedValue<IPortalEndpointProvider>();
            object saved;
            using (var root = Registry.CurrentUser.CreateSubKey(Key)) saved = root.GetValue("EndpointPortal365");
            try
            {
                ((RegistryPortalEndpointProvider)portal).SetVariant(PortalVariant.Local);
                Assert.False(portal.IsGlobalPortal);
                Assert.StartsWith("portal.local.", portal.GetBaseUri().Host);

                using (var root = Registry.CurrentUser.CreateSubKey(Key)) root.SetValue("EndpointPortal365", 99, RegistryValueKind.DWord);
                Assert.True(portal.IsGlobalPortal);
                Assert.StartsWith("portal.global.", portal.GetBaseUri().Host);

                using (var root = Registry.CurrentUser.CreateSubKey(Key)) root.SetValue("EndpointPortal365", "1");
                Assert.Equal(PortalVariant.Local, portal.GetVariant());
            }
            finally
            {
                using var root = Registry.CurrentUser.CreateSubKey(Key);
                if (saved == null) root.DeleteValue("EndpointPortal365", false);
                else root.SetValue("EndpointPortal365", saved);
            }
        }
    }
}
