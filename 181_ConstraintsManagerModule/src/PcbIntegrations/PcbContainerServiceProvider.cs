/*
 * Registers the PCB-specific services, repositories and view models in an Autofac container.
 * Register takes the builder as an object and does nothing when it is not a ContainerBuilder.
 * Almost every registration is SingleInstance, so the container shares one instance of each.
 * Several services get their collaborators as properties set in activation handlers instead of
 * through constructors, resolved from the same container when the instance is first created.
 */
using Autofac;
using ConstraintsManager.Contracts.Filters;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.Serialization;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.Module.PcbIntegrations.Repository;
using ConstraintsManager.Module.PcbIntegrations.Repository.Parts;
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

namespace ConstraintsManager.Module.PcbIntegrations
{
    internal class PcbContainerServiceProvider : IContainerServiceProvider
    {
        public void Register(object containerBuilder)
        {
            // Any other builder type, including null, hits the early return and nothing is
            // registered.
            ContainerBuilder containerBuilderInternal = containerBuilder as ContainerBuilder;
            if (containerBuilderInternal == null)
                return;

            RegisterRepositoryDependencies(containerBuilderInternal);

            containerBuilderInternal.RegisterType<ApplicationPreferences>()
                .As<IApplicationPreferences>()
                .SingleInstance();

            containerBuilderInternal.RegisterType<PcbFeatureSupportInfoProvider>()
              .As<IFeatureSupportInfoProvider>()
              .SingleInstance();

            containerBuilderInternal.RegisterType<PcbViolationCheckerService>()
               .As<IViolationCheckerService>()
               .SingleInstance();

            // OnActivated runs after the instance is built, so Repository stays null until this
            // handler runs; the IRepository it resolves is created at that point if it does not
            // exist yet.
            containerBuilderInternal.RegisterType<PcbRuleExporterService>()
                .As<IRuleExporterService>()
                .SingleInstance().OnActivated(e =>
                {
                    e.Instance.Repository = e.Context.Resolve<IRepository>();
                })
                .SingleInstance();

            // The importer gets both its repository and its preferences this way; the preferences
            // resolve to the ApplicationPreferences singleton registered above.
            containerBuilderInternal.RegisterType<PcbRuleImporterService>()
                .As<IRuleImporterService>()
                .OnActivated(e =>
                {
                    e.Instance.Repository = e.Context.Resolve<IRepository>();
                    e.Instance.ApplicationPreferences = e.Context.Resolve<IApplicationPreferences>();
                })
                .SingleInstance();

            containerBuilderInternal.RegisterType<PcbDialogsProvider>()
                 .As<IDialogsProvider>()
                .SingleInstance();

            containerBuilderInternal.RegisterType<PcbDataSynchronizer>()
                .As<IDataSynchronizer>()
                .SingleInstance();

            containerBuilderInternal.RegisterType<ConstraintDocumentXmlSerializer>()
                .As<IDocumentSerializer>()
                .SingleInstance();

            containerBuilderInternal.RegisterType<PcbConstraintObjectsGenerator>()
                .As<IConstraintObjectsGenerator>()
                .SingleInstance();

            // OnActivating runs before activation completes, so all eleven properties are set
            // before any consumer receives the shared instance; each service resolved here must be
            // registered in the container, or resolution fails when this instance is first
            // requested.
            containerBuilderInternal.RegisterType<ViewModelBaseServices>()
                .As<IViewModelBaseServices>()
                .OnActivating( e =>
                {
                    e.Instance.Messenger = e.Context.Resolve<IMessenger>();
                    e.Instance.Repository = e.Context.Resolve<IRepository>();
                    e.Instance.RuleFactory = e.Context.Resolve<IRuleViewModelFactory>();
                    e.Instance.DialogsProvider = e.Context.Resolve<IDialogsProvider>();
                    e.Instance.AnalyticsService = e.Context.Resolve<IAnalyticsService>();
                    // Resolves to the PcbConstraintObjectsGenerator singleton registered above,
                    // which returns only empty results until its data source delegate is set
                    // through SetDataSourceProvider.
                    e.Instance.ConstraintObjectsGenerator = e.Context.Resolve<IConstraintObjectsGenerator>();
                    e.Instance.FeatureSupportInfoProvider = e.Context.Resolve<IFeatureSupportInfoProvider>();
                    e.Instance.VisualStateService = e.Context.Resolve<IVisualStateService>();
                    e.Instance.UndoManager = e.Context.Resolve<IUndoManager>();
                    e.Instance.FilterEngine = e.Context.Resolve<IFilterEngine>();
                    e.Instance.FilterExpressionBuilder = e.Context.Resolve<IFilterExpressionBuilder>();
                    
                })
                .SingleInstance();

            // Four view models share IChildViewModel and three share IElectricalChildViewModel;
            // resolving an IEnumerable of either interface yields all of them in registration
            // order, while resolving a single one gives the last registered.
            containerBuilderInternal.RegisterType<ClearancesViewModel>().As<IChildViewModel>().SingleInstance();
            containerBuilderInternal.RegisterType<PhysicalViewModel>().As<IChildViewModel>().SingleInstance();
            containerBuilderInternal.RegisterType<ElectricalViewModel>().As<IChildViewModel>().SingleInstance();
            containerBuilderInternal.RegisterType<ElectricalNetsViewModel>().As<IElectricalChildViewModel>().SingleInstance();
            containerBuilderInternal.RegisterType<ElectricalDiffPairsViewModel>().As<IElectricalChildViewModel>().SingleInstance();
            containerBuilderInternal.RegisterType<ElectricalPinPairsViewModel>().As<IElectricalChildViewModel>().SingleInstance();
            containerBuilderInternal.RegisterType<AllRulesViewModel>().As<IChildViewModel>().SingleInstance();
        }

        /// <summary>
        /// Registers the board-side repositories; only the data provider repository needs wiring
        /// after construction.
        /// </summary>
        private void RegisterRepositoryDependencies(ContainerBuilder containerBuilderInternal)
        {
            containerBuilderInternal.RegisterType<PcbScopesRepository>()
               .As<IScopesRepository>()
               .SingleInstance();

            containerBuilderInternal.RegisterType<PcbCrossProbeRepository>()
             .As<ICrossProbeRepository>()
             .SingleInstance();

            containerBuilderInternal.RegisterType<PcbCrossSelectRepository>()
             .As<ICrossSelectRepository>()
             .SingleInstance();

            // Seven collaborators are injected after construction, including the rule importer and
            // exporter services, so resolving this repository also creates those singletons if
            // they do not exist yet.
            containerBuilderInternal.RegisterType<PcbDataProviderRepository>()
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
               })
               .SingleInstance();
        }
    }
}
