/*
 * Registers the client's services with a container builder through RegisterSingeltone, mapping
 * each concrete type to the interface it is resolved through. Most lines pair one implementation
 * with one interface. ComponentSearchOptionsManager is registered twice, once for each of two
 * option interfaces. ComponentService is registered under its own class type.
 */
using Melnotro.Edp.ComponentSearch.ClientWrapper.Utils;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSourceProviders;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.Interfaces.Analytics;

namespace Melnotro.Edp.ComponentSearch.ClientWrapper
{
    public sealed class ClientTypeRegestration
    {
        public void Register(IContainerBuilder builder)
        {
            builder.RegisterSingeltone<Search.Common.X2.Logger, ILogger>();
            builder.RegisterSingeltone<Utils.InternalOptions, IInternalOptions>();
            builder.RegisterSingeltone<Utils.ComponentSearchOptionsManager, IComponentSearchOptionsManager>();
            // The same class also serves the component-search options interface from the
            // RT_ComponentSearch namespace, so consumers of either interface read options from
            // ComponentSearchOptionsManager.
            builder.RegisterSingeltone<Utils.ComponentSearchOptionsManager, RT_ComponentSearch.IComponentSearchOptions>();
            builder.RegisterSingeltone<Search.Common.X2.AfsConnectionsProvider, IAfsConnectionsProvider>();
            // Local search sources come from ClientSearchSourceProvider, whose cached list is
            // rebuilt only after ClearMemoryCache.
            builder.RegisterSingeltone<ClientSearchSourceProvider, IClientSearchSourceProvider>();
            builder.RegisterSingeltone<VirtualSearchSourceProvider, IVirtualSearchSourceProvider>();
            builder.RegisterSingeltone<SimulationDirectorySearchSourceProvider, ISimulationDirectorySearchSourceProvider>();
            builder.RegisterSingeltone<Search.Common.X2.LocalLibraryComponentPlacer, IComponentPlacer<LocalLibraryPlacementInfo>>();
            builder.RegisterSingeltone<Search.Common.X2.ServerComponentPlacer, IComponentPlacer<ServerPlacementInfo>>();
            builder.RegisterSingeltone<Search.Common.X2.ServerModelPlacer, IComponentPlacer<ServerModelPlacementInfo>>();
            // No interface is given, so consumers resolve ComponentService by its class.
            builder.RegisterSingeltone<Classes.ComponentService.ComponentService>();
            builder.RegisterSingeltone<Utils.SdkCommandSender, ICommandSender>();
            builder.RegisterSingeltone<Search.Common.X2.LocalComponentPlaceBehavior, IPlaceBehavior<LocalLibraryPlacementInfo>>();
            builder.RegisterSingeltone<Search.Common.X2.Analytics.AnalyticsMonitor, IAnalyticsMonitor>();
            builder.RegisterSingeltone<Search.Common.X2.SpecialFolderProvider, ISpecialFolderProvider>();
        }
    }
}
