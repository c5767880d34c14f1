/*
 * Registers the constraint data-object factory and the assembly's data-object types with the
 * Autofac builder, and exports the configurator through MEF as an
 * IPluginDependencyContainerConfigurator.
 */
using System.ComponentModel.Composition;
using Melnotro.Designer.InteractiveProperties.Contracts;
using Melnotro.Designer.InteractiveProperties.Providers.CSTR.DataModel;
using Melnotro.Designer.InteractiveProperties.Providers.CSTR.DataModel.Contracts;
using Autofac;


namespace InteractiveProperties.Providers.VM.DataModel;

[Export(typeof(IPluginDependencyContainerConfigurator))]
public class PluginDependencyContainerConfigurator : PluginDependencyContainerConfiguratorBase
{
    public override void Configure(IDependencyContainer hostContainer, ContainerBuilder builder)
    {
        // SingleInstance keeps one factory, so the type maps its constructor builds are made once
        // and shared.
        builder.RegisterType<CSTRDataObjectFactory>().As<ICstrDataObjectFactory>().SingleInstance();
        // Registers each type of ThisAssembly that is assignable to IDataObject under that
        // interface.
        builder.RegisterAssemblyTypes(ThisAssembly).Where(x => x.IsAssignableTo<IDataObject>()).As<IDataObject>();
        RegisterHostInstance<IDataObjectHelper>(hostContainer, builder);
        RegisterHostTypes<IDataObject>(hostContainer, builder);
    }
}
