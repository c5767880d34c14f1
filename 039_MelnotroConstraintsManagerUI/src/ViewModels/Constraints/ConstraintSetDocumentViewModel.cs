/*
 * Presents constraint sets as one flat, filterable list with a detail pane that switches between
 * set overview, rule overview, where-used links and violations. Initialize must run first: it
 * subscribes to validation, messenger and navigation events, loads the list from the repository,
 * and builds the rule, where-used and selection collections. Changing the current item refills the
 * shared rule and where-used collections. Selecting several real sets turns on comparison mode.
 * Add, edit, remove and rule-insertion paths open dialogs, then apply their changes inside
 * EditingService transactions through weak actions, weak properties and commit callbacks that
 * carry the inverse steps. UnloadData detaches the validation and messenger handlers.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Dialogs;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations;
using Melnotro.ConstraintsManager.Implementation.CrossProbe;
using Melnotro.ConstraintsManager.Infrastructure.ViewModels;
using Melnotro.ConstraintsManager.UI.Messages;
using Melnotro.ConstraintsManager.UI.Models;
using Melnotro.ConstraintsManager.UI.Models.Constraint;
using Melnotro.ConstraintsManager.UI.Models.Rules;
using Melnotro.ConstraintsManager.UI.Properties;
using Melnotro.ConstraintsManager.UI.Repositories.Constraints;
using Melnotro.ConstraintsManager.UI.Services;
using Melnotro.ConstraintsManager.UI.ViewModels.Common;
using Melnotro.ConstraintsManager.UI.ViewModels.Design;
using Melnotro.ConstraintsManager.UI.ViewModels.ManageViolations;
using Melnotro.ConstraintsManager.UI.Views.Constraints;
using Melnotro.ConstraintsManager.Validation;
using Melnotro.ConstraintsManager.Validation.Interfaces;
using Melnotro.Dxp.Interfaces.Documents.Constraints;

namespace Melnotro.ConstraintsManager.UI.ViewModels.Constraints
{
    /// <summary>
    /// Items holds group headers, default sets, custom-model entries and ordinary sets in a single
    /// list, and the code tells them apart by the IsGroup, IsDefault and IsCustomModel flags.
    /// </summary>
    public sealed class ConstraintSetDocumentViewModel : BaseDocumentViewChildViewModel<ConstraintSetModel>, IConstraintSetDocumentViewModel, INavigableObject
    {
        #region Fields
        private ICommand addConstraintCommand;
        private ICommand editConstraintCommand;
        private ICommand enableDisableValidationCommand;
        private ICommand removeConstraintCommand;
        private ICommand navigateToDesignRuleCommand;
        private ICommand clearCurrentRuleCommand;
        private ICollectionView whereUsedCollectionView;
        private string whereUsedSearchString;
        private ICollectionView constraintSetRulesView;
        private BaseRule currentRule;
        private IMainViewModel mainViewModel;
        private ConstraintDetailViewType currentDetailView;
        /// <summary>
        /// Multi-selection bound from the view. Initialize creates it as an
        /// ObservableItemsCollection whose CollectionChanged drives comparison mode.
        /// </summary>
        private ObservableCollectionEx<ConstraintSetModel> selectedItems;
        private OverviewRuleConnectionViewModel overview;
        /// <summary>
        /// Backing list for WhereUsedCollectionView. It is refilled in place on each current-item
        /// change with the repository's links for that set's source.
        /// </summary>
        private readonly ObservableCollectionEx<WhereUsedModel> whereUsedModels = new ObservableCollectionEx<WhereUsedModel>();
        /// <summary>
        /// Rules of the current set. Initialize hands this same instance to Overview, so it is
        /// always cleared and refilled in place rather than replaced.
        /// </summary>
        private readonly ObservableCollectionEx<BaseRule> constraintSetRules = new ObservableCollectionEx<BaseRule>();
        #endregion

        #region Constructor
        public bool IsOverViewActive { get; set; } = true;

        public ConstraintSetDocumentViewModel(IConstraintDocument document, Autofac.ILifetimeScope container)
            : base(document, container)
        {

        }

        /// <summary>
        /// Stores the conclusions of the latest validation brief, or null when the event has no
        /// brief, then refreshes the validation panel bindings.
        /// </summary>
        private void OnDocumentValidationResultsChanged(object sender, ValidationEventArgs e)
        {
            ValidationConclusion = e.ValidationBrief?.Conclusions;
            NotifyValidationPropertiesPanel();
        }
        #endregion

        #region Properties

        /// <summary>
        /// The base repository seen as the constraint-set repository used here for loading, adding,
        /// updating, deleting and where-used queries.
        /// </summary>
        public UI.Repositories.Constraints.ConstraintSetRepository Repository => base.Repository as ConstraintSetRepository;

        /// <summary>
        /// Forwards to the main view model's synchronization command. This needs Initialize to have
        /// received an IMainViewModel.
        /// </summary>
        public void ExecuteSync()
        {
            mainViewModel.SynchronizationCommand.Execute(null);
        }

        /// <summary>
        /// options is taken as the main view model. Any other object leaves mainViewModel null, so
        /// CrossProbeOptions becomes null and IsSyncRequired becomes false.
        /// </summary>
        public override void Initialize(object options = null)
        {
            this.mainViewModel = options as IMainViewModel;
            this.ValidationService.OnDocumentValidationResultsChanged += OnDocumentValidationResultsChanged;
            this.Messenger?.Register<CreateConstraintSetMessage>(this, this.OnCreateConstraintSetHandler);
            this.Messenger?.Register<AddRuleToConstraintSetMessage>(this, this.OnAddRuleToConstraintSetHandler);
            this.NavigationService.OnRuleNavigation += RuleNavigationHandler;

            // Items are loaded before the filter is attached. Loading through GetFlatView also
            // hooks each top-level item's expansion event.
            this.Items.AddRange(this.GetFlatView(this.Repository.GetItems()));
            ItemsView.Filter += OnFilter;
            // The rule overview reads constraintSetRules and hides null and empty rules through
            // OnFilterConstraintSetRule.
            this.Overview = new OverviewRuleConnectionViewModel(constraintSetRules, ConstraintsViewType.Constraints, this.NavigationService, null, OnFilterConstraintSetRule);
            WhereUsedCollectionView = CollectionViewSource.GetDefaultView(this.whereUsedModels);
            // Where-used entries are grouped by Group and sorted by SortIndex first, then by
            // Group. OnWhereUsedFilter matches their names against WhereUsedSearchString.
            WhereUsedCollectionView.GroupDescriptions.Add(new PropertyGroupDescription("Group"));
            WhereUsedCollectionView.SortDescriptions.Add(new SortDescription("SortIndex", ListSortDirection.Ascending));
            WhereUsedCollectionView.SortDescriptions.Add(new SortDescription("Group", ListSortDirection.Ascending));
            WhereUsedCollectionView.Filter += OnWhereUsedFilter;
            // Selection changes re-evaluate IsComparisonMode and feed the comparison view model
            // created just below.
            this.selectedItems = new ObservableItemsCollection<ConstraintSetModel>();
            this.selectedItems.CollectionChanged += OnSelectedItemsChanged;
            this.CompareViewModel = new ConstraintSetCompareViewModel(this.Messenger);
        }

        /// <summary>
        /// Reacts only to navigation aimed at the Constraints view. Among non-default sets, in
        /// Items order, it takes the first rule whose type matches, then selects the set that
        /// contains it and shows the rule overview. CurrentItem is assigned before CurrentRule
        /// because OnCurrentItemChanged remaps CurrentRule from the previous selection. Assigning
        /// CurrentRule afterwards keeps the navigated rule. When no rule matches, CurrentRule ends
        /// up null.
        /// </summary>
        private void RuleNavigationHandler(object sender, NavigateToRuleEventArgs args)
        {
            if (args.ViewType != ConstraintsViewType.Constraints)
            {
                return;
            } 

            var currentRule = this.Items.Where(p => !p.IsDefault).SelectMany(p => p.Rules).FirstOrDefault(x => x?.RuleData?.RuleType == args.RuleData.RuleType);
            var currentItem = this.Items.FirstOrDefault(p => p.Rules.Contains(currentRule));
            this.CurrentItem = currentItem;
            this.CurrentRule = currentRule;
            this.IsRuleOverview = true;
        }

        /// <summary>
        /// Null and empty rules are left out of the overview. Every other rule is shown.
        /// </summary>
        private bool OnFilterConstraintSetRule(BaseRule rule)
        {
            if (rule == null)
            {
                return false;
            }

            if (rule.IsEmpty)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Clears the selection before rebuilding Items from the repository, so
        /// OnCurrentItemChanged runs with no item while the list is replaced.
        /// </summary>
        public override void Reload()
        {
            this.CurrentItem = null;
            this.Items.Clear();
            this.Items.AddRange(this.GetFlatView(this.Repository.GetItems()));
            ItemsView.Refresh();
        }

        /// <summary>
        /// Only real sets count, meaning entries that are neither custom models nor groups. While
        /// two or more are selected, each selection change re-initializes the comparison with
        /// exactly those sets.
        /// </summary>
        private void OnSelectedItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged(nameof(IsComparisonMode));
            if (this.IsComparisonMode)
            {
                this.CompareViewModel.Initialize(this.SelectedItems.Where(x => !x.IsCustomModel && !x.IsGroup).ToArray());
            }
        }

        /// <summary>
        /// Case-insensitive substring match done by lowercasing both sides. For example, the search
        /// "top" keeps "Net_TOP_1". An empty search and objects that are not WhereUsedModel always
        /// pass.
        /// </summary>
        private bool OnWhereUsedFilter(object obj)
        {
            if (obj is WhereUsedModel whereUsed)
            {
                if (!string.IsNullOrEmpty(this.WhereUsedSearchString))
                {
                    return (whereUsed.Name?.ToLower() ?? string.Empty).Contains(this.WhereUsedSearchString?.ToLower());
                }

                return true;
            }

            return true;
        }

        public ConstraintSetCompareViewModel CompareViewModel { get; private set; }

        #region Where used Properties

        public ICollectionView WhereUsedCollectionView
        {
            get => this.whereUsedCollectionView;
            set => this.Set(ref this.whereUsedCollectionView, value);
        }

        public ICollectionView ConstraintSetRulesView
        {
            get => this.constraintSetRulesView;
            set => this.Set(ref this.constraintSetRulesView, value);
        }

        public OverviewRuleConnectionViewModel Overview
        {
            get
            {
                return overview;
            }

            set
            {
                this.Set(ref overview, value);
            }
        }

        /// <summary>
        /// The refresh after storing the value re-runs OnWhereUsedFilter. The view must already
        /// exist, which means Initialize has run.
        /// </summary>
        public string WhereUsedSearchString
        {
            get => this.whereUsedSearchString;
            set
            {
                this.Set(ref this.whereUsedSearchString, value);
                this.WhereUsedCollectionView.Refresh();
            }
        }
        #endregion

        public CrossProbeOptions CrossProbeOptions => this.mainViewModel?.CrossProbeOptions;

        public bool IsSyncRequired => this.mainViewModel?.IsSyncRequired ?? false;

        /// <summary>
        /// True for no selection, a default group header or a custom entry. This is exactly the
        /// case in which OnCurrentItemChanged skips loading rules and where-used links.
        /// </summary>
        public bool IsEmptySelectionMode
        {
            get
            {
                return this.CurrentItem == null || (this.CurrentItem.IsDefault && this.CurrentItem.IsGroup) || this.CurrentItem.IsCustomModel;
            }
        }

        /// <summary>
        /// Counts only selected entries that are neither custom nor group. For example, two sets
        /// plus one group gives a count of 2, so the result is true.
        /// </summary>
        public bool IsComparisonMode
        {
            get { return this.SelectedItems.Count(x => !x.IsCustomModel && !x.IsGroup) > 1; }
        }

        /// <summary>
        /// For a real set, the rule and where-used lists are refilled while their change events are
        /// suppressed for the block. CurrentRule is then remapped by rule type, so a rule of type T
        /// stays in view when switching to another set that has a T rule. If the new set has no
        /// such rule, CurrentRule becomes null and the pane falls back to the set overview.
        /// </summary>
        protected override void OnCurrentItemChanged()
        {
            base.OnCurrentItemChanged();
            if (this.CurrentItem != null)
            {
                if (!this.CurrentItem.IsDefault || !this.CurrentItem.IsGroup)
                {
                    if (!this.CurrentItem.IsCustomModel)
                    {
                        using (this.constraintSetRules.DeclareSuppressChangeEventsBlock())
                        {
                            this.constraintSetRules.Clear();
                            this.constraintSetRules.AddRange(this.CurrentItem.Rules);
                        }

                        using (this.whereUsedModels.DeclareSuppressChangeEventsBlock())
                        {
                            this.whereUsedModels.Clear();
                            this.whereUsedModels.AddRange(this.Repository.GetLinksToTemplate(this.CurrentItem.Source));
                        }

                        if (this.CurrentRule != null)
                        {
                            this.CurrentRule = this.CurrentItem.Rules.FirstOrDefault(x => x?.RuleData?.RuleType == this.CurrentRule?.RuleData?.RuleType);
                        }

                        if (this.CurrentRule == null)
                        {
                            this.IsSetOverview = true;
                        }
                    }
                }
            }

            // Raised on every path, including a null or skipped item, so the empty-selection state
            // and the detail view bindings always update.
            OnPropertyChanged(nameof(IsEmptySelectionMode));
            OnPropertyChanged(nameof(CurrentDetailView));
        }

        /// <summary>
        /// Expands every group before the base handler runs. OnFilter hides children of collapsed
        /// parents, so without this step a matching child inside a collapsed group would stay
        /// hidden during search.
        /// </summary>
        protected override void OnSearchStringChanged()
        {
            foreach (var item in this.Items.Where(x => x.IsGroup))
            {
                if (!item.IsExpanded)
                {
                    item.IsExpanded = true;
                }
            }

            base.OnSearchStringChanged();
        }

        /// <summary>
        /// For every rule of every item, first resets the cached display values and then applies
        /// the new unit system. After that it refreshes the overview and raises the base
        /// unit-change notification.
        /// </summary>
        public override void ChangeUnitSystem()
        {
            foreach (ConstraintSetModel viewmodel in this.Items)
            {
                foreach (BaseRule rule in viewmodel.Rules)
                    {
                    rule.ResetDisplayValues();
                    rule.OnChangeUnitSystem();
                }
            }

            this.Overview.Refresh();
            OnUnitSystemChanged();
        }

        /// <summary>
        /// The four Is...Overview flags are derived from this value. After the new value is stored,
        /// the setter raises change notifications for all four.
        /// </summary>
        public ConstraintDetailViewType CurrentDetailView
        {
            get => this.currentDetailView;
            set => SetAndRun(ref this.currentDetailView, value, () => this.OnCurrentDetailViewChanged(value));
        }

        /// <summary>
        /// All four flags are raised because each one is computed from CurrentDetailView, and any
        /// change can flip two of them at once.
        /// </summary>
        private void OnCurrentDetailViewChanged(ConstraintDetailViewType newDetailView)
        {
            OnPropertyChanged(nameof(IsSetOverview));
            OnPropertyChanged(nameof(IsRuleOverview));
            OnPropertyChanged(nameof(IsWhereUsedOverview));
            OnPropertyChanged(nameof(IsSetViolationOverview));
        }

        public bool IsSetOverview
        {
            get => this.CurrentDetailView == ConstraintDetailViewType.SetOverview;
            set => this.SetDetailViewMode(value, ConstraintDetailViewType.SetOverview);
        }

        public bool IsRuleOverview
        {
            get => this.CurrentDetailView == ConstraintDetailViewType.RuleOverview;
            set => this.SetDetailViewMode(value, ConstraintDetailViewType.RuleOverview);
        }

        public bool IsWhereUsedOverview
        {
            get => this.CurrentDetailView == ConstraintDetailViewType.WhereUsedOverview;
            set => this.SetDetailViewMode(value, ConstraintDetailViewType.WhereUsedOverview);
        }

        public bool IsSetViolationOverview
        {
            get => this.CurrentDetailView == ConstraintDetailViewType.SetViolationOverview;
            set => this.SetDetailViewMode(value, ConstraintDetailViewType.SetViolationOverview);
        }

        /// <summary>
        /// Only a true value switches the mode, and false is ignored. For example, setting
        /// IsRuleOverview to false while the rule overview is showing leaves it showing. This way a
        /// radio-style binding that unchecks the old option cannot blank the pane.
        /// </summary>
        private void SetDetailViewMode(bool value, ConstraintDetailViewType mode)
        {
            if (!value)
            {
                return;
            }

            this.CurrentDetailView = mode;
        }
        #endregion

        #region Multiple selection
        public ObservableCollectionEx<ConstraintSetModel> SelectedItems
        {
            get => this.selectedItems;
            set => Set(ref this.selectedItems, value);
        }

        public BaseRule CurrentRule
        {
            get => this.currentRule;
            set => Set(ref this.currentRule, value);
        }

        #endregion

        #region Add constraint set command
        /// <summary>
        /// The parameter "Manufacturing" or "Design" fixes the kind of the new set, matched without
        /// regard to case. Any other parameter uses the kind of the current item.
        /// </summary>
        public ICommand AddConstraintCommand
        {
            get
            {
                return this.addConstraintCommand ?? (this.addConstraintCommand =
                    new RelayCommand<string>(this.OnAddConstraint, this.CanAddConstraint));
            }
        }

        /// <summary>
        /// For example, "design" is always allowed, while null or any other text is allowed only
        /// when an item is current.
        /// </summary>
        private bool CanAddConstraint(string param)
        {
            if (string.Equals(param, "Manufacturing", StringComparison.InvariantCultureIgnoreCase) || string.Equals(param, "Design", StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }
            
            return this.CurrentItem != null;
        }

        /// <summary>
        /// The kind comes from the parameter, or from the current item when the parameter names
        /// neither kind. The dialog receives that kind's rule catalogue, the existing items and a
        /// unique default name. Only when the dialog returns true is the result tracked and added.
        /// </summary>
        private void OnAddConstraint(string param)
        {
            ConstraintSetKind setKind;
            if (string.Equals(param, "Manufacturing", StringComparison.InvariantCultureIgnoreCase))
            {
                setKind = ConstraintSetKind.Manufacturing;
            }
            else if (string.Equals(param, "Design", StringComparison.InvariantCultureIgnoreCase))
            {
                setKind = ConstraintSetKind.Design;
            }
            else
            {
                if (this.CurrentItem == null)
                {
                    return;
                }

                setKind = this.CurrentItem.Kind;
            }

            var viewModel = new EditConstraintViewModel(
                ConstraintSetType.Single,
                setKind,
                "PCB",
                this.Repository.GetConstraintsRules(setKind),
                this.Items,
                this.Messenger,
                this.GetUniqueConstraintName());
            viewModel.Initialize(this.EditingService, this.ValidationService, this.ViolationService);
            var dialog = new EditConstraintDialog(viewModel);
            if (dialog.ShowDialog() == true)
            {
                AnalyticsService.TrackFeature("ConstraintProfile", "CreateProfile");
                var model = viewModel.GetResult();
                AddConstraintSet(model, setKind);
            }
        }

        /// <summary>
        /// Finds the target set by its source reference and ignores the message if no set matches.
        /// If the set has no rule of the incoming type, a new plain Constraints-view rule is
        /// created in a transaction. Otherwise the existing rule's data is replaced. Confirmation
        /// is asked only when that rule is not empty. Either path selects the set once the
        /// transaction commits.
        /// </summary>
        private void OnAddRuleToConstraintSetHandler(AddRuleToConstraintSetMessage msg)
        {
            var constraintSet = this.Items.FirstOrDefault(x => x.Source == msg.ConstraintSet);
            if (constraintSet == null)
            {
                return;
            }

            var ruleData = msg.RuleData;
            var constraintSetRule = constraintSet.Rules.FirstOrDefault(r => r.GetRuleType() == ruleData.RuleType);
            if (constraintSetRule == null)
            {
                this.EditingService.DoInTransaction(() =>
                {
                    var rule = this.RuleService.CreateRuleByType(ruleData.RuleType);
                    rule.GroupType = ScopeGroupType.None;
                    rule.ViewType = ConstraintsViewType.Constraints;
                    rule.IsAdvancedRule = false;
                    rule.AddRuleData(ruleData, true);
                    constraintSet.AddRuleInTransaction(rule);
                    this.SelectConstraintSetOnCommit(constraintSet);
                });
            }
            else if (constraintSetRule.IsEmpty || Document.DialogsProvider.ShowConfirmDialog($"'{constraintSet.Name}' contains a rule for {this.RuleService.GetRuleTitleByRuleType(ruleData.RuleType)} already.\r\n" +
                $"Are you sure you want to replace the existing rule with a new one?", "Confirm"))
            {
                // When replacing, the old data is detached and the incoming data takes over its
                // name. If there is no old data, the incoming data takes the rule's default name.
                this.EditingService.DoInTransaction(() =>
                {
                    var existingRuleData = constraintSetRule.RuleData;
                    if (existingRuleData != null)
                    {
                        constraintSetRule.RemoveRuleDataFromConstraint(existingRuleData, false);
                        ruleData.Name = existingRuleData.Name;
                    }
                    else
                    {
                        ruleData.Name = constraintSetRule.GetDefaultRuleName();
                    }
                    constraintSetRule.AddRuleDataToConstraint(ruleData, false, null);
                    this.SelectConstraintSetOnCommit(constraintSet);
                });
            }
        }

        /// <summary>
        /// Captures the current item now. On commit, the first callback selects the given set and
        /// navigates to the Constraints page. The second callback puts back the item that was
        /// current at the time of this call.
        /// </summary>
        private void SelectConstraintSetOnCommit(ConstraintSetModel item)
        {
            var oldItem = this.CurrentItem;
            this.EditingService.ExecuteOnCommit(
                this,
                obj =>
                {
                    obj.CurrentItem = item;
                    this.NavigationService.NavigateToPage(ConstraintsViewType.Constraints);
                },
                obj =>
                {
                    obj.CurrentItem = oldItem;
                    this.NavigationService.NavigateToPage(ConstraintsViewType.Constraints);
                });
        }

        /// <summary>
        /// Always creates a Design set. The scope and available group types come from the message,
        /// and the message's rule type is enabled before the dialog opens. After OK, the message's
        /// rule data is applied to the matching rule of the result, if there is one, before the set
        /// is added.
        /// </summary>
        private void OnCreateConstraintSetHandler(CreateConstraintSetMessage message)
        {
            var viewModel = new EditConstraintViewModel(
                ConstraintSetType.Single,
                ConstraintSetKind.Design,
                "PCB",
                this.Repository.GetConstraintsRules(ConstraintSetKind.Design),
                this.Items,
                this.Messenger,
                this.GetUniqueConstraintName())
            {
                ScopeType = message.GroupType,
                AvailableGroupTypes = message.AvailableGroupTypes
            };
            viewModel.Initialize(this.EditingService, this.ValidationService, this.ViolationService);
            var dialog = new EditConstraintDialog(viewModel);
            viewModel.EnableRuleByRuleType(message.RuleData.RuleType);
            if (dialog.ShowDialog() == true)
            {
                var model = viewModel.GetResult();
                var rule = model.Rules.FirstOrDefault(r => r.GetRuleType() == message.RuleData.RuleType);
                rule?.SetRuleData(message.RuleData);
                this.AddConstraintSet(model, ConstraintSetKind.Design);
                this.NavigationService.NavigateToPage(ConstraintsViewType.Constraints);

            }
        }

        /// <summary>
        /// Requires a custom-model entry of the same kind in Items, since First throws if none
        /// exists. If that entry has no parent, nothing is added. Inside one transaction, the new
        /// set is added to the repository, appended to the parent's children and inserted into
        /// Items at the custom entry's index, then made current. Each list change is paired with
        /// its inverse removal. For example, with the custom entry at index 5, the new set lands at
        /// 5 and the custom entry moves to 6.
        /// </summary>
        private void AddConstraintSet(ConstraintSetModel newModel, ConstraintSetKind setKind)
        {
            var customModel = this.Items.First(x => x.Kind == setKind && x.IsCustomModel);
            if (customModel.Parent == null)
            {
                return;
            }

            this.EditingService.DoInTransaction(() =>
            {
                Repository.Add(newModel);
                // The index is read before any insertion, so the new set goes directly ahead of
                // the custom entry.
                var lastIndex = this.Items.IndexOf(customModel);
                this.EditingService.ExecuteWeakAction(
                    customModel.Parent.Children,
                    list => list.Add(newModel),
                    list => list.Remove(newModel));
                newModel.Parent = customModel.Parent;
                this.EditingService.ExecuteWeakAction(
                    this.Items,
                    list => list.Insert(lastIndex, newModel),
                    list => list.Remove(newModel));
                this.EditingService.SetWeakProperty(this, newModel, obj => obj.CurrentItem);
            });
        }

        /// <summary>
        /// Tries "New Constraint 1", "New Constraint 2" and so on, comparing without regard to
        /// case. For example, with "New Constraint 1" and "new constraint 2" present, it returns
        /// "New Constraint 3".
        /// </summary>
        private string GetUniqueConstraintName()
        {
            var i = 1;
            var newName = $"New Constraint {i}";
            while (this.Items.Any(x => string.Equals(x.Name, newName, StringComparison.InvariantCultureIgnoreCase)))
            {
                i++;
                newName = $"New Constraint {i}";
            }

            return newName;
        }
        #endregion

        #region Enable/Disable, when constraint manufacturing only header property changes
        public string EnableDisableHeader
        {
            get
            {
                return this.GetEnableDisableHeader();
            }
        }

        /// <summary>
        /// Shows the Disable text only when the current item's Used is true. False, null or no
        /// current item all show Enable.
        /// </summary>
        private string GetEnableDisableHeader()
        {
            string result = Resources.Enable;
            if (CurrentItem?.Used == true)
            {
                result = Resources.Disable;
            }

            return result;
        }
        #endregion

        #region Edit constraint set command
        public ICommand EditConstraintCommand
        {
            get
            {
                return this.editConstraintCommand ?? (this.editConstraintCommand =
                    new SimpleCommand(this.OnEditConstraint, this.CanEditConstraint));
            }
        }

        public ICommand EnableDisableValidationCommand
        {
            get
            {
                return this.enableDisableValidationCommand ?? (this.enableDisableValidationCommand =
                    new SimpleCommand(this.OnEnableDisableValidationCommand, this.CanEnableDisableValidationConstraint));
            }
        }

        /// <summary>
        /// Raises the header change each time the command's availability is queried, so the Enable
        /// or Disable text follows the current item. The command is available only for a non-custom
        /// manufacturing set.
        /// </summary>
        private bool CanEnableDisableValidationConstraint()
        {
            RaisePropertyChanged("EnableDisableHeader");
            return this.CurrentItem != null && !this.CurrentItem.IsCustomModel && this.CurrentItem.IsManufacturingSet;
        }

        /// <summary>
        /// With several items selected, every selected manufacturing set gets the same new value.
        /// That value is true only when the current item's Used is exactly false. Used true or null
        /// gives false. With one item, Used is toggled, and null counts as false, so it becomes
        /// true. The whole document is then revalidated, and the progress dialog is hidden in
        /// finally even if validation throws.
        /// </summary>
        private void OnEnableDisableValidationCommand()
        {
            if (SelectedItems.Count > 1)
            {
                var selectedManufacturing = this.SelectedItems.Where(p => p.IsManufacturingSet);
                if (selectedManufacturing.Any())
                {
                    var value = CurrentItem.Used == false;

                    foreach (var item in selectedManufacturing)
                    {
                        item.Used = value;
                    }
                }
            }
            else
            {
                CurrentItem.Used = !CurrentItem.Used.GetValueOrDefault();
            }

            DialogService.ShowLoadingProgressDialog(Resources.Dialog_Validating_LoadingTitle, Resources.Dialog_Convert_LoadingDescription);
            try
            {
                ValidationService.ValidateDocument();
            }
            finally
            {
                DialogService.HideLoadingProgressDialog();
            }
        }

        private bool CanEditConstraint()
        {
            return this.CurrentItem != null && !this.CurrentItem.IsCustomModel;
        }

        /// <summary>
        /// Opens the edit dialog on the current set and continues only on OK. Rules whose type is
        /// missing from the edited result are the ones to remove. The repository reports which of
        /// them are still used elsewhere, and then everything is applied in a single transaction.
        /// </summary>
        private void OnEditConstraint()
        {
            if (this.CurrentItem == null)
            {
                return;
            }

            var source = this.CurrentItem;
            var viewModel = new EditConstraintViewModel(source, this.Repository.GetConstraintsRules(source.Kind), this.Items, this.Messenger);
            var dialog = new EditConstraintDialog(viewModel);
            var dialogResult = dialog.ShowDialog();
            if (dialogResult != true)
            {
                return;
            }

            AnalyticsService.TrackFeature("ConstraintProfile", "EditProfile");
            UpdateConstraintSetOperationResult updateResult = null;
            bool? keepAsIs = null;
            var newModel = viewModel.GetResult();

            // For example, if the source has rule types A, B and C and the result has A and C,
            // rulesToRemove is [B].
            RuleType[] sourceRuleTypes = newModel.Rules.Select(x => x.RuleData.RuleType).ToArray();
            BaseRule[] rulesToRemove = source.Rules.Where(x => !sourceRuleTypes.Contains(x.GetRuleType())).ToArray();
            BaseRule[] usedRules = this.Repository.CheckRuleIsUsed(source.Source, rulesToRemove, out WhereUsedModel[] whereUsed).ToArray();

            this.EditingService.DoInTransaction(() =>
            {
                // Used rules need confirmation, and the update runs only if that dialog returns
                // true, with keepAsIs taken from it. Without used rules, the update runs directly.
                if (usedRules.Any())
                {
                    var dialogVM = new DeleteUsedConstraintViewModel(whereUsed, usedRules.Select(x => x.Name), this.Messenger);
                    var dialogView = new RemoveConstraintDialog(dialogVM);
                    dialogResult = dialogView.ShowDialog();
                    if (dialogResult == true)
                    {
                        updateResult = this.Repository.Update(newModel, source) as UpdateConstraintSetOperationResult;
                        keepAsIs = dialogVM.KeepAsIs;
                    }
                }
                else
                {
                    updateResult = this.Repository.Update(newModel, source) as UpdateConstraintSetOperationResult;
                }

                // If the displayed rule is being dropped, it is cleared and the set overview is
                // shown. Both changes go through weak properties inside the transaction.
                if (rulesToRemove.Contains(this.CurrentRule))
                {
                    this.EditingService.SetWeakProperty(this, null, obj => obj.CurrentRule);
                    this.EditingService.SetWeakProperty(this, true, obj => obj.IsSetOverview);
                }

                // The message carries the edited source, the keep-as-is choice and the added and
                // removed rules, which are null when no update result was obtained.
                this.Messenger.Send(new EditConstraintSetMessage(this, source.Source, keepAsIs, updateResult?.AddedRules, updateResult?.RemovedRules));
                // On commit, the shared rule list is refilled from the current item so the
                // overview shows the rules after the update.
                this.EditingService.ExecuteOnCommit(this, obj =>
                {
                    using (obj.constraintSetRules.DeclareSuppressChangeEventsBlock())
                    {
                        obj.constraintSetRules.Clear();
                        obj.constraintSetRules.AddRange(obj.CurrentItem.Rules);
                    }
                });
            });
        }
        #endregion

        #region Navigate to constraint command
        public ICommand NavigateToDesignRuleCommand
        {
            get
            {
                return this.navigateToDesignRuleCommand ?? (this.navigateToDesignRuleCommand =
                    new RelayCommand<WhereUsedModel>(this.NavigateToDesignRule, this.CanNavigateToDesignRule));
            }
        }

        /// <summary>
        /// Opens the Design view at the where-used entry, found by its group type, name and class
        /// flag.
        /// </summary>
        private void NavigateToDesignRule(WhereUsedModel rule)
        {
            if (rule != null)
            {
                this.NavigationService.NavigateToConstraint(ConstraintsViewType.Design, rule.GroupType, rule.Name, rule.IsClass);
            }
        }

        private bool CanNavigateToDesignRule(WhereUsedModel rule)
        {
            return rule != null;
        }
        #endregion

        #region Clear Current Rule Command
        public ICommand ClearCurrentRuleCommand
        {
            get
            {
                return this.clearCurrentRuleCommand ?? (this.clearCurrentRuleCommand = new SimpleCommand(this.ClearCurrentRule));
            }
        }

        /// <summary>
        /// Acts only while the rule overview is showing. It drops the rule and returns the pane to
        /// the set overview.
        /// </summary>
        private void ClearCurrentRule()
        {
            if (this.IsRuleOverview)
            {
                this.CurrentRule = null;
                this.IsSetOverview = true;
            }
        }
        #endregion

        #region Remove constraint set command
        public ICommand RemoveConstraintCommand
        {
            get
            {
                return this.removeConstraintCommand ?? (this.removeConstraintCommand =
                           new SimpleCommand(this.OnRemoveConstraint, this.CanRemoveConstraint));
            }
            
        }

        /// <summary>
        /// Removes entries from the highest index down, so each recorded index stays valid for the
        /// removals that remain. The paired inverse re-inserts each entry at its recorded index.
        /// For example, for entries at 2 and 5, entry 5 is removed first, then entry 2.
        /// </summary>
        private void RemoveItemsInTransaction(IEnumerable<ConstraintSetModel> itemsToRemove)
        {
            var removeItems = itemsToRemove.Select(i => Tuple.Create(i, this.Items.IndexOf(i))).OrderByDescending(x => x.Item2).ToArray();
            foreach (var t in removeItems)
            {
                EditingService.ExecuteWeakAction(Items, list => list.Remove(t.Item1), list => list.Insert(t.Item2, t.Item1));
            }
        }

        /// <summary>
        /// Requires a non-empty selection, a current item and a confirmation that lists every
        /// selected name. The path is chosen by the current item alone. A used, non-manufacturing
        /// set goes through the where-used dialog; every other case deletes directly.
        /// </summary>
        private void OnRemoveConstraint()
        {

            if (SelectedItems == null || SelectedItems.Count == 0 || this.CurrentItem == null || !Document.DialogsProvider.ShowConfirmDialog("Are you sure to delete '" + string.Join(", ", SelectedItems.Select(x => x.Name)) + "'?", "Confirm"))
            {
                return;
            }

            AnalyticsService.TrackFeature("ConstraintProfile", "DeleteProfile");
            var item = this.CurrentItem;

            if (item.Used == true && (!item.IsManufacturingSet))
            {
                // One selected set uses its own links. Several selected sets have their links
                // concatenated.
                WhereUsedModel[] whereUsedModels = SelectedItems.Count == 1 ?
                    this.Repository.GetLinksToTemplate(item.Source) : SelectedItems.SelectMany(x => this.Repository.GetLinksToTemplate(x.Source)).ToArray();

                var viewModel = new DeleteUsedConstraintViewModel(item, whereUsedModels, this.Messenger);
                if (new RemoveConstraintDialog(viewModel).ShowDialog() == true)
                {
                    AnalyticsService.TrackFeatureBoolean("ConstraintProfile", "DeleteUsedProfile", viewModel.KeepAsIs);
                    EditingService.DoInTransaction(() =>
                    {
                        AnalyticsService.TrackFeatureBoolean("ConstraintProfile", "DeleteUsedProfile", viewModel.KeepAsIs);
                        List<ConstraintSetModel> itemsToRemove = new List<ConstraintSetModel>();
                        List<IConstraintData> deletedItems = new List<IConstraintData>();

                        // Only sets that the repository reports as deleted are removed from Items
                        // and reported in the message.
                        foreach (var selectedItem in SelectedItems)
                        {
                            if (Repository.Delete(selectedItem))
                            {
                                itemsToRemove.Add(selectedItem);
                                deletedItems.Add(selectedItem.Source);
                            }
                        }

                        RemoveItemsInTransaction(itemsToRemove);
                        // Sends the sources of the deleted sets together with the keep-as-is
                        // choice. The selection then moves to the first remaining item.
                        this.Messenger.Send(new RemoveConstraintSetMessage(this, deletedItems.ToArray(), viewModel.KeepAsIs));

                        this.EditingService.SetWeakProperty(this, this.Items.FirstOrDefault(), obj => obj.CurrentItem);
                    });
                }
            }
            else
            {
                // This path deletes without a where-used dialog and sends no removal message.
                EditingService.DoInTransaction(() =>
                {

                    List<ConstraintSetModel> itemsToRemove = new List<ConstraintSetModel>();
                    foreach (var selectedItem in SelectedItems)
                    {
                        if (Repository.Delete(selectedItem))
                        {
                            itemsToRemove.Add(selectedItem);
                        }
                    }

                    RemoveItemsInTransaction(itemsToRemove);

                    EditingService.SetWeakProperty(this, this.Items.FirstOrDefault(), obj => obj.CurrentItem);
                });
            }
        }

        /// <summary>
        /// Disabled when there is no current item, an empty selection, any selected default set, or
        /// when the current item is a custom entry or a default group.
        /// </summary>
        private bool CanRemoveConstraint()
        {
            if (this.CurrentItem == null)
            {
                return false;
            }

            return SelectedItems.Count > 0 && !SelectedItems.Any(x =>
                       x.IsDefault || this.CurrentItem.IsCustomModel || (this.CurrentItem.IsDefault && this.CurrentItem.IsGroup));
        }
        #endregion

        /// <summary>
        /// The display name for this view, which AnaliticDisplayName also reuses.
        /// </summary>
        public override string ViewDisplayName => "Technology";

        public override ConstraintsViewType ViewType => ConstraintsViewType.Constraints;

        /// <summary>
        /// Hides sets whose parent set is collapsed. Visible sets must then contain the search
        /// text, compared without regard to case. Objects that are not sets always pass.
        /// </summary>
        private bool OnFilter(object obj)
        {
            if (obj is ConstraintSetModel constraint)
            {
                if (constraint.Parent != null)
                {
                    if (constraint.Parent is ConstraintSetModel parent)
                    {
                        if (!parent.IsExpanded)
                        {
                            return false;
                        }
                    }
                }
                if (!string.IsNullOrEmpty(this.SearchString))
                {
                    return (constraint.Name?.ToLower() ?? string.Empty).Contains(this.SearchString?.ToLower());
                }

                return true;
            }

            return true;
        }

        public override ObjectType GetNotificationObjectType()
        {
            return ObjectType.Constraint;
        }
        public override string AnaliticDisplayName => ViewDisplayName;

        /// <summary>
        /// Flattens the sets one level deep: each top-level item is followed by its direct child
        /// sets. For example, G1 with children a and b, followed by G2, becomes G1, a, b, G2. The
        /// expansion handler is removed before it is added, so repeated reloads leave exactly one
        /// subscription per top-level item.
        /// </summary>
        private IEnumerable<ConstraintSetModel> GetFlatView(ConstraintSetModel[] items)
        {
            var viewModels = new List<ConstraintSetModel>();
            foreach (var item in items)
            {
                viewModels.Add(item);
                item.IsExpandedChanged -= this.OnIsExpandedChanged;
                item.IsExpandedChanged += this.OnIsExpandedChanged;
                foreach (var subItem in item.Children.OfType<ConstraintSetModel>())
                {
                    viewModels.Add(subItem);
                }
            }

            return viewModels;
        }

        /// <summary>
        /// Any expansion change re-runs OnFilter so that children are shown or hidden.
        /// </summary>
        private void OnIsExpandedChanged(object sender, bool e)
        {
            this.ItemsView.Refresh();
        }

        /// <summary>
        /// Detaches the validation and messenger handlers that Initialize registered.
        /// </summary>
        public override void UnloadData()
        {
            this.ValidationService.OnDocumentValidationResultsChanged -= OnDocumentValidationResultsChanged;
            this.Messenger?.Unregister<CreateConstraintSetMessage>(this, this.OnCreateConstraintSetHandler);
            this.Messenger?.Unregister<AddRuleToConstraintSetMessage>(this, this.OnAddRuleToConstraintSetHandler);
        }

        /// <summary>
        /// Pushes each set that is neither default nor custom back through a repository update. It
        /// then falls back to the set overview when no rule is current, and re-runs the
        /// current-item logic to refill the rule and where-used lists.
        /// </summary>
        public override void NotifyViewSelected()
        {
            base.NotifyViewSelected();
            foreach (var viewModel in this.Items.Where(x => !x.IsDefault && !x.IsCustomModel))
            {
                this.Repository.Update(viewModel);
            }

            if (this.CurrentRule == null)
            {
                IsSetOverview = true;
            }

            this.OnCurrentItemChanged();
        }

        /// <summary>
        /// Stores the set's source data rather than the list entry itself.
        /// </summary>
        public NavigationObject GetNavigationObject()
        {
            return new ConstraintSetDocumentViewModelNavigationObject(this.CurrentItem?.Source);
        }

        /// <summary>
        /// Finds the entry whose source is the stored data by reference, and the selection becomes
        /// null when none matches. The cast throws for any other navigation object type.
        /// </summary>
        public void Navigate(NavigationObject navigationObject)
        {
            var navigationObj = (ConstraintSetDocumentViewModelNavigationObject)navigationObject;
            this.CurrentItem = this.Items.FirstOrDefault(i => i.Source == navigationObj.ConstraintData);
        }

        private class ConstraintSetDocumentViewModelNavigationObject : NavigationObject
        {
            public ConstraintSetDocumentViewModelNavigationObject(IConstraintData constraintData)
            {
                this.ConstraintData = constraintData;
            }

            public IConstraintData ConstraintData { get; }
        }
    }
}
