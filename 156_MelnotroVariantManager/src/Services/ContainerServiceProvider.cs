/*
 * Registers the Variant Manager services and view models into an Autofac ContainerBuilder that
 * arrives typed as object. The messenger and UI service are built eagerly and registered as
 * instances, and the UI service is initialised with GlobalVars.Client at once. Services are
 * singletons within one container, while view models, the exporter and the importer get a new
 * instance on each resolve. The repository is registered under the key "repository" and wrapped by
 * a decorator, so resolving IVariantManagerRepository yields the decorated one.
 */
using Melnotro.VariantManager.Contracts.DataModel;
using Melnotro.VariantManager.Contracts.Integration;
using Melnotro.VariantManager.Contracts.Repositories;
using Melnotro.VariantManager.Contracts.Services;
using Melnotro.VariantManager.DataModel;
using Melnotro.VariantManager.IppIntegration;
using Melnotro.VariantManager.Repositories;
using Melnotro.VariantManager.Services;
using Melnotro.VariantManager.UI;
using Melnotro.VariantManager.UI.Infrastructure.ViewModels;
using Melnotro.VariantManager.UI.ViewModels;
using Melnotro.VariantManager.UI.ViewModels.Groups;
using Melnotro.VariantManager.UI.ViewModels.Variants;
using Autofac;
using DXP;
using Infrastructure.Messaging.Implementation;
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.VariantManager.Services
{
    internal sealed class ContainerServiceProvider : IContainerServiceProvider
    {
        public void Register(object containerBuilder)
        {
            // If the argument is not a ContainerBuilder, every registration is skipped through ?.,
            // but the messenger and UI service are still created and the UI service is still
            // initialised.
            var builder = containerBuilder as ContainerBuilder;
            var messenger = new Messenger();
            builder?.RegisterInstance(messenger).As<IMessenger>().SingleInstance();

            var uIService = new UIService();
            uIService.Initialize(GlobalVars.Client);
            builder?.RegisterInstance(uIService).As<IUIService>().SingleInstance();

            builder?.RegisterType<NavigationService>().As<INavigationService>().SingleInstance();

            builder?.RegisterType<IPPIntegrationService>().As<IIntegrationService>().SingleInstance();

            builder?.RegisterType<AnalyticsMonitor>().As<IAnalyticsMonitor>().SingleInstance();

            builder?.RegisterType<SettingsService>().As<ISettingsService>().SingleInstance();
            builder?.RegisterType<CommandProxyManager>().As<ICommandProxyManager>().SingleInstance();

            builder?.RegisterType<VariantManagerRepository>().Named<IVariantManagerRepository>("repository").SingleInstance();
            // The decorator is handed the messenger object created above directly, so it shares
            // the same instance that the container serves as IMessenger.
            builder?.RegisterDecorator<IVariantManagerRepository>(
                (c, inner) => new VariantManagerRepositoryModificationDecorator(inner, messenger),
                "repository");

            builder?.RegisterType<VariantManagerDocument>().As<IVariantManagerDocument>().SingleInstance();

            // Two registrations share IContentViewModel: resolving an enumerable gives both, while
            // a single resolve gives the last one registered, GroupsViewModel.
            builder?.RegisterType<VariantsViewModel>().As<IContentViewModel>();
            builder?.RegisterType<GroupsViewModel>().As<IContentViewModel>();
            builder?.RegisterType<MainViewModel>().As<IMainViewModel>();
            builder?.RegisterType<VariantsExporter>().As<IVariantsExporter>();
            builder?.RegisterType<VariantsImporter>().As<IVariantsImporter>();
        }
    }
}
