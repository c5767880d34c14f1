/*
 * Registers this plugin's services in an Autofac container builder; the MEF export lets the host
 * find it as an IPluginDependencyContainerConfigurator and call Configure.
 */
using Melnotro.Designer.InteractiveProperties.Contracts;
using Melnotro.Designer.InteractiveProperties.Providers.CSTR.Views;
using Autofac;
using System.ComponentModel.Composition;

#nullable enable

namespace InteractiveProperties.Providers.VM.Views
{
    [Export(typeof(IPluginDependencyContainerConfigurator))]
    public class PluginDependencyContainerConfigurator : PluginDependencyContainerConfiguratorBase
    {
        public override void Configure(IDependencyContainer hostContainer, ContainerBuilder builder)
        {
            // SingleInstance makes the container hand out one shared provider instance for every
            // resolution.
            builder.RegisterType<CstrPropertyProvider>().As<IPropertyProvider>().SingleInstance();
            builder.RegisterType<CstrPropertyResourceProvider>().As<IPropertyResourceProvider>().SingleInstance();
            // Every type in this assembly assignable to IViewModel is registered as IViewModel,
            // with Autofac's default of a new instance per resolution.
            builder.RegisterAssemblyTypes(ThisAssembly).Where(x => x.IsAssignableTo<IViewModel>()).As<IViewModel>();
            RegisterHostInstance<IViewRepresentationService>(hostContainer, builder);
            RegisterHostTypes<IViewModel>(hostContainer, builder);
        }
    }
}
