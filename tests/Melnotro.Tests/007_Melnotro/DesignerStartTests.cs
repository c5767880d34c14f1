extern alias melmedexcollaboration;

using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Reflection;
using Melnotro.Designer.Mechatronic.Composition;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Composition;
using Melnotro.Designer.Mechatronic.Platform;
using Xunit;

namespace Melnotro.Tests.Designer.Mechatronic
{
    /// <summary>
    /// The designer as the collaboration plug-in starts it: 195's factory makes 008's module, whose
    /// composition takes the designer's assemblies (007, 223), the platform's (009), the plug-in's
    /// and the panel's. On the host stand-in it stops at the first WPF type of the designer's
    /// assembly (the host start is CollaborationPluginTests'); here the same catalogs are made of the
    /// parts Mono loads, and what the designer builds on them is checked.
    /// </summary>
    public class DesignerStartTests
    {
        private static Type[] Parts(Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                // Mono has no PresentationFramework: the designer's template selector and the
                // panel's date converter do not load.
                types = e.Types.Where(t => t != null).ToArray();
            }
            return types.Where(t => t.IsDefined(typeof(ExportAttribute), false)).ToArray();
        }

        private static IComponentCompositionService Compose()
        {
            var catalog = new AggregateCatalog(new[]
            {
                typeof(ComponentCompositionService).Assembly,
                typeof(Melnotro.Designer.Mechatronic.Utils.WebUtils).Assembly,
                typeof(IPlatformHostingService).Assembly,
                typeof(melmedexcollaboration::CSharpPlugin.PluginFactory).Assembly,
                typeof(Melnotro.Melmedex.Collaboration.Panel.MelmedexCollaborationModule).Assembly,
            }.Select(a => new TypeCatalog(Parts(a))));
            var container = new CompositionContainer(catalog, true);
            AttributedModelServices.ComposeExportedValue(container, container);
            return container.GetExportedValue<IComponentCompositionService>();
        }

        [Fact]
        public void TheDesignerRunsOnThePluginsHostingServiceAndTheServerSettings()
        {
            var composition = Compose();

            // One hosting object under the plug-in's three contracts, the one the designer's
            // services find for the PCB editor.
            var hosting = composition.Resolve<IPlatformHostingService>();
            Assert.Same(hosting, composition.Resolve<IFlavor>());
            Assert.Same(hosting, composition.Resolve<IApplicationSpecificServiceFactory>()
                .GetService<IHostingEnvironmentService>(HostingApplicationType.ELECTRICAL_MELNOTRO, false));
            Assert.Null(composition.Resolve<IApplicationSpecificServiceFactory>()
                .GetService<IHostingEnvironmentService>(HostingApplicationType.Mcad, true));

            // The design export and the change indication (which reads the server's settings)
            // are built over them.
            Assert.NotNull(composition.Resolve<IDesignExportService>());
            Assert.NotNull(composition.Resolve<IChangeIndicationService>());

            // The repository and the panel's licence check, which the host stand-in's portal
            // (no session) refuses.
            Assert.NotNull(composition.Resolve<IRepositoryService>());
            DXP.GlobalVars.Client = new global::Host.HostClient(System.IO.TextWriter.Null, null, new System.Collections.Generic.Dictionary<string, string>());
            try
            {
                Assert.False(composition.Resolve<ILicensingService>().CheckLicense());
            }
            finally
            {
                DXP.GlobalVars.Client = null;
            }
        }
        [Fact]
        public void ThePanelsComposeOnTheRealUserActionsAndStopAtWpfsDispatcher()
        {
            // The plug-in's start on the host stand-in's client: its factory makes the module (the
            // module's server) before its composition stops at the WPF types; the same catalogs then
            // compose here.
            var client = new global::Host.HostClient(System.IO.TextWriter.Null, null, new System.Collections.Generic.Dictionary<string, string>());
            DXP.GlobalVars.Client = client;
            Assert.Null(new melmedexcollaboration::CSharpPlugin.PluginFactory().InvokePluginFactory(client));
            var composition = Compose();
            try
            {
                // The designer's panel model, resolved as its UI factory does, composes on its user
                // actions (the design import, the change detection's product flags). Initialized for
                // the platform UI service's configuration, the user actions find the PCB host's board,
                // multi-board, connection and project services, then stop where they make WPF's
                // dispatcher context, which Mono does not implement.
                Melnotro.Designer.Mechatronic.UiFactory.ComponentCompositionServiceInstance = composition;
                var panel = composition.Resolve<Melnotro.Designer.Mechatronic.UI2.Models.Panel>();
                var stop = Assert.Throws<NotImplementedException>(() => panel.Initialize(
                    new CollaborationUiConfiguration { HostApplication = HostingApplicationType.Standalone, RepositoryDomain = RepositoryDomain.Ecad }));
                Assert.Contains("UserActionsService.InitAutoTestClient", stop.StackTrace);
                Assert.False(panel.IsConnected);

                // The collaboration panel's own user actions (008's, over the designer's), initialized
                // as its main view model does, for the PCB host (the main view model's composition
                // itself stops earlier, at the WPF types its connection service uses): the same stop;
                // with no board open on the host, its pull from Melmedex downloads nothing.
                var edb = composition.Resolve<Melnotro.Melmedex.Collaboration.Panel.UI.IUserActionsServiceEdb>();
                var edbStop = Assert.Throws<NotImplementedException>(() => edb.Initialize(
                    new CollaborationUiConfiguration { HostApplication = HostingApplicationType.PCB, RepositoryDomain = RepositoryDomain.Mcad }));
                Assert.Contains("UserActionsService.InitAutoTestClient", edbStop.StackTrace);
                Assert.Null(edb.DownloadFiles());
            }
            finally
            {
                DXP.GlobalVars.Client = null;
                Melnotro.Designer.Mechatronic.UiFactory.ComponentCompositionServiceInstance = null;
            }
        }
    }
}
