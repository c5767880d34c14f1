/*
 * Builds the Autofac container for the requirements server module. It registers the server module,
 * the DXP managers proxy and the internal requirements service as singletons, then lets the
 * data-provider and UI layers add their own registrations. Resolving DXP.ServerModule therefore
 * yields one shared RequirementsServerModule, whose constructor dependencies come from this same
 * container.
 */
using Melnotro.Requirements.Contracts.Interfaces;
using Melnotro.Requirements.DataProvider;
using Melnotro.Requirements.ServerModule.Services;
using Melnotro.Requirements.UI;
using Autofac;
using Autofac.Builder;
using Autofac.Core;
using Module = Autofac.Module;
using Path = System.IO.Path;

namespace Melnotro.Requirements.ServerModule;

public static class Bootstrapper
{
	public static IContainer Build()
	{
		ContainerBuilder containerBuilder = new ContainerBuilder();
		containerBuilder.RegisterType<RequirementsServerModule>().As<DXP.ServerModule>().SingleInstance();
		containerBuilder.RegisterType<DxpServerManagersProxy>().As<IDxpServerManagersProxy>().SingleInstance();
		containerBuilder.RegisterType<Melnotro.Requirements.ServerModule.Services.RequirementsServiceInternal>().As<IRequirementsServiceInternal>().SingleInstance();
		// Both layer registrations must be added before Build, since an Autofac builder can be
		// built only once.
		Melnotro.Requirements.DataProvider.BootstrapperBuilder.Register(containerBuilder);
		Melnotro.Requirements.UI.BootstrapperBuilder.Register(containerBuilder);
		return containerBuilder.Build();
	}
}
