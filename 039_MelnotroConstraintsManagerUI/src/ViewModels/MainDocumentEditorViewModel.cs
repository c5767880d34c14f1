/*
 * Runs the main editor for a constraint document. It holds a set of child views and picks one of
 * them as the selected view, based on a view type or a design constraints group. It routes shell
 * commands, messenger messages and service events to the document or to that selected view. The
 * constructor calls Initialize, which sets up the child views, applies unit preferences, chooses
 * the opening tab, subscribes to events, registers named commands and takes an initial violation
 * count. UnloadData removes those subscriptions and unloads the children. Services are resolved
 * lazily from the Autofac lifetime scope. The tab state is held in IsCustomTier,
 * CurrentConstraintsGroup, CurrentViewType and SelectedView, whose setters drive one another.
 */
namespace Melnotro.ConstraintsManager.UI.ViewModels
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Threading;
    using Melnotro.ConstraintsManager.Abstractions;
    using Melnotro.ConstraintsManager.Abstractions.DataModel;
    using Melnotro.ConstraintsManager.Abstractions.Integrations;
    using Melnotro.ConstraintsManager.Implementation.CrossProbe;
    using Melnotro.ConstraintsManager.Implementation.Scopes;
    using Melnotro.ConstraintsManager.Infrastructure;
    using Melnotro.ConstraintsManager.Infrastructure.ViewModels;
    using Melnotro.ConstraintsManager.UI.Messages;
    using Melnotro.ConstraintsManager.UI.Models;
    using Melnotro.ConstraintsManager.UI.Models.Rules;
    using Melnotro.ConstraintsManager.UI.Properties;
    using Melnotro.ConstraintsManager.UI.Services;
    using Melnotro.ConstraintsManager.UI.ViewModels.Advanced;
    using Melnotro.ConstraintsManager.UI.ViewModels.Design;
    using Melnotro.ConstraintsManager.Validation.Interfaces;
    using Melnotro.ConstraintsManager.Violation;
    using Melnotro.Controls.Wpf;
    using Melnotro.Controls.Wpf.Dialogs;
    using Melnotro.Data.Dimensional;
    using Autofac;
    using global::Infrastructure.Messaging.Interfaces;

    /// <summary>
    /// Acts as the shell-facing view model and as a navigable object. Navigation snapshots hold
    /// only the custom-tier flag and the current design group, and restoring them replays the same
    /// setters a user selection would use.
    /// </summary>
    public sealed class MainDocumentEditorViewModel : ViewModelBase, IMainViewModel, INavigableObject
    {
        private readonly IConstraintDocument document;
        private readonly ILifetimeScope container;
        /// <summary>
        /// Fallback distance unit designator, used when the data provider reports no unit system
        /// designator.
        /// </summary>
        private const string DefaultMeasurementSystem = "mil";
        private const string DefaultDegreeSystem = "deg";
        /// <summary>
        /// Order matters: index 0 is mil and index 1 is mm. Metric messages pick index 1, and the
        /// ChangeMeasurementUnits command parameter is used directly as an index into this array.
        /// </summary>
        private readonly string[] defaultMeasurementUnits = { "mil", "mm" };
        private DimPreferences dimPreferences;
        /// <summary>
        /// Makes InitializeDetailViewModel a one-shot. It is set even when child initialization
        /// fails, so that step is never retried.
        /// </summary>
        private bool isLoaded;
        /// <summary>
        /// Becomes true after the first explicit unit choice and stays true. From then on, calls to
        /// ChangeUnitSystem without a designator do nothing, so document or message defaults cannot
        /// override the user's pick.
        /// </summary>
        private bool isManualChanged;


        /// <summary>
        /// Gets crosss probe options.
        /// </summary>
        public CrossProbeOptions CrossProbeOptions { get; } = new CrossProbeOptions();
        /// <summary>
        /// The child views are copied into the observable collection before Initialize runs,
        /// because Initialize iterates them, applies units to them and selects among them.
        /// </summary>
        public MainDocumentEditorViewModel(IConstraintDocument document, IEnumerable<IDocumentViewChildViewModel> childViews, ILifetimeScope container)
            : base(container.Resolve<IMessenger>())
        {
            this.ChildViews = new ObservableCollection<IDocumentViewChildViewModel>(childViews);
            this.container = container;
            this.document = document;
            this.Initialize();
        }

        private ICommand convertToBasicCommand;
        private ICommand synchronizationCommand;
        private ICommand hideWidgetCommand;
        private ICommand nextWidgetCommand;
        private ICommand prevWidgetCommand;
        /// <summary>
        /// Cache fields for the lazily resolved services below. Each is filled from the lifetime
        /// scope on first access of its property and reused after that.
        /// </summary>
        private INavigationService navigationService;
        private IValidationService validationService;
        private IViolationService violationService;
        private IAnalyticsService analyticsService;
        private ICommandProxyManager commandProxy;
        private IVisualStatesService visualStatesService;
        private IRuleModelService ruleModelService;

        /// <summary>
        /// Gets navigation service.
        /// </summary>
        public INavigationService NavigationService => this.navigationService ?? (this.navigationService = this.container.Resolve<INavigationService>());

        /// <summary>
        /// Gets validation service.
        /// </summary>
        public IValidationService ValidationService => this.validationService ?? (this.validationService = this.container.Resolve<IValidationService>());

        /// <summary>
        /// Gets violation service.
        /// </summary>
        public IViolationService ViolationService => violationService ?? (violationService = container.Resolve<IViolationService>());

        /// <summary>
        /// Gets analytics service.
        /// </summary>
        public IAnalyticsService AnalyticsService => this.analyticsService ?? (this.analyticsService = this.container.Resolve<IAnalyticsService>());

        /// <summary>
        /// Gets command proxy manager.
        /// </summary>
        public ICommandProxyManager CommandProxy => this.commandProxy ?? (this.commandProxy = this.container.Resolve<ICommandProxyManager>());
        
        /// <summary>
        /// Gets visual states manager.
        /// </summary>
        public IVisualStatesService VisualStatesService => this.visualStatesService ?? (this.visualStatesService = this.container.Resolve<IVisualStatesService>());
        
        /// <summary>
        /// Gets rule model service.
        /// </summary>
        public IRuleModelService RuleModelService => this.ruleModelService ?? (this.ruleModelService = this.container.Resolve<IRuleModelService>());

        /// <summary>
        ///  Gets help widget service.
        /// </summary>
        public IHelpWidgetService HelpWidgetService => this.VisualStatesService?.GetWidgetService();

        /// <summary>
        /// Order matters here. Children are initialized before units are applied, because
        /// ChangeUnitSystem calls back into every child. ConstraintGroups must be built before any
        /// tab is chosen, because tab selection searches it. Event and command hookups come after
        /// the opening tab is set, so the initial selection raises no handlers of this class.
        /// </summary>
        public override void Initialize(object options = null)
        {
            this.InitializeDetailViewModel();
            this.ChangeUnitSystem();
            this.ConstraintGroups = ConstrainsGroupBuilder.GetDesignGroups();
            this.NavigationService.RegisterNavigableObject(this);
            // A startup group supplied by the navigation service takes priority over saved state.
            // Any help widget is hidden first so the requested group is shown directly.
            if (this.NavigationService.StartupGroup.HasValue)
            {
                if (this.HelpWidgetService.IsHelpWidgetShown)
                {
                    this.HelpWidgetService.HideHelpWidget();
                }

                this.LoadDefaultTabs(this.NavigationService.StartupGroup.Value);
            }
            else
            {
                // Saved data, or a help widget that cannot be shown, restores the last open tab.
                // Only a document with neither opens a default tab: Custom when importing to
                // advanced, otherwise the all-from-design group.
                if (this.document.DataProvider.HasSavedData)
                {
                    this.LoadDocumentState();
                }
                else if (!this.HelpWidgetService.CanShowHelpWidget)
                {
                    this.LoadDocumentState();
                }
                else
                {
                    this.LoadDefaultTabs(this.document.DataProvider.IsImportToAdvanced ? ScopeGroupType.Custom : ScopeGroupType.AllFromDesign);
                }
            }

            this.document.DataProvider.DataSyncStateChanged += this.OnDataStateChanged;
            
            // This keeps any preferences built by ChangeUnitSystem earlier in Initialize, falling
            // back to as-is, auto-precision ones. The data provider's precisions are then derived
            // from this value.
            this.DimPreferences = this.DimPreferences ?? DimPreferences.CreateAsIsUnitAutoPrecisionPreferences(null, null);

            // The data provider's precisions come from whichever preferences are now current, so
            // this call must follow the unit setup.
            this.document.DataProvider.SetPrecisions(this.DimPreferences);

            this.SubscribeMessenger();
            this.RegisterCommands();

            this.HelpWidgetService.HelpWidgetShowStateChanged += this.OnHelpWidgetShowStateChanged;
            this.HelpWidgetService.WidgetChanged += this.OnWidgetChanged;

            this.NavigationService.OnPageNavigation += this.PageNavigationHandler;
            this.NavigationService.OnConstraintNavigation += this.ConstraintNavigationHandler;
            this.NavigationService.OnRuleNavigation += this.RuleNavigationHandler;
            this.ValidationService.OnDocumentValidationResultsChanged += this.DocumentValidatedHandler;
            this.ViolationService.OnDocumentViolationResultsChanged += this.DocumentViolationHandler;
            // Violations are initialized, and then the count is read once so HasViolations is
            // correct before any violation event arrives.
            this.ViolationService.InitializeViolations();
            UpdateViolationStatus();
        }

        /// <summary>
        /// Initializes each child with this instance as its parent, and does so only once. If any
        /// child throws, the remaining children are skipped, an error dialog shows the full
        /// exception text, and the editor asks to switch back to the dialog view.
        /// </summary>
        public void InitializeDetailViewModel()
        {
            if (this.isLoaded)
            {
                return;
            }

            try
            {
                foreach (var child in this.ChildViews)
                {
                    child.Initialize(this);
                }
            }
            catch (Exception e)
            {
                this.document.DialogsProvider.ShowErrorDialog($"{Resources.MainDocumentEditor_ErrorInConvertation}:{Environment.NewLine}{e}", "Error");
                this.SwitchToDialogView();
            }
            finally
            {
                this.isLoaded = true;
            }
        }

        /// <summary>
        /// Restores the tab recorded in the visual-state service. A Design tab switches to the
        /// Design view and selects the group matching the recorded subsection. Any other section,
        /// or a missing visual-state service, opens the Advanced custom tier.
        /// </summary>
        private void LoadDocumentState()
        {
            if (this.VisualStatesService?.LastOpenTab.Section == ConstraintsViewType.Design)
            {
                var group = this.VisualStatesService?.LastOpenTab.SubSection;
                this.CurrentViewType = ConstraintsViewType.Design;
                this.CurrentConstraintsGroup = this.ConstraintGroups.FirstOrDefault(x => x.ClassType == group);
            }
            else
            {
                this.IsCustomTier = true;
            }
        }

        /// <summary>
        /// Custom opens the Advanced tier. Any other group type selects the matching design group,
        /// which in turn switches to the Design view through OnCurrentConstraintsGroupChanged.
        /// </summary>
        private void LoadDefaultTabs(ScopeGroupType groupType)
        {
            if (groupType == ScopeGroupType.Custom)
            {
                this.IsCustomTier = true;
            }
            else
            {
                this.CurrentConstraintsGroup = this.ConstraintGroups.FirstOrDefault(x => x.ClassType == groupType);
            }
        }
        
        /// <summary>
        /// Besides handling provider sync events, this runs directly after every data reload. It
        /// makes the selected view refresh its properties and re-raises IsSyncRequired. It assumes
        /// a view is already selected.
        /// </summary>
        private void OnDataStateChanged(object sender, EventArgs e)
        {
            this.SelectedView.RefreshViewProperties();
            this.OnPropertyChanged(nameof(this.IsSyncRequired));
        }

        /// <summary>
        /// Each string is the key under which the shell finds the command. The
        /// ChangeMeasurementUnits entry also carries the per-unit state dictionary built by
        /// GetChangeMeasurementUnitsState.
        /// </summary>
        private void RegisterCommands()
        {
            // Base
            this.CommandProxy.RegisterCommand("SwitchToDialogView", new SimpleCommand(this.SwitchToDialogView));
            this.CommandProxy.RegisterCommand("Save", new SimpleCommand(this.SaveExecuted));
            this.CommandProxy.RegisterCommand(
                "ChangeMeasurementUnits",
                new RelayCommand<int>(this.ChangeMeasurementUnits, this.ChangeMeasurementUnitsCommandState),
                this.GetChangeMeasurementUnitsState());

            // Constraint
            this.CommandProxy.RegisterCommand("AddConstraint", new SimpleCommand(this.AddConstraintExecuted, this.AddConstraintExecutedState));
            this.CommandProxy.RegisterCommand("RemoveConstraint", new SimpleCommand(this.RemoveConstraintExecuted, this.RemoveConstraintExecutedState));
            this.CommandProxy.RegisterCommand("EditConstraint", new SimpleCommand(this.EditConstraintExecuted, this.EditConstraintExecutedState));
            this.CommandProxy.RegisterCommand("Undo", new SimpleCommand(this.UndoExecuted, this.UndoExecutedState));
            this.CommandProxy.RegisterCommand("Redo", new SimpleCommand(this.RedoExecuted, this.RedoExecutedState));

            // Advanced
            if (this.ChildViews.FirstOrDefault(x => x.ViewType == ConstraintsViewType.Advanced) is IAdvancedDocumentViewModel advancedView)
            {
                this.CommandProxy.RegisterCommand("ShowCustomScopes", advancedView.OpenCustomScopeManagerCommand);
                this.CommandProxy.RegisterCommand("CrossProbe", advancedView.CrossProbeCommand);
            }
            this.CommandProxy.RegisterCommand("CrossProbeToConstraint", new RelayCommand<string>(this.NavigationService.NavigateToConstraint, this.NavigationService.CanNavigateToConstraint));
            this.CommandProxy.RegisterCommand("CrossProbeToRule", new RelayCommand<string>(this.NavigationService.NavigateToRule, this.NavigationService.CanNavigateToRule));

            this.CommandProxy.RegisterCommand("Synchronize", this.SynchronizationCommand);
            this.CommandProxy.RegisterCommand("Validate", this.ValidateDocumentCommand);

            this.CommandProxy.RegisterCommand("ConvertToAdvanced", new SimpleCommand(this.ConvertToAdvancedExecuted));
            this.CommandProxy.RegisterCommand("ConvertToBasic", this.ConvertToBasicCommand);

            this.CommandProxy.RegisterCommand("SaveToFile", new SimpleCommand(this.SaveToFileExecuted));
            this.CommandProxy.RegisterCommand("OpenFromFile", new SimpleCommand(this.OpenFromFileExecuted));
            this.CommandProxy.RegisterCommand("RunDrcRulesCheck", new SimpleCommand(this.RunDrcRulesCheckExecuted));
        }
        
        /// <summary>
        /// These four registrations are mirrored one for one in UnsubscribeMessenger, which
        /// UnloadData calls.
        /// </summary>
        private void SubscribeMessenger()
        {
            this.Messenger.Register<SwitchToDialogViewMessage>(this, this.OnSwitchToDialogViewMessage);
            this.Messenger.Register<UnitSystemChangedMessage>(this, this.OnUnitSystemChangedMessage);
            this.Messenger.Register<ActiveDocumentChanged>(this, this.OnActiveDocumentChangedMessage);
            this.Messenger.Register<ValidateDocumentMessage>(this, this.OnValidateDocumentMessage);
        }
        
        private void UnsubscribeMessenger()
        {
            this.Messenger.Unregister<SwitchToDialogViewMessage>(this, this.OnSwitchToDialogViewMessage);
            this.Messenger.Unregister<UnitSystemChangedMessage>(this, this.OnUnitSystemChangedMessage);
            this.Messenger.Unregister<ActiveDocumentChanged>(this, this.OnActiveDocumentChangedMessage);
            this.Messenger.Unregister<ValidateDocumentMessage>(this, this.OnValidateDocumentMessage);
        }
        
        private void OnValidateDocumentMessage(ValidateDocumentMessage message)
        {
            this.ValidateDocumentCommand?.Execute(null);
        }

        private void OnSwitchToDialogViewMessage(SwitchToDialogViewMessage message)
        {
            this.SwitchToDialogView();
        }

        private void OnActiveDocumentChangedMessage(ActiveDocumentChanged message)
        {
            // Lets the selected view react when the active document changes. Nothing happens if no
            // view is selected yet.
            this.SelectedView?.NotifyViewSelected();
        }

        /// <summary>
        /// Metric maps to mm and any other value maps to mil, both passed as explicit choices. A
        /// message with no unit system re-derives the unit from the document, which is skipped once
        /// the user has chosen a unit by hand.
        /// </summary>
        private void OnUnitSystemChangedMessage(UnitSystemChangedMessage message)
        {
            if (message.UnitSystem.HasValue)
            {
                this.ChangeUnitSystem(message.UnitSystem == UnitSystem.Metric ? this.defaultMeasurementUnits[1] : this.defaultMeasurementUnits[0]);
            }
            else
            {
                this.ChangeUnitSystem();
            }
        }
        
        /// <summary>
        /// If any rule that is not a mirror copy has no ObjectUniqueId, the user must confirm
        /// before the check runs, and declining cancels it. After the check runs, the cached
        /// violation count is refreshed.
        /// </summary>
        private void RunDrcRulesCheckExecuted()
        {
            if (this.document.AllRulesFlatList.Where(x => !x.IsMirrorCopy).Any(x => !x.ObjectUniqueId.HasValue) &&
                !this.document.DialogsProvider
                    .ShowConfirmDialog(Resources.Dialog_Violation_RulesDidntSaved, "Confirm"))
            {
                return;
            }

            this.ViolationService.RunViolationCheck();
            this.UpdateViolationStatus();
        }
        
        /// <summary>
        /// A null violation list counts as 0. HasViolations is derived from the count, so it is
        /// raised explicitly together with it.
        /// </summary>
        private void UpdateViolationStatus()
        {
            this.ViolationsCount = this.ViolationService.GetViolations()?.Count ?? 0;
            this.OnPropertyChanged(nameof(this.ViolationsCount));
            this.OnPropertyChanged(nameof(this.HasViolations));

        }

        /// <summary>
        /// Importing replaces the document contents, so the undo history is cleared and every child
        /// view reloads.
        /// </summary>
        private void OpenFromFileExecuted()
        {
            this.document.DataProvider.ImportFromFile(document);
            this.document.ResetUndoRedoState();
            this.NotifyDocumentDataReloaded();
        }
        
        private void SaveToFileExecuted()
        {
            this.document.DataProvider.ExportToFile(this.document);
        }

        /// <summary>
        /// When the document has undoable changes, a warning asks whether to continue. A negative
        /// answer keeps the editor open. Otherwise the data provider switches to the dialog view.
        /// </summary>
        private void SwitchToDialogView()
        {
            if (this.document.CanUndo &&
                !this.document.DialogsProvider.ShowWarningDialog(
                    "Do you want to save the changes to PCB? " + Environment.NewLine +
                    "If you don't save, your changes will be lost.", "Warning"))
            {
                return;
            }

            this.document?.DataProvider?.SwitchToDialogView();
        }
        
        /// <summary>
        /// Asks the data provider how many rules can migrate. With zero, it only shows a message
        /// and sets basic import mode, without converting. Otherwise the confirm text receives the
        /// available, total and after-migration counts and a newline as format arguments 0 to 3. On
        /// confirmation the data is converted under a progress dialog, and the undo history is
        /// reset.
        /// </summary>
        private void ConvertToBasicExecuted()
        {
            this.HelpWidgetService.HideHelpWidget();

            var migrationResult = this.document.DataProvider.GetAvailableToMigrationRules(this.document);
            if (migrationResult.AvailableForMigration == 0)
            {
                this.document.DialogsProvider.ShowInfoDialog(Resources.Dialog_ConvertToBasic_NoRules_Message, "Information");
                this.document.DataProvider.SetImportToBasicMode();
                return;
            }

            if (this.document.DialogsProvider.ShowConfirmDialog(
                string.Format(Resources.Dialog_ConvertToBasic_Message,
                    migrationResult.AvailableForMigration,
                    migrationResult.TotalRules,
                    migrationResult.ResultAfterMigration,
                    Environment.NewLine),
                Resources.Dialog_ConvertToBasic_Title))
            {
                DialogService.ShowLoadingProgressDialog(Resources.Dialog_ConvertToBasic_LoadingTitle, Resources.Dialog_Convert_LoadingDescription);
                try
                {
                    this.document.DataProvider.SetImportToBasicMode();
                    this.document.DataProvider.ConvertDocumentData(this.document);

                    this.document.ResetUndoRedoState();
                    this.NotifyDocumentDataReloaded();
                }
                finally
                {
                    // The progress dialog is hidden in finally, so it closes even when the
                    // conversion throws.
                    DialogService.HideLoadingProgressDialog();
                }
            }
        }

        /// <summary>
        /// Every child reloads first. Then a DocumentDataChangedMessage flagged true (a reload,
        /// unlike the false sent on save) is broadcast, and the selected view and the sync flag are
        /// refreshed through OnDataStateChanged.
        /// </summary>
        private void NotifyDocumentDataReloaded()
        {
            foreach (var view in this.ChildViews)
            {
                view.Reload();
            }

            this.Messenger?.Send(new Messages.DocumentDataChangedMessage(this, true));
            this.OnDataStateChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Same flow as basic conversion, but without a rule-count check. It sets advanced import
        /// mode, converts, resets undo history and reloads the views.
        /// </summary>
        private void ConvertToAdvancedExecuted()
        {
            this.HelpWidgetService.HideHelpWidget();
            if (this.document.DialogsProvider.ShowConfirmDialog(
                string.Format(Resources.Dialog_ConvertToAdvanced_Message, Environment.NewLine),
                Resources.Dialog_ConvertToAdvanced_Title))
            {
                DialogService.ShowLoadingProgressDialog(Resources.Dialog_ConvertToAdvanced_LoadingTitle, Resources.Dialog_Convert_LoadingDescription);
                try
                {
                    this.document.DataProvider.SetImportToAdvancedMode();
                    this.document.DataProvider.ConvertDocumentData(this.document);
                    
                    this.document.ResetUndoRedoState();
                    this.NotifyDocumentDataReloaded();
                }
                finally
                {
                    DialogService.HideLoadingProgressDialog();
                }
            }
        }

        /// <summary>
        /// The constraint commands forward to the selected view only when it implements
        /// IConstraintsViewModel. Otherwise execution does nothing, and the matching state methods
        /// return false.
        /// </summary>
        private void RemoveConstraintExecuted()
        {
            (this.SelectedView as IConstraintsViewModel)?.RemoveConstraintCommand?.Execute(null);
        }
        
        private bool RemoveConstraintExecutedState()
        {
            return (this.SelectedView as IConstraintsViewModel)?.RemoveConstraintCommand?.CanExecute(null) == true;
        }
        
        private void EditConstraintExecuted()
        {
            (this.SelectedView as IConstraintsViewModel)?.EditConstraintCommand?.Execute(null);
        }

        private bool EditConstraintExecutedState()
        {
            return (this.SelectedView as IConstraintsViewModel)?.EditConstraintCommand?.CanExecute(null) == true;
        }
        
        private void AddConstraintExecuted()
        {
            (this.SelectedView as IConstraintsViewModel)?.AddConstraintCommand?.Execute(null);
        }
        
        private bool AddConstraintExecutedState()
        {
            return (this.SelectedView as IConstraintsViewModel)?.AddConstraintCommand?.CanExecute(null) == true;
        }
        
        private void UndoExecuted()
        {
            this.document?.Undo();
        }
        
        private bool UndoExecutedState()
        {
            return this.document?.CanUndo == true;
        }
        
        private void RedoExecuted()
        {
            this.document?.Redo();
        }
        
        private bool RedoExecutedState()
        {
            return this.document?.CanRedo == true;
        }

        /// <summary>
        /// Every unit choice is always enabled. Which unit is active is reported separately through
        /// the activated predicates.
        /// </summary>
        private bool ChangeMeasurementUnitsCommandState(int index)
        {
            return true;
        }

        /// <summary>
        /// The parameter is an index into defaultMeasurementUnits, so 0 selects mil and 1 selects
        /// mm. The choice counts as manual and pins the unit from then on.
        /// </summary>
        private void ChangeMeasurementUnits(int index)
        {
            var unitName = this.defaultMeasurementUnits[index];
            this.ChangeUnitSystem(unitName);
        }

        /// <summary>
        /// Builds two parallel lists under the keys "names" and "activated". Entry i of each refers
        /// to defaultMeasurementUnits[i], and each predicate captures its own unit. The predicates
        /// are evaluated when called, not when built. Each one compares the current distance unit
        /// id with that unit's id, so with mm active the second returns true and the first returns
        /// false.
        /// </summary>
        private Dictionary<string, object> GetChangeMeasurementUnitsState()
        {
            var parameterState = new Dictionary<string, object>();

            var parameters = new List<string>();
            var activated = new List<Func<bool>>();

            foreach (var unit in this.defaultMeasurementUnits)
            {
                parameters.Add(unit);
                Func<bool> func = () =>
                {
                    var dimUnit = DimUnitRepository.UnitsByDimension[Dimension.Distance]
                        .FirstOrDefault(candidate => candidate.Designator == unit);
                    // Without preferences yet, the as-is auto-precision defaults are used, whose
                    // distance entry may not match either unit.
                    var unitPref = (this.DimPreferences != null ? new DimPreferences(this.DimPreferences) : DimPreferences.CreateAsIsUnitAutoPrecisionPreferences(null, null)).UnitPreferences?.Dictionary?.GetOrDefault(Dimension.Distance);

                    return unitPref != null && dimUnit != null && unitPref.DimUnitId == dimUnit.Id;
                };

                activated.Add(func);
            }

            parameterState.Add("activated", activated);
            parameterState.Add("names", parameters);
            return parameterState;
        }

        /// <summary>
        /// Saves, broadcasts a DocumentDataChangedMessage flagged false to mark a save rather than
        /// a reload, and then reports analytics counts.
        /// </summary>
        private void SaveExecuted()
        {
            this.document?.SaveData();
            this.Messenger?.Send(new Messages.DocumentDataChangedMessage(this, false));

            ReportConstraintsAnalytics();
        }

        /// <summary>
        /// Only named, non-default expression scopes count toward the scopes library. Confinement
        /// constraints are counted as room definitions, and every other rule type as a constraint.
        /// The basic-rules rate is the percentage of flattened managed rules over that constraint
        /// count.
        /// </summary>
        private void ReportConstraintsAnalytics()
        {
            var scopesCount = this.document?.CustomScopes?.OfType<ExpressionScopeData>().Where(x => x.IsNamedExpression && !x.IsDefault).Count() ?? 0;

            this.AnalyticsService.TrackFeatureValue("ScopesLibrary", "Count", scopesCount);

            var constarinsCount = 0;
            var roomCount = 0;
            foreach (var rule in this.document?.AllRulesFlatList ?? Array.Empty<IRuleData>())
            {
                switch (rule.RuleType)
                {
                    case RuleType.ConfinementConstraint:
                        roomCount++;
                        continue;
                    default:
                        constarinsCount++;
                        continue;
                }
            }

            var basicRulesCount = this.document?.ManagedRules?.SelectMany(x => x.Value).Count() ?? 0;
            // Convert.ToInt32 rounds half to even, so 3 basic rules out of 8 constraints gives
            // 37.5, reported as 38. With no constraints the rate is 0, which avoids a division by
            // zero.
            var  basicRulesRate = constarinsCount > 0 ? Convert.ToInt32(basicRulesCount / (double)constarinsCount * 100) : 0;
            this.AnalyticsService.TrackFeatureValue("Rules", "Count", constarinsCount);
            this.AnalyticsService.TrackFeatureValue("RoomDefinition", "Count", roomCount);
            this.AnalyticsService.TrackFeatureValue("BasicRules", "Ration", basicRulesRate);
        }

        /// <summary>
        /// Builds new unit preferences from the current ones, or from as-is auto-precision defaults
        /// when none exist. A null designator means the provider's designator, or mil if it has
        /// none, and is ignored once a manual choice has been made. Any non-null designator is
        /// treated as manual.
        /// </summary>
        private void ChangeUnitSystem(string unitDesignator = null)
        {
            if (unitDesignator == null && this.isManualChanged)
            {
                return;
            }

            if (unitDesignator != null)
            {
                this.isManualChanged = true;
            }

            var unitSystemDesignator = unitDesignator ?? (this.document.DataProvider.UnitSystemDesignator ?? DefaultMeasurementSystem);
            var dimUnit = DimUnitRepository.UnitsByDimension[Dimension.Distance].FirstOrDefault(candidate => candidate.Designator == unitSystemDesignator);
            var editedPreferences = this.DimPreferences != null ? new DimPreferences(this.DimPreferences) : DimPreferences.CreateAsIsUnitAutoPrecisionPreferences(null, null);
            // An unknown designator skips the distance update, but the angle unit is still applied
            // below.
            if (dimUnit != null)
            {
                DimPreferences.Current = this.DimPreferences;
                editedPreferences.System = dimUnit.System;
                var unitPref = editedPreferences.UnitPreferences?.Dictionary?.GetOrDefault(Dimension.Distance);
                // The distance entry keeps its other settings when one exists. It is pinned to the
                // chosen unit with automatic unit selection turned off and an exponential
                // threshold of 9. It replaces the old entry by removing the key and then adding
                // the new one.
                var dimUnitPreferences = unitPref != null ? new DimUnitPreferences(unitPref) : new DimUnitPreferences(Dimension.Distance, false);
                dimUnitPreferences.DimUnitId = dimUnit.Id;
                dimUnitPreferences.AutoUnitSelection = false;
                dimUnitPreferences.System = dimUnit.System;
                dimUnitPreferences.ExponentialThreshold = 9;
                editedPreferences.UnitPreferences.RemoveByKey(Dimension.Distance);
                editedPreferences.UnitPreferences.Add(dimUnitPreferences);
            }

            // The angle unit is always set to degrees, whatever distance unit was chosen.
            var dimDegUnit = DimUnitRepository.UnitsByDimension[Dimension.Angle].FirstOrDefault(candidate => candidate.Designator == DefaultDegreeSystem);
            if (dimDegUnit != null)
            {
                var unitPref = editedPreferences.UnitPreferences?.Dictionary?.GetOrDefault(Dimension.Angle);
                var dimUnitPreferences = unitPref != null ? new DimUnitPreferences(unitPref) : new DimUnitPreferences(Dimension.Angle, false);
                dimUnitPreferences.DimUnitId = dimDegUnit.Id;
                dimUnitPreferences.AutoUnitSelection = false;
                dimUnitPreferences.System = dimDegUnit.System;
                editedPreferences.UnitPreferences.RemoveByKey(Dimension.Angle);
                editedPreferences.UnitPreferences.Add(dimUnitPreferences);
            }

            // Only when at least one unit was found are the new preferences published, both
            // globally through DimPreferences.Current and on this instance. Each child is then
            // told to re-render its units.
            if (dimUnit != null || dimDegUnit != null)
            {
                DimPreferences.Current = editedPreferences;
                this.DimPreferences = editedPreferences;
                foreach (var view in this.ChildViews)
                {
                    view.ChangeUnitSystem();
                }
            }
        }

        public ICommand ConvertToBasicCommand => this.convertToBasicCommand ?? (this.convertToBasicCommand = new SimpleCommand(this.ConvertToBasicExecuted));

        public ICommand SynchronizationCommand => this.synchronizationCommand ?? (this.synchronizationCommand = new SimpleCommand(this.DoSynchronization));

        /// <summary>
        /// Asks a yes/no warning question. Only Yes reloads the document from the data provider and
        /// refreshes all child views.
        /// </summary>
        public void DoSynchronization()
        {
            if (Melnotro.Controls.Wpf.MessageBox.Show(
                    $"{Resources.MainDocumentEditor_SyncDialog_MessagePart1}{Environment.NewLine}{Resources.MainDocumentEditor_SyncDialog_MessagePart2}",
                    $"{Resources.MainDocumentEditor_SyncDialog_Title}",
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Warning) == MessageBoxResult.Yes)
            {
                this.document.DataProvider.LoadDataToDocument(document);
                this.NotifyDocumentDataReloaded();
            }
        }

        /// <summary>
        /// Undoes the subscriptions made in Initialize. The help-widget handlers are removed only
        /// when that service resolves, since it comes through a visual-state service that may be
        /// null. Afterwards each child is unloaded and the collection is emptied.
        /// </summary>
        public void UnloadData()
        {
            this.UnsubscribeMessenger();
            this.NavigationService.OnPageNavigation -= this.PageNavigationHandler;
            this.NavigationService.OnConstraintNavigation -= this.ConstraintNavigationHandler;
            this.NavigationService.OnRuleNavigation -= this.RuleNavigationHandler;
            this.ValidationService.OnDocumentValidationResultsChanged -= this.DocumentValidatedHandler;
            this.ViolationService.OnDocumentViolationResultsChanged -= this.DocumentViolationHandler;
            this.document.DataProvider.DataSyncStateChanged -= this.OnDataStateChanged;
            if (this.HelpWidgetService != null)
            {
                this.HelpWidgetService.HelpWidgetShowStateChanged -= this.OnHelpWidgetShowStateChanged;
                this.HelpWidgetService.WidgetChanged -= this.OnWidgetChanged;
            }
            this.NavigationService.UnregisterNavigableObject(this);
            this.SelectedView = null;
            foreach (var view in this.ChildViews)
            {
                view.UnloadData();
            }

            this.ChildViews.Clear();
        }

        private ICommand validateDocumentCommand;

        /// <summary>
        /// Created on first access and shared by the Validate shell command and
        /// ValidateDocumentMessage.
        /// </summary>
        public ICommand ValidateDocumentCommand => this.validateDocumentCommand ?? (this.validateDocumentCommand = new SimpleCommand(this.ValidateDocument));

        private DocumentValidationResultsViewModel documentValidationResults;

        public DocumentValidationResultsViewModel DocumentValidationResults
        {
            get => this.documentValidationResults;
            set => this.Set(ref this.documentValidationResults, value);
        }

        public bool HasValidationWarnings => this.DocumentValidationResults?.HasWarnings == true;

        public bool HasValidationErrors => this.DocumentValidationResults?.HasErrors == true;

        /// <summary>
        /// Validation is always offered. There is no condition under which this turns false.
        /// </summary>
        public bool IsValidateDocumentAvailable => true;

        /// <summary>
        /// Runs validation under a progress dialog and reports error and warning counts to
        /// analytics. The bound results are not set here. They arrive through
        /// DocumentValidatedHandler when the service raises its results event.
        /// </summary>
        private void ValidateDocument()
        {
            DialogService.ShowLoadingProgressDialog(Resources.Dialog_Validating_LoadingTitle, Resources.Dialog_Convert_LoadingDescription);
            try
            {
                this.ValidationService.ValidateDocument();
                this.AnalyticsService.TrackFeatureValue("RuleValidation",
                    "Error.Count",
                    this.ValidationService.DocumentValidationResults.ErrorCount);
                this.AnalyticsService.TrackFeatureValue("RuleValidation",
                    "Warning.Count",
                    this.ValidationService.DocumentValidationResults.WarningCount);
            }
            finally
            {
                DialogService.HideLoadingProgressDialog();
            }
        }

        /// <summary>
        /// Replaces the results view model with the brief's counts and flags. The two Has
        /// properties are computed from it, so they are raised explicitly.
        /// </summary>
        private void DocumentValidatedHandler(object sender, ValidationEventArgs args)
        {
            this.DocumentValidationResults = new DocumentValidationResultsViewModel(
                args.ValidationBrief.WarningCount, args.ValidationBrief.HasWarnings,
                args.ValidationBrief.ErrorCount, args.ValidationBrief.HasErrors);
            this.OnPropertyChanged(nameof(this.HasValidationErrors));
            this.OnPropertyChanged(nameof(this.HasValidationWarnings));
        }

        private void DocumentViolationHandler(object sender, EventArgs args)
        {
            this.UpdateViolationStatus();
        }
        #region helpwidget//
        public ICommand HideWidgetCommand => this.hideWidgetCommand ?? (this.hideWidgetCommand = new SimpleCommand(this.HideWidget));

        private void HideWidget()
        {
            this.HelpWidgetService.HideHelpWidget();
        }

        public ICommand NextWidgetCommand => this.nextWidgetCommand ?? (this.nextWidgetCommand = new SimpleCommand(this.NextWidget, this.CanDoNextWidget));

        private bool CanDoNextWidget()
        {
            return this.HelpWidgetService.CanMoveNext();
        }

        /// <summary>
        /// Moves the help widget forward and opens the view for its new step. A Design step selects
        /// the all-from-design group, and any other step, including none, opens the custom tier.
        /// </summary>
        private void NextWidget()
        {
            this.HelpWidgetService.MoveNext();
            var newWidgetView = this.HelpWidgetService.CurrentWidgetStep;
            this.OpenViewForWidget(newWidgetView);
        }

        private void OpenViewForWidget(ConstraintsViewType? newWidgetView)
        {
            if (newWidgetView == ConstraintsViewType.Design)
            {
                this.CurrentConstraintsGroup = this.ConstraintGroups.FirstOrDefault(x => x.ClassType == ScopeGroupType.AllFromDesign);
            }
            else
            {
                this.IsCustomTier = true;
            }
        }

        public ICommand PrevWidgetCommand => this.prevWidgetCommand ?? (this.prevWidgetCommand = new SimpleCommand(this.PrevWidget, this.CanPrevWidget));

        private bool CanPrevWidget()
        {
            return this.HelpWidgetService.CanMovePrev();
        }

        private void PrevWidget()
        {
            this.HelpWidgetService.MovePrev();
            var newWidgetView = this.HelpWidgetService.CurrentWidgetStep;
            this.OpenViewForWidget(newWidgetView);
        }

        /// <summary>
        /// These pass through to the help widget service. Their change notifications come from its
        /// two events, handled below.
        /// </summary>
        public bool IsHelpWidgetShown => this.HelpWidgetService.IsHelpWidgetShown;
        public ConstraintsViewType? CurrentWidgetStep => this.HelpWidgetService.CurrentWidgetStep;

        private void OnHelpWidgetShowStateChanged(object sender, EventArgs args)
        {
            this.OnPropertyChanged(nameof(this.IsHelpWidgetShown));
        }

        private void OnWidgetChanged(object sender, EventArgs args)
        {
            this.OnPropertyChanged(nameof(this.CurrentWidgetStep));
        }
        #endregion helpwidget//

        #region Tiers//

        private bool isCustomTier;

        /// <summary>
        /// Only true is accepted, so assigning false does nothing. The flag is cleared only when a
        /// design group is chosen, in OnCurrentConstraintsGroupChanged, which writes the field
        /// directly.
        /// </summary>
        public bool IsCustomTier
        {
            get => this.isCustomTier;
            set
            {
                if (!value)
                {
                    return;
                }

                this.SetAndRun(ref this.isCustomTier, true, () =>
                {
                    this.OnIsViewTypeChanged(ConstraintsViewType.Advanced);
                });
            }
        }

        /// <summary>
        /// Switches to the given view and clears the design group through its field. The setter is
        /// bypassed because it refuses null. The notification then lets bound group selectors show
        /// no selection.
        /// </summary>
        private void OnIsViewTypeChanged(ConstraintsViewType viewType)
        {
            this.CurrentViewType = viewType;
            this.currentConstraintsGroup = null;
            this.OnPropertyChanged(nameof(this.CurrentConstraintsGroup));
        }
        #endregion Tiers//

        #region Views//

        private ConstraintsViewType currentViewType;

        /// <summary>
        /// Selects the child view whose type matches. If there is none, the SelectedView setter
        /// ignores the null and the previous view stays selected.
        /// </summary>
        public ConstraintsViewType CurrentViewType
        {
            get => this.currentViewType;
            set
            {
                this.Set(ref this.currentViewType, value);
                this.SelectedView = this.ChildViews.FirstOrDefault(x => x.ViewType == value);
            }
        }

        private IDocumentViewChildViewModel selectedView;

        /// <summary>
        /// Re-assigning the current view, or assigning null, does nothing. Otherwise the old view
        /// leaves navigation and the new one joins before NotifyViews runs.
        /// </summary>
        public IDocumentViewChildViewModel SelectedView
        {
            get => this.selectedView;
            set
            {
                if (ReferenceEquals(this.selectedView, value) || value == null)
                {
                    return;
                }

                if (this.selectedView is INavigableObject oldSourceNavigable)
                {
                    this.NavigationService.UnregisterNavigableObject(oldSourceNavigable);
                }

                this.SetAndRun(ref this.selectedView, value, () =>
                {
                    if (value is INavigableObject newSourceNavigable)
                    {
                        this.NavigationService.RegisterNavigableObject(newSourceNavigable);
                    }

                    this.NotifyViews(value);
                });
            }
        }

        /// <summary>
        /// Records a tab display for analytics when the view has a display name, and clears
        /// IsSelected on every child. It stores the last open tab: Design with the current group's
        /// class type, or all-from-design when there is no group, or else Advanced. Then it tells
        /// the view it was selected.
        /// </summary>
        private void NotifyViews(IDocumentViewChildViewModel value)
        {
            if (!string.IsNullOrEmpty(value.AnaliticDisplayName))
            {
                this.AnalyticsService.TrackFeature("DisplayTab", value.AnaliticDisplayName);
            }

            foreach (var view in this.ChildViews)
            {
                view.IsSelected = false;
            }

            if (value.ViewType == ConstraintsViewType.Design)
            {
                this.VisualStatesService.LastOpenTab = this.CurrentConstraintsGroup.HasValue
                    ? new Models.ViewStates.TabVisualState(ConstraintsViewType.Design, this.CurrentConstraintsGroup.Value.ClassType)
                    : new Models.ViewStates.TabVisualState(ConstraintsViewType.Design, ScopeGroupType.AllFromDesign);
            }
            else
            {
                this.VisualStatesService.LastOpenTab = new Models.ViewStates.TabVisualState(ConstraintsViewType.Advanced);
            }

            value.NotifyViewSelected();
        }

        private ConstraintsGroup? currentConstraintsGroup;

        /// <summary>
        /// A null group is never stored. Instead a change notification is queued at Background
        /// priority, so a binding that pushed null re-reads the kept value after the current
        /// dispatcher work.
        /// </summary>
        public ConstraintsGroup? CurrentConstraintsGroup
        {
            get => this.currentConstraintsGroup;
            set
            {
                if (!value.HasValue)
                {
                    Application.Current?.Dispatcher?.BeginInvoke(new Action(() => this.OnPropertyChanged(nameof(this.CurrentConstraintsGroup))), DispatcherPriority.Background);
                    return;
                }

                this.SetAndRun(ref this.currentConstraintsGroup, value, this.OnCurrentConstraintsGroupChanged);
            }
        }

        /// <summary>
        /// Leaving the custom tier goes through the field, because the IsCustomTier setter ignores
        /// false. The new group is passed to the Design child and recorded as the last open tab.
        /// Switching the view last means NotifyViews already sees the new group.
        /// </summary>
        private void OnCurrentConstraintsGroupChanged()
        {
            if (this.currentConstraintsGroup == null)
            {
                return;
            }

            this.isCustomTier = false;
            if (this.ChildViews.FirstOrDefault(x => x.ViewType == ConstraintsViewType.Design) is DesignDocumentViewModel designView)
            {
                designView.SetConstraintsGroup(this.CurrentConstraintsGroup.Value);
                this.VisualStatesService.LastOpenTab = new Models.ViewStates.TabVisualState(ConstraintsViewType.Design, this.CurrentConstraintsGroup.Value.ClassType);
            }

            this.OnPropertyChanged(nameof(this.IsCustomTier));
            this.CurrentViewType = ConstraintsViewType.Design;
        }

        public ObservableCollection<IDocumentViewChildViewModel> ChildViews { get; }
        #endregion Views//

        #region Other//

        /// <summary>
        /// Derived from ViolationsCount. UpdateViolationStatus raises it because no setter does.
        /// </summary>
        public bool HasViolations => this.ViolationsCount > 0;

        private int violationsCount;
        public int ViolationsCount
        {
            get => this.violationsCount;
            set => this.Set(ref this.violationsCount, value);
        }

        /// <summary>
        /// An equal value raises no notification. Callers must assign a new instance for a change
        /// to be seen.
        /// </summary>
        public DimPreferences DimPreferences
        {
            get => this.dimPreferences;
            set
            {
                if (Equals(this.dimPreferences, value))
                {
                    return;
                }

                this.dimPreferences = value;
                this.OnPropertyChanged();

            }
        }

        /// <summary>
        /// Reports that a sync is needed also when the document or its data provider is missing,
        /// not only when the data is out of sync.
        /// </summary>
        public bool IsSyncRequired => this.document?.DataProvider?.IsDataSynchronized != true;
        public IEnumerable<ConstraintsGroup> ConstraintGroups { get; private set; }
        #endregion //Other//

        #region Navigation//
        /// <summary>
        /// For Design, this picks the requested group, or the first group when none is requested.
        /// Any other view type opens the custom tier.
        /// </summary>
        private void SetPage(ConstraintsViewType viewType, ScopeGroupType? scopeGroupType)
        {
            if (viewType == ConstraintsViewType.Design)
            {
                this.CurrentConstraintsGroup = scopeGroupType.HasValue ? 
                    this.ConstraintGroups.FirstOrDefault(x => x.ClassType == scopeGroupType) : 
                    this.ConstraintGroups.FirstOrDefault();
            }
            else
            {
                this.IsCustomTier = true;
            }
        }

        private void PageNavigationHandler(object sender, NavigateToPageEventArgs args)
        {
           this.SetPage(args.ViewType, args.ScopeGroupType);
        }

        /// <summary>
        /// Any help widget is hidden before jumping to the constraint's page.
        /// </summary>
        private void ConstraintNavigationHandler(object sender, NavigateToConstraintEventArgs args)
        {
            if (this.HelpWidgetService.IsHelpWidgetShown)
            {
                this.HelpWidgetService.HideHelpWidget();
            }
            this.SetPage(args.ViewType, args.ScopeGroupType);
        }

        /// <summary>
        /// Resolves the design group in this order: the explicit group, the Design item containing
        /// the rule, then the Design item containing the rule data. Only when rule data is given
        /// does it then fall back to the rule's first supported group, or the rule model service's
        /// first group for that rule type.
        /// </summary>
        private void RuleNavigationHandler(object sender, NavigateToRuleEventArgs args)
        {
            ScopeGroupType? scopeGroupType = args.ScopeGroupType;

            if (args.ViewType == ConstraintsViewType.Design)
            {
                if (!scopeGroupType.HasValue && args.Rule != null)
                {
                    scopeGroupType = ((DesignDocumentViewModel)this.ChildViews.First(v => v.ViewType == ConstraintsViewType.Design))
                        .Items.FirstOrDefault(c => c.ContainsRule(args.Rule))?.ScopeGroupData?.GroupType;
                }

                if (!scopeGroupType.HasValue && args.RuleData != null)
                {
                    scopeGroupType = ((DesignDocumentViewModel)this.ChildViews.First(v => v.ViewType == ConstraintsViewType.Design))
                        .Items.FirstOrDefault(c => c.ContainsRuleData(args.RuleData))?.ScopeGroupData?.GroupType;
                    if (!scopeGroupType.HasValue)
                    {
                        scopeGroupType = args.Rule != null
                            ? args.Rule.SupportedScopeGroups.FirstOrDefault()
                            : this.RuleModelService?.GetDefaultService()?.GetRuleSupportedGroups(args.RuleData.RuleType)?.FirstOrDefault();
                    }
                }
            }            
            this.SetPage(args.ViewType, scopeGroupType);
        }

        /// <summary>
        /// Captures only the custom-tier flag and the current design group, which is all Navigate
        /// restores.
        /// </summary>
        public NavigationObject GetNavigationObject()
        {
            return new MainDocumentEditorViewModelNavigationObject(this.IsCustomTier, this.CurrentConstraintsGroup);
        }

        /// <summary>
        /// Replays the snapshot through the public setters. A false flag and a null group are both
        /// ignored, so whichever value is set takes effect, and a group set second wins.
        /// </summary>
        public void Navigate(NavigationObject navigationObject)
        {
            var castedObject = (MainDocumentEditorViewModelNavigationObject)navigationObject;

            this.IsCustomTier = castedObject.IsCustomTier;
            this.CurrentConstraintsGroup = castedObject.CurrentConstraintsGroup;
        }

        /// <summary>
        /// Immutable snapshot type. Navigate accepts only this type and casts to it.
        /// </summary>
        private class MainDocumentEditorViewModelNavigationObject : NavigationObject
        {
            public MainDocumentEditorViewModelNavigationObject(bool isCustomTier, ConstraintsGroup? currentConstraintsGroup)
            {
                this.IsCustomTier = isCustomTier;
                this.CurrentConstraintsGroup = currentConstraintsGroup;
            }

            public bool IsCustomTier { get; }
            public ConstraintsGroup? CurrentConstraintsGroup { get; }
        }
        #endregion Navigation//
    }
}
