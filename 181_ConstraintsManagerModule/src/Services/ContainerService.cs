/*
 * Sets up the Autofac dependency container for the constraints manager module.
 * ContainerBuilderService.Build hands one shared ContainerBuilder to each provider in turn and
 * builds the container once all have registered. ContainerServiceProvider is this module's
 * provider, mapping services, repositories, view models and integrations to their implementations.
 * Most registrations are single instances shared across the container. The main repository is
 * registered under a key and is exposed only through a decorator that wraps it.
 */
using Autofac;
using ConstraintsManager.Contracts.Filters;
using ConstraintsManager.Contracts.Integration.IPP;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.Module.Filters;
using ConstraintsManager.Module.IPPIntegrations;
using ConstraintsManager.Module.Repositories;
using ConstraintsManager.Module.Repositories.DocumentModification;
using ConstraintsManager.Module.Repositories.Parts;
using ConstraintsManager.Module.Undo;
using ConstraintsManager.UI.Services;
using ConstraintsManager.UI.ViewModels;
using Infrastructure.Messaging.Implementation;
using Infrastructure.Messaging.Interfaces;
using RT_AnalyticsMonitorInterface;

namespace ConstraintsManager.Module.Services;

public static class ContainerBuilderService
{
    public static IContainer Build(params IContainerServiceProvider[] providers)
    {
        ContainerBuilder containerBuilder = new();

        // Providers run in array order; when two register the same service, Autofac by default
        // resolves the later registration.
        foreach (IContainerServiceProvider provider in providers)
        {
            provider.Register(containerBuilder);
        }

        // Autofac allows Build only once per ContainerBuilder; since each call here creates a new
        // builder, each call yields an independent container with its own single instances.
        return containerBuilder.Build();
    }
}

internal class ContainerServiceProvider : IContainerServiceProvider
{
    public void Register(object containerBuilder)
    {
        // Any argument that is not an Autofac ContainerBuilder, including null, makes this method
        // a no-op.
        if (containerBuilder is not ContainerBuilder builder)
            return;

        // The analytics monitor is fetched from the client now, while registering, and is passed
        // to the single AnalyticsService as its IAnalyticsMonitor constructor argument.
        builder.RegisterType<AnalyticsService>()
            .As<IAnalyticsService>()
            .WithParameter(new TypedParameter(typeof(IAnalyticsMonitor), DXP.GlobalVars.Client.GetClientAPI().GetAnalyticsMonitor()))
            .SingleInstance();

        builder.RegisterType<VisualStateService>()
            .As<IVisualStateService>()
            .SingleInstance();

        builder.RegisterType<UndoManager>()
            .As<IUndoManager>()
            .SingleInstance();

        builder.RegisterType<FilterEngine>()
            .As<IFilterEngine>()
            .SingleInstance();

        builder.RegisterType<FilterExpressionBuilder>()
            .As<IFilterExpressionBuilder>()
            .SingleInstance();

        builder.RegisterType<ExpressionsRepository>()
            .As<IExpressionsRepository>()
            .SingleInstance();

        builder.RegisterType<BoardInformationRepository>()
            .As<IBoardInformationRepository>()
            .SingleInstance();

        builder.RegisterType<ClearanceDomainRepository>()
            .As<IClearanceDomainRepository>()
            .SingleInstance();

        builder.RegisterType<PhysicalDomainRepository>()
            .As<IPhysicalDomainRepository>()
            .SingleInstance();

        builder.RegisterType<ElectricalDomainRepository>()
            .As<IElectricalDomainRepository>()
            .SingleInstance();

        builder.RegisterType<AdvancedDomainRepository>()
            .As<IAdvancedDomainRepository>()
            .SingleInstance();

        builder.RegisterType<SettingsRepository>()
            .As<ISettingsRepository>()
            .SingleInstance();

        // These three registrations lack SingleInstance, so Autofac creates a fresh instance for
        // every consumer that resolves them.
        builder.RegisterType<RulesRepository>()
            .As<IRulesRepository>();

        builder.RegisterType<SchematicDirectiveRules>()
            .As<ISchematicDirectiveRulesRepository>();

        builder.RegisterType<ConstraintSetImportExportProvider>()
            .As<IConstraintSetImportExportProvider>();

        builder.RegisterType<GroupsRepository>()
            .As<IGroupsRepository>()
            .SingleInstance();

        builder.RegisterType<DiffPairsRepository>()
            .As<IDiffPairsRepository>()
            .SingleInstance();

        // Registered only under the key "repository", so plain IRepository requests get the
        // decorator registered below rather than this type.
        builder.RegisterType<ConstraintManagerRepository>()
            .Named<IRepository>("repository")
            .OnActivating(e =>
            {
                e.Instance.DataProvider = e.Context.Resolve<IDataProviderRepository>();
                e.Instance.CustomExpressions = e.Context.Resolve<IExpressionsRepository>();
                e.Instance.Scopes = e.Context.Resolve<IScopesRepository>();
                e.Instance.BoardInformation = e.Context.Resolve<IBoardInformationRepository>();
                e.Instance.CrossProbe = e.Context.Resolve<ICrossProbeRepository>();
                e.Instance.CrossSelect = e.Context.Resolve<ICrossSelectRepository>();
                e.Instance.ClearanceDomain = e.Context.Resolve<IClearanceDomainRepository>();
                e.Instance.PhysicalDomain = e.Context.Resolve<IPhysicalDomainRepository>();
                e.Instance.ElectricalDomain = e.Context.Resolve<IElectricalDomainRepository>();
                e.Instance.AdvancedDomain = e.Context.Resolve<IAdvancedDomainRepository>();
                e.Instance.Rules = e.Context.Resolve<IRulesRepository>();
                e.Instance.Settings = e.Context.Resolve<ISettingsRepository>();
                e.Instance.SchematicDirectiveRules = e.Context.Resolve<ISchematicDirectiveRulesRepository>();
                e.Instance.ConstraintSetImportExportProvider = e.Context.Resolve<IConstraintSetImportExportProvider>();
                // ResolveOptional leaves the property null when no feature support provider is
                // registered, whereas Resolve would throw.
                e.Instance.FeatureSupportInfoProvider = e.Context.ResolveOptional<IFeatureSupportInfoProvider>();
                e.Instance.Groups = e.Context.Resolve<IGroupsRepository>();
                e.Instance.DiffPairs = e.Context.Resolve<IDiffPairsRepository>();
            })
            .SingleInstance();

        // Wraps the keyed repository in a DocumentModificationDecorator, given the messenger and
        // the undo manager; this decorated instance is what IRepository consumers resolve.
        builder.RegisterDecorator<IRepository>((c, inner) =>
            new DocumentModificationDecorator(inner, c.Resolve<IMessenger>(), c.Resolve<IUndoManager>()),
            fromKey: "repository")
            .SingleInstance();

        builder.RegisterType<DocumentEditorViewModel>()
            .As<IMainViewModel>()
            .SingleInstance();

        builder.RegisterType<DataModels.ConstraintsDocument>()
            .As<Contracts.DataModels.IConstraintDocument>()
            .SingleInstance();

        builder.RegisterType<Messenger>()
            .As<IMessenger>()
            .SingleInstance();

        builder.RegisterType<CommandProxyManagerService>()
            .As<ICommandProxyManagerService>()
            .SingleInstance();

        builder.RegisterType<SettingsService>()
            .As<ISettingsService>()
            .SingleInstance();

        builder.RegisterType<ViolationService>()
            .As<IViolationService>()
            .SingleInstance();

        builder.RegisterType<IPPIntegrationService>()
            .As<IIntegrationService>()
            .SingleInstance();

        // The factory gets the same optional feature support provider as the repository, which is
        // null when none is registered.
        builder.RegisterType<UI.Factories.RuleViewModelFactory>()
            .As<IRuleViewModelFactory>()
            .OnActivating(e =>
            {
                e.Instance.FeatureSupportInfoProvider = e.Context.ResolveOptional<IFeatureSupportInfoProvider>();
            })
            .SingleInstance();

        builder.RegisterType<Module.PcbIntegrations.PcbRuleImporterService>()
           .As<IRuleImporterService>()
           .SingleInstance();

        builder.RegisterType<Module.PcbIntegrations.PcbRuleExporterService>()
           .As<IRuleExporterService>()
           .SingleInstance();

        builder.RegisterType<Helpers.AnalyticsHelper>()
            .As<Contracts.Helpers.IAnalyticsHelper>()
            .SingleInstance();
    }
}
