/*
 * Registers the server-side component search services in a dependency container, each concrete
 * class bound to the interface that consumers resolve. Providers and factories are added with
 * Register. The converter, the component service and the generic-component placer, internal
 * service and cache are added with RegisterSingeltone.
 */
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.CategorySettings;
using Melnotro.Edp.ComponentSearch.Interfaces.Generics;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSourceProviders;
using Melnotro.Edp.ComponentSearch.ServerWrapper.CategorySettings;
using Melnotro.Edp.ComponentSearch.ServerWrapper.Generics;
using Melnotro.Edp.ComponentSearch.ServerWrapper.Services;
using Melnotro.Edp.Search.Common.AFS;
using Melnotro.Edp.Search.Common.Interfaces;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper
{
	public sealed class ServerTypeRegestration
	{
		public void Register(IContainerBuilder builder)
		{
			// The search source providers and the client factory are bound through Register rather
			// than RegisterSingeltone.
			builder.Register<ServerSearchSourceProvider, IServerSearchSourceProvider>();
			builder.Register<GlobalLibrariesSearchSourceProvider, IGlobalLibrariesSearchSourceProvider>();
			builder.Register<ComponentSettingsServerInteractionFactory, IComponentSettingsServerInteractionFactory>();
			builder.Register<VaultCachingClientFactory, IVaultCachingClientFactory>();
			// UlbConverter holds no state, so one shared instance can serve every caller.
			builder.RegisterSingeltone<UlbConverter, IUlbConverter>();

			builder.RegisterSingeltone<AfsComponentService, IAfsComponentService>();
			builder.RegisterSingeltone<GenericComponentPlacer, IGenericComponentPlacer>();
			builder.RegisterSingeltone<GenericComponentsInternalService, IGenericComponentsInternalService>();
			builder.RegisterSingeltone<GenericComponentsCache, IGenericComponentsCache>();
		}
	}
}
