/*
 * Drives the Design tab's grid of constraint models. Initialize loads the repository's models into
 * Items, attaches their events and sets up grouping by ConstraintsType, sorting by VisualOrder and
 * the OnFilter predicate; UnloadData undoes each of those subscriptions. SetConstraintsGroup picks
 * which class type is shown and works out column visibility, which is stored per group in
 * Document.GroupToColumnsVisibility. Selection state runs in a chain: SelectedCells sets
 * CurrentCell and CurrentRule, which sets CurrentRuleData, which sets CurrentRuleDataModel.
 * Commands change data through EditingService transactions or the repository, and the grid rows
 * follow the resulting document change messages in OnDocumentPropertiesChanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;

using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Abstractions.DataProviders;
using Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations;
using Melnotro.ConstraintsManager.Abstractions.Integrations.PcbIntegration;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Implementation.Constraints;
using Melnotro.ConstraintsManager.Implementation.CrossProbe;
using Melnotro.ConstraintsManager.Implementation.Parsers;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Implementation.Scopes;
using Melnotro.ConstraintsManager.Infrastructure.Comparators;
using Melnotro.ConstraintsManager.Messaging;
using Melnotro.ConstraintsManager.ScopeHierarchy;
using Melnotro.ConstraintsManager.UI.CommandLine.Reports;
using Melnotro.ConstraintsManager.UI.Messages;
using Melnotro.ConstraintsManager.UI.Models;
using Melnotro.ConstraintsManager.UI.Models.Design;
using Melnotro.ConstraintsManager.UI.Models.Events;
using Melnotro.ConstraintsManager.UI.Models.Rules;
using Melnotro.ConstraintsManager.UI.Repositories.Design;
using Melnotro.ConstraintsManager.UI.Services;
using Melnotro.ConstraintsManager.UI.ViewModels.GridColumns;
using Melnotro.ConstraintsManager.Validation.Interfaces;
using Melnotro.Controls.Wpf;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Messages;
using Melnotro.Infrastructure.Commands.Types;

using Autofac;

using DevExpress.Mvvm.Native;

namespace Melnotro.ConstraintsManager.UI.ViewModels.Design
{
    /// <summary>
    /// Holds one Design view of a constraint document. It serves as the grid's data source, the
    /// overview-mode source and a navigation target whose position can be captured and restored.
    /// </summary>
    public sealed class DesignDocumentViewModel : BaseDocumentViewChildViewModel<DesignConstraintModel>,
        IDesignOverviewModeSource, IDesignDocumentViewModel, INavigableObject
    {
        /// <summary>
        /// Snapshot of the view position built by GetNavigationObject and read back by Navigate,
        /// which casts to this type. The nested class is private, so Navigate only accepts objects
        /// that this view model created.
        /// </summary>
        private class DesignDocumentViewModelNavigationObject : NavigationObject
        {
            /// <inheritdoc />
            public DesignDocumentViewModelNavigationObject(ConstraintsGroup constraintsGroup,
                                                           string constraintName,
                                                           bool? isClass,
                                                           string ruleName,
                                                           string propertyName,
                                                           IRuleData ruleData)
            {
                ConstraintsGroup = constraintsGroup;
                ConstraintName = constraintName;
                IsClass = isClass;
                RuleName = ruleName;
                PropertyName = propertyName;
                RuleData = ruleData;
            }

            public ConstraintsGroup ConstraintsGroup { get; }

            public string ConstraintName { get; }

            public bool? IsClass { get; }

            public string RuleName { get; }

            public string PropertyName { get; }

            public IRuleData RuleData { get; }
        }

        #region Fields

        private ICommand addSelectedObjectsToClassCommand;
        private ICommand openClassExplorerCommand;
        private ICommand addObjectClassCommand;
        private ICommand editObjectClassCommand;
        private ICommand convertSelectedToAdvancedRuleCommand;
        private ICommand cloneRuleDataCommand;
        private ICommand editRuleDataCommand;
        private ICommand renamedRuleDataCommand;
        private ICommand addRuleConstraintSetCommand;
        private ICommand сreateConstraintSetCommand;
        private ICommand addScopeDataCommand;
        private ICommand removeScopeDataCommand;
        private ICommand addRuleDataCommand;
        private ICommand removeRuleDataCommand;
        private ICommand navigateToConstraintCommand;
        private ICommand addConstraintCommand;
        private ICommand removeConstraintCommand;
        private ICommand crossProbeCommand;

        /// <summary>
        /// Column property name that UpdateActiveCell checks to switch Mode to Validation.
        /// </summary>
        public const string ViolationsColumnName = "Violations";

        private IMainViewModel mainViewModel;
        private IDocumentDefaultsService documentDefaultsService;
        /// <summary>
        /// When false, OnFilter hides every model that is not a root. The ShowChildRules setter
        /// refreshes the view so that a change takes effect.
        /// </summary>
        private bool showChildRules = false;
        /// <summary>
        /// Shared alphanumeric name ordering that FillOrderedScopeGroups uses when it builds the
        /// per-type lists of scope groups.
        /// </summary>
        private static readonly IComparer<string> comparator = new AlphanumericComparator(true);
        private bool isAvailableConstraintSetsByCurrentRule;
        /// <summary>
        /// Lazy copy of Document.AvailableScopes. It is set back to null whenever the document's
        /// scope parts change or a sync state change is reported.
        /// </summary>
        private IReadOnlyDictionary<ScopeType, ObservableCollectionEx<IScopeData>> availableScopes;
        /// <summary>
        /// Cache for AvailableScopeGroups. It is nulled after group switches and after constraints
        /// are added or removed, so the next read recomputes it.
        /// </summary>
        private List<IScopeGroupData> availableScopeGroups;
        private ColumnViewModel currentColumn;
        private bool isActiveObjectName;
        private bool isActiveConstraintSet;
        private OverviewRuleConnectionViewModel activeObjectOverview;
        private NotifyPropertyChangedBase constraintSetPresenter;
        private bool isActiveRule;
        private IEnumerable<object> selectedCells;
        private object currentCell;
        private ObservableCollection<DesignConstraintModel> selectedItems;
        private BaseRule currentRule;
        private IRuleData currentRuleData;
        private RuleDataModel currentRuleDataModel;
        /// <summary>
        /// The group whose class type OnFilter, the commands and the column logic all key on.
        /// SetConstraintsGroup does not store column state while its ClassType is still 0.
        /// </summary>
        private ConstraintsGroup currentConstraintsGroup;
        private bool isCurrentRuleDataEditing;
        /// <summary>
        /// Scope of the column-update message that opened the current batch. It is null when no
        /// batch is open, and only an end message carrying the same scope closes the batch.
        /// </summary>
        private ColumnUpdateScoup? stateColumnUpdate;
        #endregion
        /// <summary>
        /// Maps each grid band to its Id and skips bands with an empty Id. ToDictionary requires
        /// the remaining Ids to be unique.
        /// </summary>
        public DesignDocumentViewModel(IConstraintDocument document, ILifetimeScope container)
            : base(document, container)
        {
            BandNameToBandModelMap = ColumnSetManager.BuildGridBands()
                                                     .Where(x => !string.IsNullOrEmpty(x.Id))
                                                     .ToDictionary(x => x.Id, x => x);
        }
        public override string ViewDisplayName { get; } = "Design";

        public override ConstraintsViewType ViewType { get; } = ConstraintsViewType.Design;

        public override ObjectType GetNotificationObjectType()
        {
            return ObjectType.Design;
        }

        public override string AnaliticDisplayName => null;

        /// <summary>
        /// Search-by-column messages are handled only while this view is the selected one.
        /// Initialize also registers the handler once at startup.
        /// </summary>
        protected override void OnViewSelectedStateChanged()
        {
            if (IsSelected)
            {
                Messenger?.Register<SearchByColumnMessage>(this, OnSearchByColumnMessage);
            }
            else
            {
                Messenger?.Unregister<SearchByColumnMessage>(this, OnSearchByColumnMessage);
            }
        }

        /// <summary>
        /// Fetches the default service lazily from RuleService on first use and reuses it
        /// afterwards.
        /// </summary>
        private IDocumentDefaultsService DocumentDefaultsService =>
            documentDefaultsService ?? (documentDefaultsService = RuleService.GetDefaultService());

        public DesignRepository Repository => base.Repository as DesignRepository;
        public IDialogsProvider DialogsProvider => Document?.DialogsProvider;
        public CrossProbeOptions CrossProbeOptions => mainViewModel?.CrossProbeOptions;
        public bool IsSyncRequired => mainViewModel?.IsSyncRequired ?? false;
        public IDataProvider DataProvider => Document?.DataProvider;

        /// <summary>
        /// Reported again when violation results change and at the end of SetConstraintsGroup, so
        /// bindings re-read it after a group switch.
        /// </summary>
        public bool HasConstraintViolations =>
            Items.Any(x => x.HasConstraintViolations && !x.IsDefault &&
                           x.ConstraintsType.ConstraintsGroup.ClassType != currentConstraintsGroup.ClassType);

        public ICommand AddSelectedObjectsToClassCommand =>
            addSelectedObjectsToClassCommand ?? (addSelectedObjectsToClassCommand = new SimpleCommand(AddSelectedObjectsToClass));

        /// <summary>
        /// Puts the selected plain objects into a new class. The user names the class in a dialog.
        /// On confirm, a scope group of the current class type is created, ResetScopeGroups
        /// re-sorts the groups, and the constraint is added with a "SetAsCurrent" tag so
        /// OnConstraintDataAdded selects the new row. Synchronization runs last. This is async
        /// void, so callers cannot await it.
        /// </summary>
        private async void AddSelectedObjectsToClass()
        {
            IScopeGroupData[] scopeGroupData = SelectedObjects.Select(x => x.ScopeGroupData).ToArray();
            string newClassName = string.Empty;
            // A missing dialog provider reads as a cancelled dialog because of the false fallback.
            if (DialogsProvider?.CreateObjectClassDialog(currentConstraintsGroup.ClassType, out newClassName, objects: scopeGroupData) ??
                false)
            {
                ScopeGroupData group = Repository.CreateScopeGroupData(newClassName, currentConstraintsGroup.ClassType, true);

                ResetScopeGroups();
                var tag = new OperationTag("SetAsCurrent", true);
                Repository.CreateConstraintAndAddToDocument(group, tag);
                if (ShowDefaultRuleValues)
                {
                    RaiseRuleDefaultValuesChanged();
                }
                else
                {
                    RaiseAddedConstraintExternal();
                }
                await Document.DataProvider.RunSynchronization(Document);
            }
        }

        public ICommand OpenClassExplorerCommand =>
            openClassExplorerCommand ?? (openClassExplorerCommand = new SimpleCommand(OpenClassExplorer));

        /// <summary>
        /// Synchronizes after the explorer dialog closes, then re-sorts the scope groups so that
        /// classes changed in the dialog appear.
        /// </summary>
        private async void OpenClassExplorer()
        {
            DialogsProvider?.OpenClassExplorerDialog();
            await Document.DataProvider.RunSynchronization(Document);
            ResetScopeGroups();
        }

        public ICommand AddObjectClassCommand =>
            addObjectClassCommand ?? (addObjectClassCommand = new SimpleCommand(AddObjectClass));

        /// <summary>
        /// The new class name is discarded here. Only synchronization and a re-sort follow a
        /// confirmed dialog.
        /// </summary>
        private async void AddObjectClass()
        {
            if (DialogsProvider?.CreateObjectClassDialog(currentConstraintsGroup.ClassType, out string _) ?? false)
            {
                await Document.DataProvider.RunSynchronization(Document);
                ResetScopeGroups();
            }
        }

        public ICommand EditObjectClassCommand =>
            editObjectClassCommand ??
            (editObjectClassCommand = new SimpleCommand(EditObjectClass, CanEditObjectClass));

        private async void EditObjectClass()
        {
            if (CurrentItem == null)
            {
                return;
            }

            string name = DialogsProvider?.EditObjectClassDialog(CurrentItem.Name, currentConstraintsGroup.ClassType);
            // Renames only when the returned name differs ignoring case. Synchronization and the
            // default-value refresh below run in every case.
            if (CurrentItem?.ScopeGroupData != null && !string.Equals(CurrentItem.Name, name, StringComparison.OrdinalIgnoreCase))
            {
                CurrentItem.ScopeGroupData.Name = name;
                CurrentItem.ActualizeName();
            }

            await Document.DataProvider.RunSynchronization(Document);
            ResetScopeGroups();
            RaiseRuleDefaultValuesChanged();
        }

        /// <summary>
        /// Only class rows can be renamed.
        /// </summary>
        private bool CanEditObjectClass()
        {
            return CurrentItem != null && CurrentItem.IsClass;
        }

        public ICommand ConvertSelectedToAdvancedRuleCommand =>
            convertSelectedToAdvancedRuleCommand ??
            (convertSelectedToAdvancedRuleCommand = new SimpleCommand(ConvertSelectedToAdvanced, CanConvertSelected));

        private bool CanConvertSelected()
        {
            return CurrentRuleData != null && CurrentRule != null && !CurrentRule.IsDefault;
        }

        /// <summary>
        /// Moves the selected rule data out of the current rule into an advanced rule in one
        /// transaction. Locals capture the data first because removing the rule data fires
        /// RuleDataRemovedHandler, which resets CurrentRuleData. The message sent on commit carries
        /// this view as sender, so OnRemoveRuleDataMessage here ignores it and other listeners
        /// reload.
        /// </summary>
        private void ConvertSelectedToAdvanced()
        {
            var ruleData = CurrentRuleData;
            var model = CurrentItem;
            var rule = CurrentRule;
            EditingService.DoInTransaction(() =>
            {
                CurrentRule.RemoveRuleDataFromConstraint(ruleData, true);
                Repository.CreateAdvancedRule(model, rule, ruleData);
                EditingService.ExecuteOnCommit(this,
                                               obj =>
                                               {
                                                   Messenger.Send(new RemoveRuleDataMessage(obj, ruleData));
                                               });
            });
        }

        public ICommand CloneRuleDataCommand =>
            cloneRuleDataCommand ??
            (cloneRuleDataCommand = new RelayCommand<RuleDataModel>(OnCloneRuleData, CanCloneRuleData));

        private bool CanCloneRuleData(RuleDataModel ruleData)
        {
            return CurrentItem != null && CurrentRule != null && ruleData != null && !CurrentRule.IsDefault;
        }

        /// <summary>
        /// Adds a renamed copy of the given rule data to the current rule. For a binary copy, the
        /// copy's measure-to target is read first and its mirror link is removed. Only when the
        /// current rule is binary is it relinked from the current item's scope group to that same
        /// target, and all of this happens in one transaction. Non-binary copies are added outside
        /// a transaction.
        /// </summary>
        private void OnCloneRuleData(RuleDataModel ruleData)
        {
            var copy = ruleData.Source.Copy();
            var ruleService = RuleService.GetDefaultService();
            copy.Name = ruleService.GenerateRuleName(ruleData.Source.RuleType);
            if (copy.IsBinaryRule && copy is BinaryRuleData binaryRuleData && CurrentItem != null)
            {
                EditingService.DoInTransaction(() =>
                {
                    var measureTo = binaryRuleData.MeasureTo;
                    EditingService.ConstraintDataEditor.UnlinkMirroredRule(binaryRuleData);
                    CurrentRule.AddRuleDataToConstraint(copy, true);
                    if (CurrentRule is IBinaryRule)
                    {
                        EditingService.ConstraintDataEditor.LinkMirroredRule(binaryRuleData, CurrentItem.ScopeGroupData, measureTo);
                    }
                });
            }
            else
            {
                CurrentRule.AddRuleDataToConstraint(copy, true);
            }
        }

        public ICommand EditRuleDataCommand =>
            editRuleDataCommand ??
            (editRuleDataCommand = new RelayCommand<RuleDataModel>(OnEditRuleData, CanEditRuleData));

        private bool CanEditRuleData(RuleDataModel ruleData)
        {
            return CurrentRule != null && !CurrentRule.IsDefault && ruleData != null;
        }

        /// <summary>
        /// Makes the given data current and puts the view into rename mode. OnRenamedRuleData
        /// leaves that mode.
        /// </summary>
        private void OnEditRuleData(RuleDataModel ruleData)
        {
            CurrentRuleData = ruleData.Source;
            IsCurrentRuleDataEditing = true;
        }

        public ICommand RenamedRuleDataCommand =>
            renamedRuleDataCommand ??
            (renamedRuleDataCommand = new RelayCommand<string>(OnRenamedRuleData, CanRenamedRuleData));

        private bool CanRenamedRuleData(string newName)
        {
            return CurrentRule != null && !CurrentRule.IsDefault;
        }

        /// <summary>
        /// The new name is not used here. This only ends the editing state that OnEditRuleData
        /// started.
        /// </summary>
        private void OnRenamedRuleData(string newName)
        {
            IsCurrentRuleDataEditing = false;
        }

        public ICommand AddRuleConstraintSetCommand =>
            addRuleConstraintSetCommand ??
            (addRuleConstraintSetCommand = new RelayCommand<IConstraintData>(OnAddRuleConstraintSet));

        /// <summary>
        /// Sends a copy of the current rule data, made with Copy(true) and given the same Layer
        /// scopes, to the constraint set that the user picked.
        /// </summary>
        private void OnAddRuleConstraintSet(IConstraintData constraintSet)
        {
            if (CurrentRuleData != null)
            {
                var copy = currentRuleData.Copy(true);
                FillScopeLayersToRule(copy);
                Messenger.Send(new AddRuleToConstraintSetMessage(this, copy, constraintSet));
            }
        }

        public ICommand СreateConstraintSetCommand =>
            сreateConstraintSetCommand ??
            (сreateConstraintSetCommand = new SimpleCommand(OnСreateConstraintSet, CanСreateConstraint));

        private bool CanСreateConstraint()
        {
            return CurrentRuleData != null;
        }

        /// <summary>
        /// Offers the current rule data as a new constraint set. The first supported scope group
        /// type is the initial choice and all supported types are listed. Nothing is sent when the
        /// rule supports no scope group.
        /// </summary>
        private void OnСreateConstraintSet()
        {
            if (currentRuleData != null && CurrentRule.SupportedScopeGroups.Any())
            {
                var groupType = CurrentRule.SupportedScopeGroups.FirstOrDefault();
                var copy = currentRuleData.Copy(true);
                FillScopeLayersToRule(copy);
                var msg = new CreateConstraintSetMessage(this, groupType, copy)
                {
                    AvailableGroupTypes = CurrentRule?.SupportedScopeGroups?.ToArray()
                };
                Messenger.Send(msg);
            }
        }

        public ICommand EditConstraintCommand => null;

        public ICommand AddScopeDataCommand =>
            addScopeDataCommand ??
            (addScopeDataCommand = new RelayCommand<IScopeData>(OnAddScopeData, data => data != null && CurrentRule != null));

        private void OnAddScopeData(IScopeData scopeData)
        {
            // Changes the current rule's active scope, not a particular rule data item.
            CurrentRule.AddCurrentDataScopePart(scopeData);
        }

        public ICommand RemoveScopeDataCommand =>
            removeScopeDataCommand ??
            (removeScopeDataCommand = new RelayCommand<IScopeData>(OnRemoveScopeData, data => data != null && CurrentRule != null));

        private void OnRemoveScopeData(IScopeData scopeData)
        {
            CurrentRule.RemoveCurrentDataScopePart(scopeData);
        }

        public ICommand AddRuleDataCommand =>
            addRuleDataCommand ?? (addRuleDataCommand = new SimpleCommand(AddRuleData, CanAddRuleData));

        /// <summary>
        /// A default rule can receive data only while it is empty. Example: a default rule that
        /// already has data returns false, while an empty default rule or any non-default rule
        /// returns true.
        /// </summary>
        private bool CanAddRuleData()
        {
            if (CurrentRule == null)
            {
                return false;
            }

            if (CurrentRule.IsDefault && !CurrentRule.IsEmpty)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A default rule gets its value through the default service. Other rules get one more rule
        /// data item, and its count is logged to analytics.
        /// </summary>
        private void AddRuleData()
        {
            EditingService.DoInTransaction(() =>
                                           {
                                               if (CurrentRule.IsDefault)
                                               {
                                                   RuleService.GetDefaultService().CreateDefaultForRule(CurrentRule);
                                                   AnalyticsService.TrackFeature(ViewDisplayName, $"CreateDefaultRule.{CurrentRule.GetRuleType()}");
                                               }
                                               else
                                               {
                                                   CurrentRule.CreateDefaultRuleData(true);
                                                   AnalyticsService.TrackFeatureValue(ViewDisplayName, $"CreateRule.{CurrentRule.GetRuleType()}", CurrentRule.NumberRuleDatas);
                                               }
                                           });
        }

        public ICommand RemoveRuleDataCommand =>
            removeRuleDataCommand ??
            (removeRuleDataCommand = new RelayCommand<RuleDataModel>(OnRemoveRuleData, CanRemoveRuleData));

        /// <summary>
        /// A default rule can lose its data only when AllowEmpty permits an empty default.
        /// </summary>
        private bool CanRemoveRuleData(RuleDataModel ruleData)
        {
            if (CurrentRule == null || ruleData == null)
            {
                return false;
            }

            if (CurrentRule.IsDefault && !CurrentRule.AllowEmpty)
            {
                return false;
            }

            return true;
        }

        private void OnRemoveRuleData(RuleDataModel ruleData)
        {
            EditingService.DoInTransaction(() =>
                                           {
                                               // Drops the default registration for this rule type
                                               // before the data itself is removed, inside the same
                                               // transaction.
                                               if (CurrentRule.IsDefault)
                                               {
                                                   // make isn't default
                                                   RuleService.GetDefaultService().RemoveDefaultForRule(ruleData.Source.RuleType);
                                               }

                                               CurrentRule.RemoveRuleDataFromConstraint(ruleData.Source, true);
                                           });
        }

        /// <inheritdoc />
        public ICommand NavigateToConstraintCommand =>
            navigateToConstraintCommand ?? (navigateToConstraintCommand = new SimpleCommand(NavigateToConstraintMethod));

        /// <summary>
        /// Jumps to the object that a mirrored binary rule measures to. It only acts for mirror
        /// copies taken from a template, and it asks the view to stay on the same column.
        /// </summary>
        private void NavigateToConstraintMethod()
        {
            if (!IsMirrorCopyInheritFromTemplate)
            {
                return;
            }

            if (currentRuleData is BinaryRuleData ruleData && ruleData.MeasureTo != null)
            {
                var isClassType = false;
                // ToScopeGroupType also reports through isClassType whether the target is a class,
                // and that flag is passed on to the navigation event.
                ScopeGroupType? scopeType = ruleData?.MeasureTo?.Type.ToScopeGroupType(out isClassType);
                RaiseNavigateToConstraint(ruleData?.MeasureTo?.Name, isClassType, scopeType, true);
            }
        }

        /// <inheritdoc />
        public ICommand AddConstraintCommand =>
            addConstraintCommand ??
            (addConstraintCommand = new RelayCommand<DesignConstraintModel>(OnAddConstraintCommand, CanAddConstraintCommand));

        /// <summary>
        /// Uses the argument, or CurrentItem when the argument is null. Returns true when an
        /// available scope group of the current class type has no row yet and matches the
        /// constraint's class-or-object kind. Example: if every net class already has a row, adding
        /// a net class returns false.
        /// </summary>
        private bool CanAddConstraintCommand(DesignConstraintModel constraint)
        {
            constraint = constraint ?? CurrentItem;
            if (constraint == null || constraint.ConstraintsType == null)
            {
                return false;
            }

            var availableScopes = Items.Select(x => x.ScopeGroupData);
            var availableGroups = Document.AvailableScopeGroups.ToArray().Except(availableScopes);
            return availableGroups.Where(x => x.GroupType == currentConstraintsGroup.ClassType)
                                  .Any(sc => sc.IsClass == constraint.ConstraintsType.IsClass);
        }

        /// <summary>
        /// Creates no data. It finds the placeholder empty row with GroupNumber 0 for the same
        /// constraints type and class flag, selects that row and raises AddingConstraint so the
        /// view can start entry. Nothing happens when no such placeholder exists.
        /// </summary>
        private void OnAddConstraintCommand(DesignConstraintModel constraint)
        {
            constraint = constraint ?? CurrentItem;
            var model = Items.FirstOrDefault(item => item is EmptyDesignConstraintModel emptyConstraintModel && emptyConstraintModel.GroupNumber == 0 &&
                                                     constraint.ConstraintsType.Equals(item.ConstraintsType) &&
                                                     item.ConstraintsType.IsClass == constraint?.ConstraintsType.IsClass);
            if (model != null)
            {
                AnalyticsService.TrackFeature(ViewDisplayName, "AddObject");
                CurrentItem = model;
                RaiseAddingConstraint();
            }
        }

        /// <inheritdoc />
        public ICommand RemoveConstraintCommand =>
            removeConstraintCommand ??
            (removeConstraintCommand = new RelayCommand<DesignConstraintModel>(OnRemoveConstraintCommand, CanRemoveConstraintCommand));

        /// <summary>
        /// Compares the exact runtime type, so instances of types derived from
        /// DesignConstraintModel cannot be removed.
        /// </summary>
        private bool CanRemoveConstraintCommand(DesignConstraintModel constraint)
        {
            constraint = constraint ?? CurrentItem;
            return constraint?.GetType() == typeof(DesignConstraintModel);
        }

        /// <summary>
        /// After confirmation, removes the constraint's source through the document editor. Items
        /// is not changed here. Rows are dropped in OnConstraintDataRemoved when a removal is
        /// reported through OnDocumentPropertiesChanged.
        /// </summary>
        private void OnRemoveConstraintCommand(DesignConstraintModel constraint)
        {
            constraint = constraint ?? CurrentItem;
            if (!Document.DialogsProvider.ShowConfirmDialog($"Are you sure to delete '{constraint.Name}'?"))
            {
                return;
            }

            AnalyticsService.TrackFeature(ViewDisplayName, "DeleteObject");
            EditingService.ConstraintDocumentEditor.RemoveConstraint(Document, constraint.Source);
        }

        /// <inheritdoc />
        public ICommand CrossProbeCommand =>
            crossProbeCommand ?? (crossProbeCommand = new RelayCommand<object>(CrossProbe, CanCrossProbe));

        /// <summary>
        /// Turns the model's scope group into a parsed description and hands it to the data
        /// provider with the main view model's cross-probe options. Custom and default rows are
        /// skipped.
        /// </summary>
        private void CrossProbe(object model)
        {
            if (model is DesignConstraintModel constraintModel && !constraintModel.IsCustomModel && !constraintModel.IsDefault)
            {
                var description = new ScopeGroupExpressionParser().ParseScopeData(constraintModel.Source);
                DataProvider.CrossProbe(description, CrossProbeOptions);
            }
        }

        private bool CanCrossProbe(object model)
        {
            return model is DesignConstraintModel constraintModel && !constraintModel.IsCustomModel && !constraintModel.IsDefault;
        }

        public bool IsOverViewActive { get; set; } = true;
        /// <summary>
        /// Presenter caches keyed by string that the view fills. This class only exposes them.
        /// </summary>
        public Dictionary<string, ContentPresenter> RuleDetailCacheContentPresenters { get; } = new Dictionary<string, ContentPresenter>();
        public Dictionary<string, ContentPresenter> RuleScopeCacheContentPresenters { get; } = new Dictionary<string, ContentPresenter>();
        public Dictionary<string, ContentPresenter> RuleAdditionalDetailCacheContentPresenters { get; } = new Dictionary<string, ContentPresenter>();

        /// <summary>
        /// Depends on Initialize having received an IMainViewModel in its options.
        /// </summary>
        public void ExecuteSync()
        {
            mainViewModel.SynchronizationCommand.Execute(null);
        }

        /// <summary>
        /// The order matters here. Models are loaded before ResetScopeGroups. selectedItems is
        /// created here, and SelectedObjects reads it. Grouping, sorting and the filter are set
        /// before base.Initialize. Handlers are attached only to the models that are loaded at this
        /// point, and later models get them in OnConstraintDataAdded.
        /// </summary>
        public override void Initialize(object options = null)
        {
            mainViewModel = options as IMainViewModel;

            AddModels(Repository.GetItems());
            ResetScopeGroups();
            selectedItems = new ObservableCollection<DesignConstraintModel>();
            selectedItems.CollectionChanged += OnSelectedItemsChanged;
            Document.AvailableScopePartsChanged += DocumentAvailableScopePartsChanged;

            // Rows are grouped by ConstraintsType, then sorted by ConstraintsType and VisualOrder,
            // so new rows with a higher VisualOrder appear last within their type.
            ItemsView.GroupDescriptions.Add(new PropertyGroupDescription(nameof(DesignConstraintModel.ConstraintsType)));
            ItemsView.SortDescriptions.Add(new SortDescription(nameof(DesignConstraintModel.ConstraintsType), ListSortDirection.Ascending));
            ItemsView.SortDescriptions.Add(new SortDescription(nameof(DesignConstraintModel.VisualOrder), ListSortDirection.Ascending));
            ItemsView.Filter += OnFilter;
            base.Initialize(options);
            Messenger?.Register<BeginColumnUpdateMessage>(this, OnReceivedColumnBeginUpdateMessage);
            Messenger?.Register<EndColumnUpdateMessage>(this, OnReceivedColumnEndUpdateMessage);
            Messenger?.Register<RemoveConstraintSetMessage>(this, OnRemoveConstraintSetMessage);
            Messenger?.Register<EditConstraintSetMessage>(this, OnEditConstraintSetMessage);
            Messenger?.Register<RemoveRuleDataMessage>(this, OnRemoveRuleDataMessage);
            Messenger?.Register<HierarchyChangedMessage>(this, OnHierarchyChangedMessage);
            Messenger?.Register<SearchByColumnMessage>(this, OnSearchByColumnMessage);

            NavigationService.OnConstraintNavigation += ConstraintNavigationHandler;
            NavigationService.OnRuleNavigation += RuleNavigationHandler;
            Items.ForEach(AddConstraintHandlers);
            if (DataProvider != null)
            {
                DataProvider.DataSyncStateChanged += OnSyncStateChanged;
            }

            TrackFeatures();

            ValidationService.OnDocumentValidationResultsChanged += OnDocumentValidationResultsChanged;
            ViolationService.OnDocumentViolationResultsChanged += OnDocumentViolationResultsChanged;
        }

        /// <summary>
        /// Clears the selection first so the setters do not refer to rows that are about to go. It
        /// detaches handlers before clearing Items, then loads fresh models, attaches handlers and
        /// refreshes the view and the cached lists.
        /// </summary>
        public override void Reload()
        {
            CurrentRuleData = null;
            CurrentRule = null;
            CurrentItem = null;
            Items.ForEach(RemoveConstraintHandlers);
            Items.Clear();
            AddModels(Repository.GetItems());
            Items.ForEach(AddConstraintHandlers);
            RefreshItemsView();

            ResetScopeGroups();
            UpdateAvailableItems();
        }

        /// <summary>
        /// Default rows always pass. Other rows must belong to the current class type and, unless
        /// child rules are shown, be roots. The search text is matched case-insensitively against
        /// all rule values, or against one rule value when a column search is active. Example:
        /// search "5mil" with no column matches any row whose combined rule values contain "5mil".
        /// Empty placeholder rows ignore the search.
        /// </summary>
        private bool OnFilter(object obj)
        {
            if (obj is DefaultDesignConstraintModel)
            {
                return true;
            }

            if (obj is DesignConstraintModel constraint)
            {
                if (constraint.ConstraintsType.ConstraintsGroup.ClassType != currentConstraintsGroup.ClassType ||
                    !showChildRules && !constraint.IsRoot)
                {
                    return false;
                }

                if (string.IsNullOrEmpty(SearchString) || obj is EmptyDesignConstraintModel)
                {
                    return true;
                }

                string searchToLower = SearchString.ToLower();
                if (SearchByColumnModel == null)
                {
                    return constraint.GetRuleValues().ToLower().Contains(searchToLower);
                }

                return constraint.GetRuleValue(SearchByColumnModel.PropertyKey, SearchByColumnModel.RuleType).ToLower()
                                 .Contains(searchToLower);
            }

            return true;
        }

        /// <summary>
        /// Clears the cached display values of each rule before telling it about the new unit
        /// system, then notifies the base class.
        /// </summary>
        public override void ChangeUnitSystem()
        {
            foreach (DesignConstraintModel itemModel in Items)
            {
                foreach (BaseRule baseRule in itemModel.Rules)
                {
                    baseRule.ResetDisplayValues();
                    baseRule.OnChangeUnitSystem();
                }
            }

            OnUnitSystemChanged();
        }

        /// <summary>
        /// Logs one analytics value per rule type, counting rule data across all rows. Example:
        /// three Width items and one Clearance item give Rule.Width.Count = 3 and
        /// Rule.Clearance.Count = 1.
        /// </summary>
        private void TrackFeatures()
        {
            if (AnalyticsService.IsEnable)
            {
                var ruleCountGroup = Items.SelectMany(i => i.Rules.SelectMany(r => r.GetRulesData()))
                                          .GroupBy(r => r.RuleType)
                                          .Select(g => new { key = g.Key, Count = g.Count() })
                                          .ToArray();
                foreach (var group in ruleCountGroup)
                {
                    AnalyticsService.TrackFeatureValue(ViewDisplayName, $"Rule.{group.key}.Count", group.Count);
                }
            }
        }

        /// <summary>
        /// Reverses the subscriptions made in Initialize, then detaches model handlers, empties
        /// Items and clears the selection chain.
        /// </summary>
        public override void UnloadData()
        {
            ViolationService.OnDocumentViolationResultsChanged -= OnDocumentViolationResultsChanged;
            ValidationService.OnDocumentValidationResultsChanged -= OnDocumentValidationResultsChanged;
            Document.AvailableScopePartsChanged -= DocumentAvailableScopePartsChanged;
            NavigationService.OnConstraintNavigation -= ConstraintNavigationHandler;
            NavigationService.OnRuleNavigation -= RuleNavigationHandler;
            if (DataProvider != null)
            {
                DataProvider.DataSyncStateChanged -= OnSyncStateChanged;
            }

            if (selectedItems != null)
            {
                selectedItems.CollectionChanged -= OnSelectedItemsChanged;
            }

            Messenger?.Unregister<BeginColumnUpdateMessage>(this, OnReceivedColumnBeginUpdateMessage);
            Messenger?.Unregister<EndColumnUpdateMessage>(this, OnReceivedColumnEndUpdateMessage);
            Messenger?.Unregister<RemoveConstraintSetMessage>(this, OnRemoveConstraintSetMessage);
            Messenger?.Unregister<EditConstraintSetMessage>(this, OnEditConstraintSetMessage);
            Messenger?.Unregister<RemoveRuleDataMessage>(this, OnRemoveRuleDataMessage);
            Messenger?.Unregister<HierarchyChangedMessage>(this, OnHierarchyChangedMessage);
            Messenger?.Unregister<SearchByColumnMessage>(this, OnSearchByColumnMessage);

            Items.ForEach(RemoveConstraintHandlers);
            Items.Clear();
            CurrentRuleData = null;
            CurrentRule = null;
            CurrentItem = null;
        }

        private void OnDocumentViolationResultsChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(nameof(HasConstraintViolations));
        }

        /// <summary>
        /// Selects the row and rule that hold the given rule data, points CurrentColumn at the
        /// matching field and makes that data the rule's active item. Setting SelectedCells then
        /// sets CurrentCell and CurrentRule. Nothing changes when no row holds the data.
        /// </summary>
        private void SetCurrentRuleData(IRuleData ruleData, string propertyName)
        {
            if (!FindRuleData(ruleData, out DesignConstraintModel constraint, out BaseRule rule))
            {
                return;
            }

            CurrentItem = constraint;
            CurrentColumn = GetColumnByRule(rule.Name, propertyName);
            rule.RuleData = ruleData;
            SelectedCells = new[] { rule };
        }

        /// <summary>
        /// Casts sender to BaseRule, so this event has to be raised with the rule as sender. The
        /// new data is selected only when the event asks for it.
        /// </summary>
        private void RuleDataAddedHandler(object sender, RuleDataChangedEventArgs e)
        {
            if (e.SetAsCurrent)
            {
                SetCurrentRuleData(e.RuleData, e.PropertyName);
            }

            RaiseRuleChanged(sender, new RuleChangedEventArgs((BaseRule)sender));
            RaiseRuleDefaultValuesChanged();
        }

        /// <summary>
        /// When a root row with children loses rule data, the child row that held it is removed
        /// from Items. After that, CurrentRuleData falls back to whatever data the current rule now
        /// has active.
        /// </summary>
        private void RuleDataRemovedHandler(object sender, RuleDataChangedEventArgs e)
        {
            var removedRuleData = e.RuleData;
            var constraintModel = Items.FirstOrDefault(c => c.Rules.Any(r => r.GetRulesData().Contains(removedRuleData)));

            if (constraintModel != null && constraintModel.IsRoot &&
                constraintModel.HaveChildren)
            {
                var childToRemove = constraintModel.Children.FirstOrDefault(c => c.Rules.SelectMany(r => r.GetRulesData()).Contains(removedRuleData)) as
                    DesignConstraintModel;
                if (childToRemove != null)
                {
                    Items.Remove(childToRemove);
                }
            }

            CurrentRuleData = CurrentRule?.RuleData;
            RaiseRuleChanged(sender, new RuleChangedEventArgs((BaseRule)sender));
            RaiseRuleDefaultValuesChanged();
        }

        /// <summary>
        /// Selects the constraint set cell of the sender row and shows any columns that now have
        /// data.
        /// </summary>
        private void ConstraintSetChangedHandler(object sender, EventArgs e)
        {
            CurrentCell = ((DesignConstraintModel)sender).ConstraintSet;
            RefreshVisibleColumns();
        }

        private void ShownDialogHandler(object sender, ShownDialogEventArgs args)
        {
            RaiseShownDialog(args);
        }

        private void RuleChangedHandler(object sender, RuleChangedEventArgs arg)
        {
            RaiseRuleChanged(sender, arg);
        }

        private void AddConstraintHandlers(DesignConstraintModel model)
        {
            model.ShownDialog += ShownDialogHandler;
            model.RuleChanged += RuleChangedHandler;
            model.RuleDataAdded += RuleDataAddedHandler;
            model.RuleDataRemoved += RuleDataRemovedHandler;
            model.ConstraintSetChanged += ConstraintSetChangedHandler;
        }

        private void RemoveConstraintHandlers(DesignConstraintModel model)
        {
            model.ShownDialog -= ShownDialogHandler;
            model.RuleChanged -= RuleChangedHandler;
            model.RuleDataAdded -= RuleDataAddedHandler;
            model.RuleDataRemoved -= RuleDataRemovedHandler;
            model.ConstraintSetChanged -= ConstraintSetChangedHandler;
        }

        private void OnSelectedItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged(nameof(SelectedObjects));
            OnPropertyChanged(nameof(IsObjectsSelected));
        }

        private void OnDocumentValidationResultsChanged(object sender, ValidationEventArgs e)
        {
            ValidationConclusion = e.ValidationBrief?.Conclusions;
            NotifyValidationPropertiesPanel();
        }

        private void DocumentAvailableScopePartsChanged(object sender, EventArgs e)
        {
            availableScopes = null;
            UpdateAvailableItems();
        }

        /// <summary>
        /// Sync state events may come from any thread, so the refresh is queued on the UI
        /// dispatcher at Background priority. It is skipped when there is no running Application.
        /// </summary>
        private void OnSyncStateChanged(object sender, EventArgs e)
        {
            Application.Current?.Dispatcher?.BeginInvoke(new Action(() =>
            {
                DocumentAvailableScopePartsChanged(this, EventArgs.Empty);
            }), DispatcherPriority.Background);
        }

        private void UpdateAvailableItems()
        {
            OnPropertyChanged(nameof(AvailableScopeGroups));
            OnPropertyChanged(nameof(AvailableScopes));
            OnPropertyChanged(nameof(AvailableScopesList));
        }

        protected override void OnCurrentItemChanged()
        {
            OnPropertyChanged(nameof(IsEmptySelectionMode));
            base.OnCurrentItemChanged();
        }

        /// <summary>
        /// Copies every Layer scope of the current rule data into the target rule data and adds the
        /// Layer scope part once, before the first copy. It only acts when the current rule
        /// supports layers in constraint profiles.
        /// </summary>
        private void FillScopeLayersToRule(IRuleData rule)
        {
            if (CurrentRule.IsSupportScopePartsLayersInConstraintProfile)
            {
                List<IScopeData> layers = null;
                currentRuleData.ScopeParts.TryGetValue(ScopeType.Layer, out layers);
                if (layers != null)
                {
                    foreach (IScopeData layerPart in layers)
                    {
                        if (!rule.ContainsScopePart(ScopeType.Layer))
                        {
                            rule.AddScopePart(ScopeType.Layer);
                        }

                        rule.AddScopeData(ScopeType.Layer, layerPart);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the sorted per-type lists, drops the cached available groups and notifies
        /// bindings.
        /// </summary>
        private void ResetScopeGroups()
        {
            FillOrderedScopeGroups();
            availableScopeGroups = null;
            OnPropertyChanged(nameof(AvailableScopeGroups));
        }

        public IReadOnlyList<IScopeData> AvailableScopesList => Document.AllAvailableScopes;

        public IEnumerable<ColumnBandViewModel> Columns => BandNameToBandModelMap.Values;
        public Dictionary<string, ColumnBandViewModel> BandNameToBandModelMap { get; private set; }

        public bool ShowChildRules
        {
            get => showChildRules;
            set
            {
                Set(ref showChildRules, value);
                RefreshItemsView();
            }
        }

        public bool IsAvailableConstraintSetsByCurrentRule
        {
            // Also reports false while no rule data is current.
            get => isAvailableConstraintSetsByCurrentRule && CurrentRuleData != null;
            set => Set(ref isAvailableConstraintSetsByCurrentRule, value);
        }

        /// <summary>
        /// Reading this property also sets IsAvailableConstraintSetsByCurrentRule: false with no
        /// rule, otherwise whether any set supports the rule's scope groups. CurrentRule raises a
        /// change for it, which triggers that re-evaluation.
        /// </summary>
        public IConstraintSetData[] AvailableConstraintSetsByCurrentRule
        {
            get
            {
                if (CurrentRule == null)
                {
                    IsAvailableConstraintSetsByCurrentRule = false;
                    return null;
                }

                var constraintSets = Document.GetConstraintSetsByGroupTypes(CurrentRule.SupportedScopeGroups);
                IsAvailableConstraintSetsByCurrentRule = constraintSets.Any();
                return constraintSets;
            }
        }

        public IEnumerable<IConstraintData> AvailableConstraintSets => GetAvailableConstraintSets();

        /// <summary>
        /// Returns the constraint sets of the current class type whose scope group is a set, with
        /// an EmptyConstraintData entry first. Example: two matching sets give three entries. When
        /// no set matches, the list is empty and has no empty entry.
        /// </summary>
        private IEnumerable<IConstraintData> GetAvailableConstraintSets()
        {
            var result = new List<IConstraintData>();
            var constraintSets = Document.ConstraintSets
                                         .Where(x => x.ScopeGroup.GroupType == currentConstraintsGroup.ClassType && x.ScopeGroup.IsSet)
                                         .ToList();
            if (constraintSets.Any())
            {
                result.Add(new EmptyConstraintData());
                result.AddRange(constraintSets);
            }

            return result;
        }

        private readonly Dictionary<ScopeGroupType, List<IScopeGroupData>> sortedGroupTypeToModelMap =
            new Dictionary<ScopeGroupType, List<IScopeGroupData>>();

        /// <summary>
        /// Groups the document's scope groups by type. Items are added in the order of the
        /// name-sorted sequence, so each list is sorted alphanumerically.
        /// </summary>
        private void FillOrderedScopeGroups()
        {
            sortedGroupTypeToModelMap.Clear();
            foreach (var scopeGroupData in Document.AvailableScopeGroups.OrderBy(x => x.Name, comparator))
            {
                if (!sortedGroupTypeToModelMap.ContainsKey(scopeGroupData.GroupType))
                {
                    sortedGroupTypeToModelMap.Add(scopeGroupData.GroupType, new List<IScopeGroupData>());
                }

                sortedGroupTypeToModelMap[scopeGroupData.GroupType].Add(scopeGroupData);
            }
        }

        /// <summary>
        /// Switches the displayed class type. Column changes happen between BeginUpdateColumns and
        /// EndUpdateColumns. The old group's visible columns are stored before the switch, and the
        /// selection and caches are reset after it. Passing the current group does nothing.
        /// </summary>
        public void SetConstraintsGroup(ConstraintsGroup group)
        {
            if (Equals(currentConstraintsGroup, group))
            {
                return;
            }

            AnalyticsService.TrackFeature("DisplayTab", $"{ViewDisplayName}.{currentConstraintsGroup}");
            RaiseBeginUpdateColumns();
            if (currentConstraintsGroup.ClassType != 0)
            {
                StoreColumnsStateForGroup(currentConstraintsGroup);
            }

            currentConstraintsGroup = group;
            foreach (var column in Columns)
            {
                // Availability for the class type comes first, and every later rule can only
                // narrow or widen this result.
                column.IsVisible = ColumnSetManager.IsColumnAvailableForConstraintsGroup(group.ClassType, column.Id);

                // Groups without a class name get only the availability check; stored visibility,
                // default columns and the "has data" rule below all key on DisplayName and are
                // skipped.
                if (string.IsNullOrEmpty(group.DisplayName))
                {
                    continue;
                }

                // Stored visibility from an earlier visit only applies to columns that are
                // available for the group.
                if (column.IsVisible)
                {
                    RestoreColumnStateForGroup(group, column);
                }

                // On a first visit, with nothing stored for this group, every rule column is
                // hidden except the ones named per type. Example: for nets, Clearance and Width
                // stay visible.
                if (!Document.GroupToColumnsVisibility.ContainsKey(group.DisplayName))
                {
                    bool showSomeAnyway = false;
                    if (group.ClassType == ScopeGroupType.Net)
                    {
                        if (column.Id == "Clearance" ||
                            column.Id == "Width")
                        {
                            showSomeAnyway = true;
                        }
                    }

                    if (group.ClassType == ScopeGroupType.DifferentialPair && column.Id == "DiffPairsRouting")
                    {
                        showSomeAnyway = true;
                    }
                    else if (group.ClassType == ScopeGroupType.NetClass && column.Id == "MatchedLengths")
                    {
                        showSomeAnyway = true;
                    }
                    else if (group.ClassType == ScopeGroupType.Polygon && column.Id == "PolygonConnectStyle")
                    {
                        showSomeAnyway = true;
                    }
                    else if (group.ClassType == ScopeGroupType.Component && column.Id == "ComponentClearance")
                    {
                        showSomeAnyway = true;
                    }
                    else if (column.RuleClassType != RuleClassType.None && !showSomeAnyway && column.IsVisible)
                    {
                        column.IsVisible = false;
                    }
                }

                // A hidden column comes back when any row of this group already has data for its
                // rule, so existing values are never hidden.
                if (!column.IsVisible)
                {
                    foreach (var designItem in Items)
                    {
                        if (designItem.ConstraintsType.ConstraintsGroup.Equals(group))
                        {
                            var rule = designItem.Rules.FirstOrDefault(p => p.Name == column.Id);
                            if (rule?.RuleData != null)
                            {
                                column.IsVisible = true;
                                break;
                            }
                        }
                    }
                }
            }

            SelectedCells = null;
            availableScopeGroups = null;
            UpdateAvailableItems();
            NotifyViewChanged();
            RaiseEndUpdateColumns();
            UpdateAvailableConstraintSets();
            CurrentCell = null;
            CurrentRule = null;
            UpdateActiveCell();
            OnPropertyChanged(nameof(HasConstraintViolations));
        }

        /// <summary>
        /// Places a new row after every non-custom row. Example: existing orders 3 and 7 give 8,
        /// and with no such rows the order is 1.
        /// </summary>
        private int GetVisualOrder()
        {
            const int defaultVisualOrder = 1;
            var ordinaryItems = Items.Where(x => !x.IsCustomModel).ToArray();
            return ordinaryItems.Length == 0 ? defaultVisualOrder : ordinaryItems.Max(x => x.VisualOrder) + 1;
        }

        private void UpdateAvailableConstraintSets()
        {
            OnPropertyChanged(nameof(AvailableConstraintSets));
        }

        public void AddConstraint(IScopeGroupData scopeGroupData)
        {
            var tag = new OperationTag("SetAsCurrent", true);
            Repository.CreateConstraintAndAddToDocument(scopeGroupData, tag);
        }

        /// <summary>
        /// Builds a row for constraint data reported as added. Each rule inherits from the matching
        /// rule of the parent row that the scope hierarchy reports, or from the document default
        /// when there is no parent row or the parent lacks that rule. The defaults map must contain
        /// every rule type of the new row.
        /// </summary>
        private void OnConstraintDataAdded(IConstraintData constraintData, OperationTag tag)
        {
            var constraintsType = Document.GetConstraintType(constraintData.ScopeGroup, ConstrainsGroupBuilder.GetConstraintsTypes);
            var model = Repository.CreateDesignConstraintModel(constraintData, constraintsType);
            var scopeHierarchyService = RuleService.GetScopeHierarchyManager();
            Dictionary<RuleType, BaseRule> defaultRulesMap = DocumentDefaultsService.GetDefaultRulesMap();

            var parentScope = scopeHierarchyService.GetParentObject(constraintData.ScopeGroup);
            DesignConstraintModel parent = Items.FirstOrDefault(x => Equals(x.ScopeGroupData, parentScope));

            if (parent != null)
            {
                foreach (BaseRule baseRule in model.Rules)
                {
                    baseRule.ParentRule = parent.FindRule(baseRule.GetRuleType(), out BaseRule parentRule) ? parentRule : defaultRulesMap[baseRule.GetRuleType()];
                }
            }
            else
            {
                foreach (BaseRule baseRule in model.Rules)
                {
                    baseRule.ParentRule = defaultRulesMap[baseRule.GetRuleType()];
                }
            }

            // The row is added and its handlers are attached before its rule data is replayed, so
            // the replay runs against a row that is already in Items.
            model.VisualOrder = GetVisualOrder();
            AddModel(model);
            AddConstraintHandlers(model);

            foreach (var rule in constraintData.Rules)
            {
                model.OnRuleDataAddedToSource(rule, false);
            }

            // The "SetAsCurrent" tag set by AddConstraint and by the class-creation paths selects
            // the new row.
            if (tag.GetParameter("SetAsCurrent", false))
            {
                CurrentItem = model;
            }

            availableScopeGroups = null;
            UpdateAvailableItems();
            RaiseRuleDefaultValuesChanged();
        }

        /// <summary>
        /// Creates a class through the dialog, using the given type and name, then adds and selects
        /// its constraint the same way AddSelectedObjectsToClass does. Cancelling does nothing.
        /// </summary>
        public async void TryCreateConstraintClass(ConstraintsType constraintsType, string className)
        {
            if (!DialogsProvider.CreateObjectClassDialog(constraintsType.ConstraintsGroup.ClassType, out string newClassName, className))
            {
                return;
            }

            ScopeGroupData group = Repository.CreateScopeGroupData(newClassName, currentConstraintsGroup.ClassType, true);

            ResetScopeGroups();
            var tag = new OperationTag("SetAsCurrent", true);
            Repository.CreateConstraintAndAddToDocument(group, tag);
            if (ShowDefaultRuleValues)
            {
                RaiseRuleDefaultValuesChanged();
            }
            else
            {
                RaiseAddedConstraintExternal();
            }
            await Document.DataProvider.RunSynchronization(Document);
        }

        private void OnConstraintDataRemoved(IConstraintData constraintData)
        {
            // ToArray takes a snapshot so that Items can be changed inside the loop. Rows match by
            // reference to their source.
            foreach (var item in Items.Where(i => i.Source == constraintData).ToArray())
            {
                RemoveConstraintHandlers(item);
                Items.Remove(item);
            }

            availableScopeGroups = null;
            UpdateAvailableItems();
        }

        private DesignConstraintModel FindConstraintModel(IConstraintData constraintData)
        {
            return Items.FirstOrDefault(c => Equals(c.Source, constraintData));
        }

        private DesignConstraintModel FindConstraintModel(BaseRule rule)
        {
            return Items.FirstOrDefault(c => c.ContainsRule(rule));
        }

        private DesignConstraintModel FindConstraintModel(IRuleData ruleData)
        {
            return Items.FirstOrDefault(c => c.ContainsRuleData(ruleData));
        }

        /// <summary>
        /// Returns the first row and rule, in Items order, that hold the rule data. Both out values
        /// are null when nothing matches.
        /// </summary>
        private bool FindRuleData(IRuleData ruleData, out DesignConstraintModel constraint, out BaseRule rule)
        {
            foreach (var designConstraintModel in Items)
            {
                foreach (var baseRule in designConstraintModel.Rules)
                {
                    if (baseRule.ContainsRuleData(ruleData))
                    {
                        constraint = designConstraintModel;
                        rule = baseRule;
                        return true;
                    }
                }
            }

            constraint = null;
            rule = null;

            return false;
        }

        private void CurrentRuleOnBinaryScopeChanged(DesignConstraintModel constraintModel)
        {
            RaiseLinkedRuleChanged(constraintModel);
        }

        private void OnConstraintSetDataAdded(IConstraintSetData constraintSetData)
        {
            UpdateAvailableConstraintSets();
        }

        private void OnConstraintSetDataRemoved(IConstraintSetData constraintSetData)
        {
            UpdateAvailableConstraintSets();
        }

        private void AddModel(DesignConstraintModel model)
        {
            AddModels(new[] { model });
        }

        /// <summary>
        /// Materializes the sequence once, initializes each model with the rule and navigation
        /// services, creates a constraint set presenter where a set exists without one, and only
        /// then adds all of them to Items.
        /// </summary>
        private void AddModels(IEnumerable<DesignConstraintModel> models)
        {
            var addedModels = models.ToArray();

            foreach (DesignConstraintModel model in addedModels)
            {
                model.InitializeModel(RuleService, NavigationService);

                if (model.ConstraintSet != null && model.ConstraintSetPresenter == null)
                {
                    model.CreateConstraintSetPresenter();
                }
            }

            Items.AddRange(addedModels);
        }

        /// <summary>
        /// Built on first read from the document's scopes, with one observable collection per scope
        /// type.
        /// </summary>
        public IReadOnlyDictionary<ScopeType, ObservableCollectionEx<IScopeData>> AvailableScopes =>
            availableScopes ?? (availableScopes = Document.AvailableScopes.ToDictionary(x => x.Key, x => new ObservableCollectionEx<IScopeData>(x.Value)));

        public IReadOnlyCollection<IScopeGroupData> AvailableScopeGroups => availableScopeGroups ?? (availableScopeGroups = GetAvailableScopeGroups());

        /// <summary>
        /// Returns the sorted scope groups of the current class type that no constraint uses yet.
        /// The map is refilled if the type is missing, and the type must have at least one
        /// available group for the lookup to succeed.
        /// </summary>
        private List<IScopeGroupData> GetAvailableScopeGroups()
        {
            if (!sortedGroupTypeToModelMap.ContainsKey(currentConstraintsGroup.ClassType))
            {
                FillOrderedScopeGroups();
            }

            var scopeGroupDatas = Document.Constraints.Select(x => x.ScopeGroup).Where(x => x.GroupType == currentConstraintsGroup.ClassType)
                                          .ToArray();
            if (scopeGroupDatas.Length > 0)
            {
                return sortedGroupTypeToModelMap[currentConstraintsGroup.ClassType].Except(scopeGroupDatas).ToList();
            }

            return sortedGroupTypeToModelMap[currentConstraintsGroup.ClassType];
        }

        public ColumnViewModel CurrentColumn
        {
            get => currentColumn;
            set => Set(ref currentColumn, value);
        }

        public bool IsActiveObjectName
        {
            get => isActiveObjectName;
            set
            {
                // Setting true builds a new overview of the current row's non-empty rules. For the
                // default row, only rules that support the current class type are included. With
                // no current row, the overview gets null rules.
                Set(ref isActiveObjectName, value);
                if (value)
                {
                    IList<BaseRule> rules = null;
                    if (CurrentItem != null)
                    {
                        rules = CurrentItem.IsDefault
                                ? CurrentItem.Rules.Where(r => !r.IsEmpty && r.SupportedScopeGroups.Contains(currentConstraintsGroup.ClassType)).ToArray()
                                : CurrentItem.Rules.Where(r => !r.IsEmpty).ToArray();
                    }

                    ActiveObjectOverview = new OverviewRuleConnectionViewModel(rules, ConstraintsViewType.Design, NavigationService, this);
                }
            }
        }

        public bool IsActiveConstraintSet
        {
            get => isActiveConstraintSet;
            set => Set(ref isActiveConstraintSet, value);
        }

        /// <summary>
        /// True when nothing is selected or only the empty placeholder row is selected.
        /// </summary>
        public bool IsEmptySelectionMode => CurrentItem == null || CurrentItem is EmptyDesignConstraintModel;

        public OverviewRuleConnectionViewModel ActiveObjectOverview
        {
            get => activeObjectOverview;
            private set => Set(ref activeObjectOverview, value);
        }

        public NotifyPropertyChangedBase ConstraintSetPresenter
        {
            get => constraintSetPresenter;
            set => Set(ref constraintSetPresenter, value);
        }

        public bool IsActiveRule
        {
            get => isActiveRule;
            set => Set(ref isActiveRule, value);
        }

        /// <summary>
        /// Raises no change notification of its own. The first cell becomes CurrentCell, and
        /// CurrentRule becomes that cell as a rule or null. Assigning null clears only the backing
        /// currentCell field, so UpdateActiveCell does not run and CurrentRule keeps its value.
        /// SetConstraintsGroup clears both explicitly for that reason.
        /// </summary>
        public IEnumerable<object> SelectedCells
        {
            get => selectedCells;
            set
            {
                selectedCells = value;
                if (selectedCells != null)
                {
                    CurrentCell = selectedCells.FirstOrDefault();
                    CurrentRule = CurrentCell as BaseRule;
                }
                else
                {
                    currentCell = null;
                }
            }
        }

        public object CurrentCell
        {
            get => currentCell;
            set
            {
                Set(ref currentCell, value);
                UpdateActiveCell();
            }
        }

        public ObservableCollection<DesignConstraintModel> SelectedItems
        {
            get => selectedItems;
            set => selectedItems = value;
        }

        public bool IsObjectsSelected => SelectedObjects.Any();

        /// <summary>
        /// Builds a new collection on each read, keeping only plain objects: not classes, custom
        /// rows or default rows. It needs Initialize to have created selectedItems.
        /// </summary>
        public ObservableCollection<DesignConstraintModel> SelectedObjects =>
            new ObservableCollection<DesignConstraintModel>(selectedItems.Where(x => !x.IsClass && !x.IsCustomModel && !x.IsDefault));

        public bool IsEmptyCurrentRule => CurrentRule?.IsEmpty ?? true;
        public bool IsDefaultCurrentRule => CurrentRule?.IsDefault ?? false;

        /// <summary>
        /// Changing the rule also makes its active rule data current and refreshes the flags that
        /// depend on the rule.
        /// </summary>
        public BaseRule CurrentRule
        {
            get => currentRule;
            set
            {
                Set(ref currentRule, value);
                CurrentRuleData = currentRule?.RuleData;
                OnPropertyChanged(nameof(IsEmptyCurrentRule));
                OnPropertyChanged(nameof(IsDefaultCurrentRule));
                OnPropertyChanged(nameof(AvailableConstraintSetsByCurrentRule));
            }
        }

        /// <summary>
        /// Looks up the model that wraps the new data among the current rule's models, and makes
        /// the data active on the rule if it is not already. CurrentRuleDataModel assigns back into
        /// this property from its Source, so the two setters feed each other.
        /// </summary>
        public IRuleData CurrentRuleData
        {
            get => currentRuleData;
            set => SetAndRun(ref currentRuleData, value, () =>
            {
                CurrentRuleDataModel = currentRuleData == null
                                           ? null
                                           : currentRule?.RuleDataModels.FirstOrDefault(m => m.Source == currentRuleData);
                if (currentRuleData != null && currentRule != null && currentRule.RuleData != currentRuleData)
                {
                    currentRule.RuleData = currentRuleData;
                }

                OnPropertyChanged(nameof(IsMirrorCopyInheritFromTemplate));
                OnPropertyChanged(nameof(MirrorCopyOriginName));
                OnPropertyChanged(nameof(IsAvailableConstraintSetsByCurrentRule));
                OnPropertyChanged(nameof(IsEmptyCurrentRule));
                OnPropertyChanged(nameof(IsDefaultCurrentRule));
            });
        }

        public RuleDataModel CurrentRuleDataModel
        {
            get => currentRuleDataModel;
            set => SetAndRun(ref currentRuleDataModel, value, () =>
            {
                CurrentRuleData = currentRuleDataModel?.Source;
            });
        }

        /// <inheritdoc />
        public bool IsMirrorCopyInheritFromTemplate => currentRuleData != null && currentRuleData.IsMirrorCopy && currentRuleData.Template != null;

        /// <inheritdoc />
        public string MirrorCopyOriginName
        {
            get
            {
                // Only binary rule data has a measure-to target. Every other case returns an empty
                // string.
                if (currentRuleData is BinaryRuleData data)
                {
                    return data?.MeasureTo?.Name ?? string.Empty;
                }

                return string.Empty;
            }
        }

        public bool ShowDefaultRuleValues
        {
            get => DocumentDefaultsService.ShowDefaultRuleValues;
            // Acts only on a real change. Each row resets its default values, and the event is
            // forced because RaiseRuleDefaultValuesChanged would otherwise stay silent when the
            // option is being turned off.
            set
            {
                if (value != DocumentDefaultsService.ShowDefaultRuleValues)
                {
                    DocumentDefaultsService.ShowDefaultRuleValues = value;
                    OnPropertyChanged(nameof(ShowDefaultRuleValues));

                    foreach (var designConstraintModel in Items)
                    {
                        designConstraintModel.ResetRuleDefaultValues();
                    }

                    RaiseRuleDefaultValuesChanged(true);
                }
            }
        }

        public bool IsCurrentRuleDataEditing
        {
            get => isCurrentRuleDataEditing;
            set => Set(ref isCurrentRuleDataEditing, value);
        }

        public DesignOverviewMode Mode { get; set; }

        public event EventHandler<EventArgs> AddedConstraintExternal;

        private void RaiseAddedConstraintExternal()
        {
            AddedConstraintExternal?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler<EventArgs> RuleDefaultValuesChanged;

        /// <summary>
        /// Stays silent while default values are hidden, unless forced.
        /// </summary>
        private void RaiseRuleDefaultValuesChanged(bool force = false)
        {
            if (ShowDefaultRuleValues || force)
            {
                RuleDefaultValuesChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler<RuleChangedEvengArg> RuleChanged;

        /// <summary>
        /// Re-raises with this view model as sender and wraps the rule in the event argument type
        /// of this class.
        /// </summary>
        private void RaiseRuleChanged(object sender, RuleChangedEventArgs arg)
        {
            RuleChanged?.Invoke(this, new RuleChangedEvengArg(arg.Rule));
        }

        public event EventHandler<EventArgs> BeginUpdateColumns;

        private void RaiseBeginUpdateColumns()
        {
            BeginUpdateColumns?.Invoke(this, new EventArgs());
        }

        public event EventHandler<EventArgs> EndUpdateColumns;

        private void RaiseEndUpdateColumns()
        {
            EndUpdateColumns?.Invoke(this, new EventArgs());
        }

        public event EventHandler<EventArgs> AddingConstraint;

        private void RaiseAddingConstraint()
        {
            AddingConstraint?.Invoke(this, new EventArgs());
        }

        public event EventHandler<Models.Events.NavigationEventArgs> NavigateToConstraint;

        private void RaiseNavigateToConstraint(string name, bool isClass, ScopeGroupType? scopeType = null, bool sameColumn = false)
        {
            NavigateToConstraint?.Invoke(this, new Models.Events.NavigationEventArgs(name, isClass, scopeType, sameColumn));
        }

        private void RaiseNavigateToConstraints(string[] names, bool isClass, ScopeGroupType? scopeType = null, bool sameColumn = false)
        {
            NavigateToConstraint?.Invoke(this, new Models.Events.NavigationEventArgs(names, isClass, scopeType, sameColumn));
        }

        public event EventHandler<ShownDialogEventArgs> ShownDialog;

        private void RaiseShownDialog(ShownDialogEventArgs args)
        {
            ShownDialog?.Invoke(this, args);
        }

        public event EventHandler<NavigationToRuleEventArgs> NavigateToRule;

        private void RaiseNavigateToRule(string fieldName)
        {
            NavigateToRule?.Invoke(this, new NavigationToRuleEventArgs(fieldName));
        }

        public event EventHandler<LinkedRuleChangedEventArgs> LinkedRuleChanged;

        private void RaiseLinkedRuleChanged(DesignConstraintModel model)
        {
            LinkedRuleChanged?.Invoke(this, new LinkedRuleChangedEventArgs(model));
        }

        /// <summary>
        /// Restores a snapshot from GetNavigationObject. It switches the group first, then moves to
        /// the row and rule only when both the name and the class flag were captured.
        /// </summary>
        public void Navigate(NavigationObject navigationObject)
        {
            var target = (DesignDocumentViewModelNavigationObject)navigationObject;
            SetConstraintsGroup(target.ConstraintsGroup);
            if (!string.IsNullOrEmpty(target.ConstraintName) && target.IsClass != null)
            {
                RaiseNavigateToConstraint(target.ConstraintName, target.IsClass.Value);
                DoNavigateToRule(target.RuleName, target.PropertyName, target.RuleData);
            }
        }

        /// <summary>
        /// Derives the panel flags from the current cell and column. On the Name column, a string
        /// or empty cell shows the object overview and switches Mode to Overview, but leaves
        /// Validation mode as it is. The Violations column always switches to Validation. The
        /// constraint set presenter is shown only for constraint set cells.
        /// </summary>
        private void UpdateActiveCell()
        {
            IsActiveConstraintSet = CurrentCell is IConstraintData;
            IsActiveObjectName = false;
            if (CurrentColumn != null)
            {
                if (CurrentColumn.PropertyName == nameof(DesignConstraintModel.Name))
                {
                    if (CurrentCell is string || CurrentCell == null)
                    {
                        if (Mode != DesignOverviewMode.Validation && Mode != DesignOverviewMode.Overview)
                        {
                            Mode = DesignOverviewMode.Overview;
                        }

                        IsActiveObjectName = true;
                    }
                }
                if (CurrentColumn.PropertyName == ViolationsColumnName)
                {
                    Mode = DesignOverviewMode.Validation;
                    IsActiveObjectName = true;
                }
            }

            IsActiveRule = CurrentCell is BaseRule;

            ConstraintSetPresenter = IsActiveConstraintSet ? CurrentItem?.ConstraintSetPresenter : null;
            if (IsActiveConstraintSet)
            {
                CurrentItem?.RefreshConstraintSetPresenter();
            }
        }

        /// <summary>
        /// For rows that use the edited constraint set, rules of removed types drop the template,
        /// keeping values only when KeepAsIs is true, with null treated as false. Rules of added
        /// types take the template's data, and their column is shown. The constraint set list
        /// refreshes on commit.
        /// </summary>
        private void OnEditConstraintSetMessage(EditConstraintSetMessage message)
        {
            var constraints = Items.Where(x => x.ConstraintSet == message.Constraint).ToArray();
            var removedRules = message.RemovedRules;
            if (constraints.Any() && removedRules != null && removedRules.Length > 0)
            {
                foreach (DesignConstraintModel constraint in constraints)
                {
                    var rules = constraint.Rules.Where(r => removedRules.Any(filer => filer.GetRuleType() == r.GetRuleType()));
                    foreach (BaseRule baseRule in rules)
                    {
                        baseRule.ResetRuleTemplate(message.KeepAsIs ?? false);
                    }
                }
            }

            var addedRules = message.AddedRules;
            if (constraints.Any() && addedRules != null && addedRules.Length > 0)
            {
                foreach (DesignConstraintModel constraint in constraints)
                {
                    foreach (var addedRule in addedRules)
                    {
                        foreach (var rule in constraint.Rules.Where(r => r.GetRuleType() == addedRule.GetRuleType()))
                        {
                            if (addedRule?.RuleData != null)
                            {
                                rule.ApplyRuleTemplate(addedRule.RuleData, message.Constraint);
                            }
                        }

                        SetColumnVisibleTrue(addedRule.Name);
                    }
                }
            }

            EditingService.ExecuteOnCommit(this, obj => obj.UpdateAvailableConstraintSets());
        }

        /// <summary>
        /// Nested begin messages are collapsed. Only the first one raises BeginUpdateColumns and
        /// records its scope. Example: begin A, begin B, end B and end A raise one begin and one
        /// end, the end coming with end A.
        /// </summary>
        private void OnReceivedColumnBeginUpdateMessage(BeginColumnUpdateMessage msg)
        {
            if (!stateColumnUpdate.HasValue)
            {
                RaiseBeginUpdateColumns();
            }

            if (!stateColumnUpdate.HasValue)
            {
                stateColumnUpdate = msg.Scoup;
            }
        }

        private void OnReceivedColumnEndUpdateMessage(EndColumnUpdateMessage msg)
        {
            // Closing a batch also stores the current group's visible columns, so column changes
            // made through messages persist per group.
            if (stateColumnUpdate != null && stateColumnUpdate == msg.Scoup)
            {
                RaiseEndUpdateColumns();
                stateColumnUpdate = null;
                StoreColumnsStateForGroup(currentConstraintsGroup);
            }
        }

        /// <summary>
        /// Calls EditingService.CheckTransaction before changing any rows. KeepAsIs keeps the
        /// current values on the affected rows. Otherwise those rows all get one shared
        /// EmptyConstraintData as their set.
        /// </summary>
        private void OnRemoveConstraintSetMessage(RemoveConstraintSetMessage constraintSetMessage)
        {
            EditingService.CheckTransaction();
            var designConstraintModels = Items.Where(x => constraintSetMessage.Constraints.Any(c => c == x.ConstraintSet)).ToArray();
            if (constraintSetMessage.KeepAsIs)
            {
                foreach (var designConstraintModel in designConstraintModels)
                {
                    designConstraintModel.ResetRuleTemplate(true);
                }
            }
            else
            {
                var egmContstraint = new EmptyConstraintData();
                foreach (var designConstraintModel in designConstraintModels)
                {
                    designConstraintModel.ConstraintSet = egmContstraint;
                }
            }
        }

        /// <summary>
        /// Sets up the column search that OnFilter uses. RuleType is 0 when no rule name is given.
        /// </summary>
        private void OnSearchByColumnMessage(SearchByColumnMessage message)
        {
            SearchByColumnModel = new SearchByColumnModel();
            SearchByColumnModel.ColumnName = message.ColumnName;
            SearchByColumnModel.RuleType = string.IsNullOrEmpty(message.RuleName)
                ? 0
                : DocumentDefaultsService.GetRuleTypeByRuleName(message.RuleName);
            SearchByColumnModel.PropertyKey = message.ColumnKey;
        }

        /// <summary>
        /// For each group type, rows are keyed by scope group, and each child-to-parent pair
        /// re-parents the child's rules. A rule takes the parent's matching rule, or the default
        /// for its type, and otherwise stays as it is. Pairs whose child or parent has no row are
        /// skipped.
        /// </summary>
        private void OnHierarchyChangedMessage(HierarchyChangedMessage message)
        {
            var defaultRulesMap = RuleService.GetDefaultService().GetDefaultRulesMap();
            foreach (var changesTypesMap in message.HierarchyMap)
            {
                // ToDictionary requires every row of this group type to have a different scope
                // group.
                var groupsMap = Items.Where(x => x.ScopeGroupData?.GroupType == changesTypesMap.Key)
                                     .ToDictionary(x => x.ScopeGroupData, x => x);
                foreach (var pair in changesTypesMap.Value)
                {
                    if (groupsMap.ContainsKey(pair.Key) && groupsMap.ContainsKey(pair.Value))
                    {
                        var child = groupsMap[pair.Key];
                        var parent = groupsMap[pair.Value];
                        foreach (var baseRule in child.Rules)
                        {
                            if (parent.FindRule(baseRule.GetRuleType(), out BaseRule parentRule))
                            {
                                baseRule.ParentRule = parentRule;
                            }
                            else if (defaultRulesMap.ContainsKey(baseRule.GetRuleType()))
                            {
                                baseRule.ParentRule = defaultRulesMap[baseRule.GetRuleType()];
                            }
                        }
                    }
                }
            }

            RaiseRuleDefaultValuesChanged();
        }

        private void OnRemoveRuleDataMessage(RemoveRuleDataMessage message)
        {
            // Messages this view sent itself are ignored, because its rows are already up to date.
            // Any other sender causes a full reload.
            if (message.Sender == this)
            {
                return;
            }

            Reload();
        }

        protected override void SubscribeOnDocumentContextEvents()
        {
            base.SubscribeOnDocumentContextEvents();
            Document.DocumentContext.AddListener<IBinaryScopeChangeMessage>(this, OnBinaryScopeChanged);
        }

        protected override void UnsubscribeFromDocumentContextEvents()
        {
            Document.DocumentContext.RemoveListener<IBinaryScopeChangeMessage>(this, OnBinaryScopeChanged);
            base.UnsubscribeFromDocumentContextEvents();
        }

        private void OnBinaryScopeChanged(IBinaryScopeChangeMessage message)
        {
            var ruleData = message.RuleData;
            var constraintModel = FindConstraintModel(ruleData);
            if (constraintModel != null)
            {
                CurrentRuleOnBinaryScopeChanged(constraintModel);
            }
        }

        /// <summary>
        /// Handles removals before additions, sets before constraints. Added constraints keep their
        /// operation tag, so a "SetAsCurrent" request reaches OnConstraintDataAdded.
        /// </summary>
        protected override void OnDocumentPropertiesChanged(IObjectPropertiesChangeMessage message)
        {
            base.OnDocumentPropertiesChanged(message);
            foreach (var constraintSetData in message.FindRemovedItems<IConstraintSetData>())
            {
                OnConstraintSetDataRemoved(constraintSetData);
            }

            foreach (var constraintSetData in message.FindAddedItems<IConstraintSetData>())
            {
                OnConstraintSetDataAdded(constraintSetData);
            }

            foreach (var constraint in message.FindRemovedItems<IConstraintData>())
            {
                OnConstraintDataRemoved(constraint);
            }

            foreach (var addInfo in message.FindAddedOrRemovedItems<IConstraintData>(AddOrRemoveOperation.Add))
            {
                OnConstraintDataAdded(addInfo.Item, addInfo.Tag);
            }
        }

        /// <summary>
        /// Only shows columns, never hides them. A hidden column becomes visible once a row of the
        /// current group has data for its rule.
        /// </summary>
        private void RefreshVisibleColumns()
        {
            foreach (var column in Columns)
            {
                if (!column.IsVisible)
                {
                    foreach (var designItem in Items)
                    {
                        if (designItem.ConstraintsType.ConstraintsGroup.Equals(currentConstraintsGroup))
                        {
                            var rule = designItem.Rules.FirstOrDefault(p => p.Name == column.Id);
                            if (rule?.RuleData != null)
                            {
                                column.IsVisible = true;
                                break;
                            }
                        }
                    }
                }
            }

            NotifyViewChanged();
        }

        public bool IsColumnAvailable(ColumnBandViewModel ruleColumn)
        {
            return ColumnSetManager.IsColumnAvailableForConstraintsGroup(currentConstraintsGroup.ClassType, ruleColumn.Id);
        }

        private void SetColumnVisibleTrue(string ruleName)
        {
            var column = Columns.FirstOrDefault(p => p.Id == ruleName);
            if (column != null)
            {
                column.IsVisible = true;
            }
        }

        /// <summary>
        /// Replaces the group's stored list with the ids of the columns that are visible now.
        /// </summary>
        private void StoreColumnsStateForGroup(ConstraintsGroup group)
        {
            if (!Document.GroupToColumnsVisibility.ContainsKey(group.DisplayName))
            {
                Document.GroupToColumnsVisibility.Add(group.DisplayName, new List<string>());
            }
            else
            {
                Document.GroupToColumnsVisibility[group.DisplayName].Clear();
            }

            foreach (var ruleColumn in Columns)
            {
                if (ruleColumn.IsVisible)
                {
                    Document.GroupToColumnsVisibility[group.DisplayName].Add(ruleColumn.Id);
                }
            }
        }

        /// <summary>
        /// When nothing is stored for the group, the column keeps the visibility that
        /// SetConstraintsGroup gave it.
        /// </summary>
        private void RestoreColumnStateForGroup(ConstraintsGroup group, ColumnBandViewModel column)
        {
            if (Document.GroupToColumnsVisibility.ContainsKey(group.DisplayName))
            {
                var columns = Document.GroupToColumnsVisibility[group.DisplayName];
                column.IsVisible = columns.Contains(column.Id);
            }
        }

        /// <summary>
        /// Looks for the child column with the exact field name first, then falls back to the first
        /// child column of the rule's band. Returns null when neither exists.
        /// </summary>
        private ColumnViewModel GetColumnByRule(string ruleName, string propertyName)
        {
            var fieldName = ColumnViewModel.GetFieldPropertyName(ruleName, propertyName);
            var allColumns = Columns.SelectMany(c => c.ChildrenColumns ?? new ObservableCollection<ColumnViewModel>()).ToArray();
            var column = allColumns.FirstOrDefault(c => c.FieldPropertyName == fieldName) ??
                         allColumns.FirstOrDefault(x => x.BandName == ruleName);
            return column;
        }

        private void DoNavigateToRule(string ruleName, string propertyName, IRuleData ruleData)
        {
            CurrentColumn = GetColumnByRule(ruleName, propertyName);
            if (CurrentColumn != null)
            {
                RaiseNavigateToRule(CurrentColumn.FieldPropertyName);
            }

            // A null rule data leaves the current selection as it is.
            if (ruleData != null)
            {
                CurrentRuleData = ruleData;
            }
        }

        private void RuleNavigationHandler(object sender, NavigateToRuleEventArgs args)
        {
            if (args.ViewType != ConstraintsViewType.Design)
            {
                return;
            }

            DoNavigateToRule(args.RuleName, args.PropertyName, args.RuleData);
        }

        /// <summary>
        /// Ignores requests meant for other views. It switches to the requested group, optionally
        /// adds missing rows, then asks the grid to scroll. A list of names takes precedence over a
        /// single name.
        /// </summary>
        private void ConstraintNavigationHandler(object sender, NavigateToConstraintEventArgs args)
        {
            if (args.ViewType != ConstraintsViewType.Design)
            {
                return;
            }

            var groupDescr = EnumHelper<ScopeGroupType>.GetDisplayValue(args.ScopeGroupType);
            var constraintsGroup = new ConstraintsGroup(args.ScopeGroupType, groupDescr);
            SetConstraintsGroup(constraintsGroup);
            if (args.CreateIfNotExist)
            {
                if (args.ConstraintNames != null)
                {
                    foreach (var constraintName in args.ConstraintNames)
                    {
                        TryAddConstraintIfNotExist(constraintName, args.ScopeGroupType, args.IsClass);
                    }

                    RaiseNavigateToConstraints(args.ConstraintNames, args.IsClass);
                }
                else
                {
                    TryAddConstraintIfNotExist(args.ConstraintName, args.ScopeGroupType, args.IsClass);
                    RaiseNavigateToConstraint(args.ConstraintName, args.IsClass);
                }
            }
            else
            {
                if (args.ConstraintNames != null)
                {
                    RaiseNavigateToConstraints(args.ConstraintNames, args.IsClass);
                }
                else
                {
                    RaiseNavigateToConstraint(args.ConstraintName, args.IsClass);
                }
            }
        }

        /// <summary>
        /// Names are compared case-sensitively and must match the class flag too. A row is added
        /// only when the document has an available scope group with that name and kind.
        /// </summary>
        private void TryAddConstraintIfNotExist(string name, ScopeGroupType groupType, bool isClass)
        {
            if (!Items.Any(x => x.IsClass == isClass && string.Equals(x.Name, name)))
            {
                var scopeGroup = Document.GetAvailableScopeGroupsByGroup(groupType)
                                         .FirstOrDefault(x => x.IsClass == isClass && string.Equals(x.Name, name));
                if (scopeGroup != null)
                {
                    AddConstraint(scopeGroup);
                }
            }
        }

        #region INavigableObject

        /// <summary>
        /// Captures the group, the row name and class flag, the rule, the column and the rule data
        /// so that Navigate can return here.
        /// </summary>
        public NavigationObject GetNavigationObject()
        {
            return new DesignDocumentViewModelNavigationObject(currentConstraintsGroup, CurrentItem?.Name, CurrentItem?.IsClass, CurrentRule?.Name,
                                                               CurrentColumn?.PropertyName, CurrentRuleData);
        }

        #endregion
    }
}
