/*
 * Registers with Autofac the per-document services of a board's constraints editor, all as single
 * instances. Every component resolved from one container therefore shares one document, one data
 * provider, one messenger, and so on. Register only records registrations on the builder; nothing
 * is built until the container resolves a service. Most services are registered by type, so
 * Autofac fills their constructors from the other registrations. The data provider and the
 * analytics monitor are built by lambdas instead.
 */
using Autofac;
using DXP;
using Infrastructure.Messaging.Implementation;
using Infrastructure.Messaging.Interfaces;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataProviders;
using Melnotro.ConstraintsManager.Abstractions.Integrations;
using Melnotro.ConstraintsManager.Abstractions.Integrations.PcbIntegration;
using Melnotro.ConstraintsManager.Comparison.Implementation;
using Melnotro.ConstraintsManager.Comparison.Interfaces;
using Melnotro.ConstraintsManager.Editing;
using Melnotro.ConstraintsManager.Implementation;
using Melnotro.ConstraintsManager.Implementation.Document;
using Melnotro.ConstraintsManager.Infrastructure;
using Melnotro.ConstraintsManager.Module.DxpIntegrations;
using Melnotro.ConstraintsManager.Module.IppIntegrations;
using Melnotro.ConstraintsManager.Module.PcbIntegrations;
using Melnotro.ConstraintsManager.ScopeHierarchy;
using Melnotro.ConstraintsManager.UI.Services;
using Melnotro.ConstraintsManager.UI.ViewModels;
using Melnotro.ConstraintsManager.UI.ViewModels.Advanced;
using Melnotro.ConstraintsManager.UI.ViewModels.Constraints;
using Melnotro.ConstraintsManager.UI.ViewModels.Design;
using Melnotro.ConstraintsManager.Validation.Implementation;
using Melnotro.ConstraintsManager.Validation.Interfaces;
using Melnotro.ConstraintsManager.Violation;

namespace Melnotro.ConstraintsManager.Module.DxpIntegration;

/// <summary>
/// Registers the services of one board's constraints document, each once per document container:
/// the constraints document and its board data provider, the editing, validation, violation,
/// comparison, navigation and command services, the PCB-side dialogs, checks and outputs, and the
/// main view model with its design, constraint-set and advanced views.
/// </summary>
public class ModuleContainerServiceProvider : IContainerServiceProvider
{
    /// <summary>
    /// Supplies the container and the board file name that the data provider needs.
    /// </summary>
    private readonly ConstraintsServerPcbDocument document;

    public ModuleContainerServiceProvider(ConstraintsServerPcbDocument document)
    {
        this.document = document;
    }

    public void Register(ContainerBuilder builder)
    {
        // The lambda reads document.Container and PcbFileName when the provider is first resolved,
        // not when Register runs. It passes no board, so PcbDataProvider looks the board up by
        // file name on first use.
        builder.Register(_ => new PcbDataProvider(document.Container, document.PcbFileName)).As<IDataProvider>().SingleInstance();
        builder.RegisterType<Messenger>().As<IMessenger>().SingleInstance();
        builder.RegisterType<ConstraintDocument>().As<IConstraintDocument>().SingleInstance();
        builder.RegisterType<CommandProxyManager>().As<ICommandProxyManager>().SingleInstance();
        builder.RegisterType<NavigationService>().As<INavigationService>().SingleInstance();
        builder.RegisterType<RuleModelService>().As<IRuleModelService>().SingleInstance();
        builder.RegisterType<RuleModelBridge>().As<IRuleModelBridge>().SingleInstance();
        builder.RegisterType<RuleDataDefaultValuesProvider>().As<IRuleDataDefaultValuesProvider>().SingleInstance();
        builder.RegisterType<ComparisonService>().As<IComparisonService>().SingleInstance();
        builder.RegisterType<EditingService>().As<IEditingService>().SingleInstance();
        builder.RegisterType<ValidationService>().As<IValidationService>().SingleInstance();
        builder.RegisterType<PcbExpressionSyntaxChecker>().As<IExpressionSyntaxChecker>().SingleInstance();
        builder.RegisterType<ValidationOutputer>().As<IValidationConclusionOutputer>().SingleInstance();
        builder.RegisterType<ViolationService>().As<IViolationService>().SingleInstance();
        builder.RegisterType<PcbDrcViolationChecker>().As<IDrcViolationChecker>().SingleInstance();
        builder.RegisterType<ScopeHierarchyService>().As<IScopeHierarchyService>().SingleInstance();
        builder.RegisterType<PcbDialogsProvider>().As<IDialogsProvider>().SingleInstance();
        builder.RegisterType<SettingsService>().As<ISettingsService>().SingleInstance();
        builder.RegisterType<IPPIntegrationService>().As<IIntegrationService>().SingleInstance();
        // The monitor is fetched from the global client when first resolved and then kept for the
        // container's life.
        builder.Register(_ => GlobalVars.Client.GetClientAPI().GetAnalyticsMonitor()).As<RT_AnalyticsMonitorInterface.IAnalyticsMonitor>().SingleInstance();
        builder.RegisterType<AnalyticsService>().As<IAnalyticsService>().SingleInstance();
        builder.RegisterType<HelpWidgetService>().As<IHelpWidgetService>().SingleInstance();
        builder.RegisterType<VisualStatesService>().As<IVisualStatesService>().SingleInstance();
        builder.RegisterType<DocumentDefaultsService>().As<IDocumentDefaultsService>().SingleInstance();
        // Three registrations share IDocumentViewChildViewModel. Resolving an IEnumerable of it
        // gives all three in this order, while resolving a single one gives the last registered,
        // the advanced view. Reordering these lines changes both results.
        builder.RegisterType<DesignDocumentViewModel>().As<IDocumentViewChildViewModel>().SingleInstance();
        builder.RegisterType<ConstraintSetDocumentViewModel>().As<IDocumentViewChildViewModel>().SingleInstance();
        builder.RegisterType<AdvancedDocumentViewModel>().As<IDocumentViewChildViewModel>().SingleInstance();
        builder.RegisterType<MainDocumentEditorViewModel>().As<IMainViewModel>().SingleInstance();
    }
}
