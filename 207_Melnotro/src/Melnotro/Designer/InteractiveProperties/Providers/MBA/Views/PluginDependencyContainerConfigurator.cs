/*
 * Registers this plugin's services with Autofac; the MEF Export lets the host find this
 * configurator. The resource and property providers become single shared instances, every
 * IViewModel type here is registered, and host services are exposed.
 */
using Melnotro.Designer.InteractiveProperties.Contracts;
using Autofac;
using InteractiveProperties.Providers.MBA.Views;

namespace Melnotro.Designer.InteractiveProperties.Providers.MBA.Views
{
    [System.ComponentModel.Composition.Export(typeof(IPluginDependencyContainerConfigurator))]
    public class PluginDependencyContainerConfigurator : PluginDependencyContainerConfiguratorBase
    {
        public override void Configure(IDependencyContainer hostContainer, ContainerBuilder builder)
        {
            builder
                .RegisterType<MbaPropertyResourceProvider>()
                .As<IPropertyResourceProvider>()
                .SingleInstance();

            builder
                .RegisterType<MbaPropertyProvider>()
                .As<IPropertyProvider>()
                .SingleInstance();

            // Every type in this assembly assignable to IViewModel, with Autofac's default of a
            // new instance per resolve.
            builder.RegisterAssemblyTypes(ThisAssembly).Where(x => x.IsAssignableTo<IViewModel>()).As<IViewModel>();

            // MbaPropertyProvider's constructor needs IViewRepresentationService, taken from the
            // host container here.
            RegisterHostInstance<IViewRepresentationService>(hostContainer, builder);
            RegisterHostTypes<IViewModel>(hostContainer, builder);
        }
    }
}
