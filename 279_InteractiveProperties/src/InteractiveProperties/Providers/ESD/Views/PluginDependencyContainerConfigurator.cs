/*
 * Exported through MEF as a container configurator; its Configure call fills an Autofac
 * ContainerBuilder with this plugin's providers as single instances, every IViewModel type in this
 * assembly, and a set of services and view-model types taken from the host container.
 */
namespace InteractiveProperties.Providers.ESD.Views
{
    using System.ComponentModel.Composition;

    using global::InteractiveProperties.Providers.SCH.Contracts;

    using Autofac;

    using global::Melnotro.Designer.InteractiveProperties.Contracts;
    using global::Melnotro.Designer.InteractiveProperties.Providers.SCH.Views;

    using global::Melnotro.Edp.Interfaces.DataHelpers;
    using global::Melnotro.Edp.UI.Contracts.Services;

    using global::InteractiveProperties.Providers.ESD.DataModel.Contracts;
    using global::Melnotro.Designer.InteractiveProperties.Common;

    [Export(typeof(IPluginDependencyContainerConfigurator))]
    public class PluginDependencyContainerConfigurator : PluginDependencyContainerConfiguratorBase
    {
        public override void Configure(IDependencyContainer hostContainer, ContainerBuilder builder)
        {
            builder.RegisterType<ElectronicsSystemDesignPropertyResourceProvider>().As<IPropertyResourceProvider>().SingleInstance();
            builder.RegisterType<ElectronicsSystemDesignViewProvider>().As<IElectronicsSystemDesignViewProvider>().SingleInstance();
            builder.RegisterType<SchViewProvider>().As<ISchViewProvider>().SingleInstance();
            // No lifetime is given, so Autofac's default applies and each resolution of an
            // IViewModel creates a new view model, unlike the single-instance providers above.
            builder.RegisterAssemblyTypes(ThisAssembly).Where(x => x.IsAssignableTo<IViewModel>()).As<IViewModel>();

            // Each listed host service is registered by its interface so plugin types can take it
            // as a constructor dependency, as SchFunctionalConnectionLineViewModel does with
            // IAnalyticsService and ISettingsService.
            RegisterHostInstance<IAnalyticsService>(hostContainer, builder);
            RegisterHostInstance<IColorService>(hostContainer, builder);
            RegisterHostInstance<IEventAggregator>(hostContainer, builder);
            RegisterHostInstance<IHostingInteractionService>(hostContainer, builder);
            RegisterHostInstance<ILibraryHelperService>(hostContainer, builder);
            RegisterHostInstance<IPcbFootprintService>(hostContainer, builder);
            RegisterHostInstance<ISettingsService>(hostContainer, builder);
            RegisterHostInstance<IVaultHelperService>(hostContainer, builder);
            RegisterHostInstance<IViewRepresentationService>(hostContainer, builder);
            RegisterHostTypes<IViewModel>(hostContainer, builder);
        }
    }
}
