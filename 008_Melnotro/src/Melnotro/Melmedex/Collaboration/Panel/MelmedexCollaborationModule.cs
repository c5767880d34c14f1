using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Reflection;
using Melnotro.Designer.Mechatronic.Composition;
using Melnotro.Designer.Mechatronic.Contracts.Composition;
using Melnotro.Designer.Mechatronic.Platform;
using Melnotro.Dxp.Classes.Wpf;
using Melnotro.Melmedex.Collaboration.Common;
using Melnotro.Melmedex.Collaboration.Panel.ViewModels;
using Melnotro.Melmedex.Collaboration.Views;

namespace Melnotro.Melmedex.Collaboration.Panel
{
    /// <summary>
    /// The collaboration plug-in's server module (made by its plug-in factory, 195): it composes the
    /// designer's services (007, 223), the platform's (009), the plug-in's own exports and the panel
    /// assemblies it is given (beside its own), hands itself to the hosting service and passes the
    /// host's notifications to the panel's project and connection services (in no file; written
    /// from the plug-in factory's call and the services' ProcessNotification members). Its panel is the
    /// main view over the main view model that the composition makes.
    /// </summary>
    public class MelmedexCollaborationModule : DXP.ServerModule
    {
        public MelmedexCollaborationModule(IClient client, string moduleName, string caption, string logFileName,
            string productName, List<string> assemblyFileNames)
            : base(client, moduleName)
        {
            Caption = caption;
            LogFileName = logFileName;
            ProductName = productName;
            // The plug-in factory calls this constructor: its assembly holds the plug-in's exports
            // (the hosting service).
            ComponentCompositionService = Compose(Assembly.GetCallingAssembly(), assemblyFileNames);
            ComponentCompositionService.Resolve<IPlatformHostingService>().Initialize(this);
        }

        public string Caption { get; }

        public string LogFileName { get; }

        public string ProductName { get; }

        public IComponentCompositionService ComponentCompositionService { get; }

        private IComponentCompositionService Compose(Assembly pluginAssembly, IEnumerable<string> assemblyFileNames)
        {
            var catalog = new AggregateCatalog();
            catalog.Catalogs.Add(new AssemblyCatalog(typeof(ComponentCompositionService).Assembly));
            // The designer's server settings and push notification services, built in 223 (007's
            // copies are left out), which 007's services import.
            catalog.Catalogs.Add(new AssemblyCatalog(typeof(Melnotro.Designer.Mechatronic.Utils.WebUtils).Assembly));
            catalog.Catalogs.Add(new AssemblyCatalog(typeof(IPlatformHostingService).Assembly));
            if (pluginAssembly != GetType().Assembly)
            {
                catalog.Catalogs.Add(new AssemblyCatalog(pluginAssembly));
            }

            var folder = Path.GetDirectoryName(GetType().Assembly.Location);
            foreach (var fileName in assemblyFileNames)
            {
                catalog.Catalogs.Add(new AssemblyCatalog(Path.Combine(folder, fileName)));
            }

            var container = new CompositionContainer(catalog, true);
            AttributedModelServices.ComposeExportedValue(container, container);
            return container.GetExportedValue<IComponentCompositionService>();
        }

        protected override IServerDocument NewDocumentInstance(string kind, string fileName)
        {
            return null;
        }

        /// <summary>
        /// The panel the host asks for by name: the main view, made when the panel form first loads,
        /// over the main view model resolved from the module's composition.
        /// </summary>
        protected override IServerView CreateServerViewImpl(string argName)
        {
            return new WpfServerView(new WpfServerPanelForm(CreatePanelContent), argName, Caption);
        }

        private global::System.Windows.Controls.UserControl CreatePanelContent()
        {
            var viewModel = ComponentCompositionService.Resolve<MainViewModel>();
            viewModel.Initialize();
            return new MainView { DataContext = viewModel };
        }

        /// <summary>
        /// The project and connection services follow the host's notifications; a service that
        /// cannot be composed (its own imports unmet) is skipped.
        /// </summary>
        protected override void ReceiveNotificationImpl(INotification argNotification)
        {
            ComponentCompositionService.TryResolve<IProjectManagerService>()?.ProcessNotification(argNotification);
            ComponentCompositionService.TryResolve<IServerConnectionService>()?.ProcessNotification(argNotification);
        }
    }
}
