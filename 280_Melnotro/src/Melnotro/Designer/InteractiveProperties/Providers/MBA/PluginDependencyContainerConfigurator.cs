/*
 * Exported through MEF so the host can find it, and fills the plugin's Autofac builder with the
 * factory, this assembly's data objects and services taken from the host container.
 */
using Melnotro.Designer.InteractiveProperties.Contracts;
using Melnotro.Designer.InteractiveProperties.Providers.MBA.DataModel.Contracts;
using Autofac;
using System.ComponentModel.Composition;

namespace Melnotro.Designer.InteractiveProperties.Providers.MBA
{
    [Export(typeof(IPluginDependencyContainerConfigurator))]
    public class PluginDependencyContainerConfigurator : PluginDependencyContainerConfiguratorBase
    {
        public override void Configure(IDependencyContainer hostContainer, ContainerBuilder builder)
        {
            // One shared factory, because its constructor scans the container once to build its
            // lookup tables.
            builder.RegisterType<MbaDataObjectFactory>()
                .As<IMbaDataObjectFactory>()
                .SingleInstance();

            // These registrations are what the factory's ResolveAll walks to learn each type's
            // ObjectId.
            builder.RegisterAssemblyTypes(ThisAssembly)
                .Where(x => x.IsAssignableTo<IDataObject>())
                .As<IDataObject>();

            // Makes the host's helper resolvable, so the factory's constructor can receive it.
            RegisterHostInstance<IDataObjectHelper>(hostContainer, builder);
            RegisterHostInstance<IUiService>(hostContainer, builder);
            RegisterHostInstance<IViewRepresentationService>(hostContainer, builder);
            RegisterHostTypes<IDataObject>(hostContainer, builder);
        }
    }
}
