/*
 * Registers with Autofac what the Constraints Manager needs when it runs on a schematic. Register
 * does nothing unless it receives an Autofac ContainerBuilder. It registers the repositories
 * first, then the services and the view models. Every registration is SingleInstance, so each
 * service resolves to one shared instance per container. Services that need others get them as
 * properties set in activation handlers, not as constructor arguments.
 */
using Autofac;
using ConstraintsManager.Contracts.Filters;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.Serialization;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.Module.PcbIntegrations;
using ConstraintsManager.Module.PcbIntegrations.Repository;
using ConstraintsManager.Module.SchIntegrations.Repository;
using ConstraintsManager.Module.Serialization;
using ConstraintsManager.Module.Services;
using ConstraintsManager.UI.Models;
using ConstraintsManager.UI.ViewModels.AllRules;
using ConstraintsManager.UI.ViewModels.Clearances;
using ConstraintsManager.UI.ViewModels.Electrical;
using ConstraintsManager.UI.ViewModels.Electrical.DiffPair;
using ConstraintsManager.UI.ViewModels.Electrical.Nets;
using ConstraintsManager.UI.ViewModels.Electrical.PinPair;
using ConstraintsManager.UI.ViewModels.Physical;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.Module.SchIntegrations
{
    /// <summary>
    /// Registers the schematic's services, repositories and view models, as PcbContainerServiceProvider
    /// does for a board. The parts that only read the source board and pass over anything else
    /// (cross-select of pin-pair primitives, violations, the synchronizer's scope merge, net
    /// and pin-pair generation) are the PCB ones: the schematic's board is the one chosen for its
    /// stack, if any.
    /// </summary>
    internal class SchContainerServiceProvider : IContainerServiceProvider
    {
        public void Register(object containerBuilder)
        {
            // Any other builder object is ignored silently, and the container is left without
            // these registrations.
            if (containerBuilder is not ContainerBuilder builder)
                return;

            RegisterRepositoryDependencies(builder);

            builder.RegisterType<ApplicationPreferences>()
                .As<IApplicationPreferences>()
                .SingleInstance();

            builder.RegisterType<SchFeatureSupportInfoProvider>()
                .As<IFeatureSupportInfoProvider>()
                .SingleInstance();

            builder.RegisterType<PcbViolationCheckerService>()
                .As<IViolationCheckerService>()
                .SingleInstance();

            builder.RegisterType<SchRuleExporterService>()
                .As<IRuleExporterService>()
                .OnActivated(e =>
                {
                    e.Instance.Repository = e.Context.Resolve<IRepository>();
                })
                .SingleInstance();

            builder.RegisterType<SchRuleImporterService>()
                .As<IRuleImporterService>()
                .OnActivated(e =>
                {
                    // Both properties are resolved from the same container, so an unregistered
                    // service makes the importer's first activation throw.
                    e.Instance.Repository = e.Context.Resolve<IRepository>();
                    e.Instance.ApplicationPreferences = e.Context.Resolve<IApplicationPreferences>();
                })
                .SingleInstance();

            builder.RegisterType<SchDialogsProvider>()
                .As<IDialogsProvider>()
                .SingleInstance();

            builder.RegisterType<PcbDataSynchronizer>()
                .As<IDataSynchronizer>()
                .SingleInstance();

            builder.RegisterType<ConstraintDocumentXmlSerializer>()
                .As<IDocumentSerializer>()
                .SingleInstance();

            builder.RegisterType<PcbConstraintObjectsGenerator>()
                .As<IConstraintObjectsGenerator>()
                .SingleInstance();

            builder.RegisterType<ViewModelBaseServices>()
                .As<IViewModelBaseServices>()
                .OnActivating(e =>
                {
                    e.Instance.Messenger = e.Context.Resolve<IMessenger>();
                    e.Instance.Repository = e.Context.Resolve<IRepository>();
                    e.Instance.RuleFactory = e.Context.Resolve<IRuleViewModelFactory>();
                    e.Instance.DialogsProvider = e.Context.Resolve<IDialogsProvider>();
                    e.Instance.AnalyticsService = e.Context.Resolve<IAnalyticsService>();
                    e.Instance.ConstraintObjectsGenerator = e.Context.Resolve<IConstraintObjectsGenerator>();
                    e.Instance.FeatureSupportInfoProvider = e.Context.Resolve<IFeatureSupportInfoProvider>();
                    e.Instance.VisualStateService = e.Context.Resolve<IVisualStateService>();
                    e.Instance.UndoManager = e.Context.Resolve<IUndoManager>();
                    e.Instance.FilterEngine = e.Context.Resolve<IFilterEngine>();
                    e.Instance.FilterExpressionBuilder = e.Context.Resolve<IFilterExpressionBuilder>();
                })
                .SingleInstance();

            // Several view models register as IChildViewModel. Resolving
            // IEnumerable<IChildViewModel> yields all of them in registration order, while
            // resolving a single IChildViewModel gives the last one, AllRulesViewModel. Reordering
            // these lines changes both results.
            builder.RegisterType<ClearancesViewModel>().As<IChildViewModel>().SingleInstance();
            builder.RegisterType<PhysicalViewModel>().As<IChildViewModel>().SingleInstance();
            builder.RegisterType<ElectricalViewModel>().As<IChildViewModel>().SingleInstance();
            // The three electrical view models form a separate IElectricalChildViewModel set,
            // which resolves by the same order rules as IChildViewModel.
            builder.RegisterType<ElectricalNetsViewModel>().As<IElectricalChildViewModel>().SingleInstance();
            builder.RegisterType<ElectricalDiffPairsViewModel>().As<IElectricalChildViewModel>().SingleInstance();
            builder.RegisterType<ElectricalPinPairsViewModel>().As<IElectricalChildViewModel>().SingleInstance();
            builder.RegisterType<AllRulesViewModel>().As<IChildViewModel>().SingleInstance();
        }

        private static void RegisterRepositoryDependencies(ContainerBuilder builder)
        {
            builder.RegisterType<SchScopesRepository>()
                .As<IScopesRepository>()
                .SingleInstance();

            // SchCrossProbeRepository takes IDataProviderRepository in its constructor, so
            // resolving it also builds the data provider singleton.
            builder.RegisterType<SchCrossProbeRepository>()
                .As<ICrossProbeRepository>()
                .SingleInstance();

            builder.RegisterType<PcbCrossSelectRepository>()
                .As<ICrossSelectRepository>()
                .SingleInstance();

            // The data provider gets eight collaborators after activation, among them the importer
            // and exporter, which resolve IRepository in their own handlers. Setting these as
            // properties rather than constructor arguments means none of these singletons needs
            // the others at construction time.
            builder.RegisterType<SchDataProviderRepository>()
                .As<IDataProviderRepository>()
                .OnActivated(e =>
                {
                    e.Instance.Messenger = e.Context.Resolve<IMessenger>();
                    e.Instance.RuleImporterService = e.Context.Resolve<IRuleImporterService>();
                    e.Instance.RuleExporterService = e.Context.Resolve<IRuleExporterService>();
                    e.Instance.DataSynchronizer = e.Context.Resolve<IDataSynchronizer>();
                    e.Instance.ViolationService = e.Context.Resolve<IViolationService>();
                    e.Instance.SettingsRepository = e.Context.Resolve<ISettingsRepository>();
                    e.Instance.BoardInformationRepository = e.Context.Resolve<IBoardInformationRepository>();
                    e.Instance.DialogsProvider = e.Context.Resolve<IDialogsProvider>();
                })
                .SingleInstance();
        }
    }
}
