/*
 * Exported through MEF as a plugin configurator. It registers the CM factory as a single shared
 * ICmDataObjectFactory and every IDataObject type in this assembly as IDataObject. It then calls
 * the base helpers with the host container for IDataObjectHelper and IDataObject, which the
 * factory's constructor depends on.
 */
using System.Linq;
using Melnotro.Designer.InteractiveProperties.Contracts;
using Autofac;
using Autofac.Core;

namespace InteractiveProperties.Providers.CM.DataModel
{
    using System.ComponentModel.Composition;

    using Melnotro.Designer.InteractiveProperties.Contracts;
    using InteractiveProperties.Providers.CM.DataModel.Contracts;

    using Autofac;

    [Export(typeof(IPluginDependencyContainerConfigurator))]
    public class PluginDependencyContainerConfigurator : PluginDependencyContainerConfiguratorBase
    {
        public override void Configure(IDependencyContainer hostContainer, ContainerBuilder builder)
        {
            builder
            .RegisterType<CMDataObjectFactory>()
            .As<ICmDataObjectFactory>()
            .SingleInstance();

            builder.RegisterAssemblyTypes(ThisAssembly)
            .Where(x => x.IsAssignableTo<IDataObject>()).As<IDataObject>();

            this.RegisterHostInstance<IDataObjectHelper>(hostContainer, builder);

            this.RegisterHostTypes<IDataObject>(hostContainer, builder);
        }
    }
}
