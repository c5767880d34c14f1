/*
 * Presents all rules of one rule type as a flat grid. Advanced rules come first, followed by basic
 * rules, or by clearance matrix rows, creepage rules or Z-axis clearance rules, depending on the
 * type. Row 0 and the row after the last displayed advanced rule are group headers, so every
 * row/item conversion goes through the two index helpers. Structural edits (add, remove, priority
 * change, undo) rebuild the item list with PopulateItems and then RefreshItems, which drops the
 * cached displayed arrays and recomputes header rows. Each rule view model is paired with a
 * scope-expressions view model kept in a dictionary: advanced rules get one when built, other rows
 * get one lazily when first selected.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Helpers;
using DevExpress.Data.Extensions;
using DevExpress.Mvvm;
using DevExpress.Xpf.Data;
using FastWpfGrid;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Comparers;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;
using ConstraintsManager.Contracts.DataModels.Rules.Physical;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.DataModels.XNets;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.Undo.Context;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.Models;
using ConstraintsManager.UI.ViewModels.AllRules.CellsPresenters;
using ConstraintsManager.UI.ViewModels.Common.GridSource;
using ConstraintsManager.UI.ViewModels.Common.Rules;
using ConstraintsManager.UI.ViewModels.Common.Rules.Electrical;
using ConstraintsManager.UI.ViewModels.Common.Rules.HighSpeed;
using ConstraintsManager.UI.ViewModels.Common.Rules.Routing;
using ConstraintsManager.UI.ViewModels.Common.Rules.ScopeExpressions;
using ConstraintsManager.UI.ViewModels.Common.ScopeExpressions;
using ConstraintsManager.UI.ViewModels.Electrical;
using ConstraintsManager.UI.Views.Shared;
using DevExpress.Xpf.Grid;
using ConstraintsManager.UI.Undo;
using ConstraintsManager.Contracts.Undo.ModInfo;

namespace ConstraintsManager.UI.ViewModels.AllRules
{
    // ReSharper disable once ClassNeverInstantiated.Global - instantiated by factory
    public partial class RuleTypeViewModel : 
        BaseGridColumnSource<BaseRuleViewModel>,
        IRuleInfoProvider
    {
        #region Fields

        /// <summary>
        /// Offset that separates per-rule-type domains from DataDomain.AllRules when column sizes
        /// are stored. For a rule type whose enum value is 2, the domain becomes AllRules + 12.
        /// </summary>
        private const int AllRuleDomainDelta = 10;

        /// <summary>
        /// Static readonly, so the brush colour is read once for the type; later resource changes
        /// are not picked up.
        /// </summary>
        private static readonly Color NormalFontColor = ResourceHelper.GetSolidBrushByKey("TextBrush").Color;

        private static readonly Color InvalidFontColor = ResourceHelper.GetSolidBrushByKey("SupplyChainRedBrush").Color;

        /// <summary>
        /// Group 1 captures the non-empty text between the single quotes, which cannot itself
        /// contain a quote: "InDifferentialPair('DP1')" yields "DP1".
        /// </summary>
        private static readonly Regex diffPairScopeExpressionRegex = new Regex(@"InDifferentialPair\('([^']+)'\)");

        private readonly IConstraintDocument document;
        private readonly IViewModelBaseServices services;
        /// <summary>
        /// Rules supplied for this type. EnumerateSupportedRules drops clearance-matrix entries
        /// from them before use.
        /// </summary>
        private readonly IReadOnlyList<IRuleData> rules;
        private string groupTitle;
        private bool isRulesExists = false;
        private string searchString = string.Empty;
        private string name;
        /// <summary>
        /// Cache of the filtered rows in expanded groups. Null means stale; RefreshItems resets it.
        /// </summary>
        private BaseRuleViewModel[] displayedItems;
        /// <summary>
        /// Lazily computed from DisplayedItems and reset together with it.
        /// </summary>
        private int? displayedAdvancedItemsCount;
        /// <summary>
        /// Index 0 is the advanced group and index 1 the basic group. DisplayedItems relies on this
        /// order.
        /// </summary>
        private readonly Group[] expandableGroups =
        {
            new Group(Properties.Resources.ViewModel_AllRules_AdvancedRules),
            new Group(Properties.Resources.ViewModel_AllRules_BasicRules),
        };
        /// <summary>
        /// Placeholder swapped in and out of CurrentScopeExpressionsVm so bindings see a change
        /// even when the same instance is restored.
        /// </summary>
        private readonly SimpleScopeExpressionsViewModel emptyScopeExpressionVm;
        /// <summary>
        /// Source rules whose priority changed in the current batch. The first entry triggers
        /// processing, and the set is cleared after the selection is restored.
        /// </summary>
        private readonly HashSet<IRuleData> rulesWithChangedPriority = new HashSet<IRuleData>();
        /// <summary>
        /// Always holds exactly two rows: 0 and DisplayedAdvancedItemsCount + 1.
        /// </summary>
        private readonly HashSet<int> groupHeaderRows = new HashSet<int>();
        private int selectedItemsCount;
        private int selectedAdvancedItemsCount;
        /// <summary>
        /// Distinct rule view models behind the currently selected cells; header cells excluded.
        /// </summary>
        private readonly List<BaseRuleViewModel> selectedItems = new List<BaseRuleViewModel>();
        private bool areMultipleAdvancedItemsSelected;
        private ICommand openCustomScopeManagerCommand;
        private ICommand addConstraintCommand;
        private IScopeExpressionsViewModel currentScopeExpressionsVm;
        private DataDomain dataDomain;

        #endregion

        #region Constructor

        /// <summary>
        /// Fields, RuleType and the data domain are all set before Initialize runs, because
        /// Initialize registers columns and loads sizes using them.
        /// </summary>
        public RuleTypeViewModel(IConstraintDocument document, RuleGroup ruleGroup, RuleType ruleType, IReadOnlyList<IRuleData> rules, IViewModelBaseServices services) :
            base(services.Messenger, services.UndoManager, services.FeatureSupportInfoProvider)
        {
            this.document = document;
            this.services = services;
            this.rules = rules;
            GroupTitle = LocalizationHelper.GetLocalizedString(ruleGroup);
            Name = LocalizationHelper.GetLocalizedString(ruleType);
            RuleType = ruleType;
            // With ruleType at enum value 4, the domain is AllRules + 10 + 4.
            dataDomain = (DataDomain) ((int) DataDomain.AllRules + AllRuleDomainDelta + (int) ruleType);
            IsReadOnly = services.FeatureSupportInfoProvider.IsReadOnlyMode();

            // Scope-expressions placeholder with empty values, used only to force rebinding.
            this.emptyScopeExpressionVm = new SimpleScopeExpressionsViewModel(string.Empty, string.Empty, services);

            Initialize();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Checks every item, including ones hidden by the search filter or collapsed groups. Items
        /// without validation support never count.
        /// </summary>
        public bool HasInvalidRules => Items.OfType<ISupportValidationViewModel>().Any(i => i.HasValidationError);

        /// <summary>
        /// Counts rows passing the search filter, including those inside collapsed groups, unlike
        /// DisplayedItems. The cast assumes ItemsView is a ListCollectionView.
        /// </summary>
        public int FilteredRulesCount => ((ListCollectionView) ItemsView).Count;

        /// <summary>
        /// Gets a list of rules that are currently displayed in the view.<br/>
        /// Note: This getter must be used only when list of displayed items does not change during execution.
        /// </summary>
        private BaseRuleViewModel[] DisplayedItems =>
            displayedItems ??
            (displayedItems = ItemsView.OfType<BaseRuleViewModel>().Where(r => r.IsAdvancedRule && expandableGroups[0].IsExpanded || !r.IsAdvancedRule && expandableGroups[1].IsExpanded).ToArray());

        /// <summary>
        /// The two header rows are always counted, even when a group is empty or collapsed.
        /// </summary>
        public override int RowCount => DisplayedItems.Length + groupHeaderRows.Count;

        /// <summary>
        /// Gets the number of advanced rules being displayed.<br/>
        /// Note: This getter must be used only when list of displayed items does not change during execution.
        /// </summary>
        private int DisplayedAdvancedItemsCount =>
            displayedAdvancedItemsCount ??
            (displayedAdvancedItemsCount = DisplayedItems.Count(r => r.IsAdvancedRule)).Value;

        /// <summary>
        /// Layout with A displayed advanced rules: row 0 is a header, rows 1..A are advanced, row
        /// A+1 is a header, and later rows are basic. With A = 3, row 2 maps to item 1 and row 5
        /// maps to item 3, the first basic rule. Header rows give meaningless indexes, so callers
        /// must exclude them first.
        /// </summary>
        private int RowIndexToDisplayedItemIndex(int row)
        {
            return row < DisplayedAdvancedItemsCount + 1 ? row - 1 : row - 2;
        }

        /// <summary>
        /// Inverse of RowIndexToDisplayedItemIndex. With A = 3, item 1 maps to row 2 and item 3
        /// maps to row 5, skipping the second header.
        /// </summary>
        private int DisplayedItemIndexToRow(int itemIndex)
        {
            return itemIndex < DisplayedAdvancedItemsCount ? itemIndex + 1 : itemIndex + 2;
        }

        public string Name
        {
            get => this.name;
            private set => Set(ref this.name, value);
        }

        public RuleType RuleType { get; }

        public string GroupTitle
        {
            get => this.groupTitle;
            private set => Set(ref this.groupTitle, value);
        }

        public bool IsRulesExists
        {
            get => this.isRulesExists;
            private set => Set(ref this.isRulesExists, value);
        }

        public string SearchString
        {
            get => this.searchString;
            set
            {
                // Set returns true only when the text actually changes, so retyping the same value
                // does not refilter.
                if (Set(ref this.searchString, value)) RefreshItems();
            }
        }

        /// <summary>
        /// View model per rule. Each rule can have multiple <see cref="ScopeExpressionsViewModel"/>.
        /// </summary>
        public Dictionary<BaseRuleViewModel, IScopeExpressionsViewModel> RulesToScopeExpressionsDictionary { get; private set; }

        public IScopeExpressionsViewModel CurrentScopeExpressionsVm
        {
            get => this.currentScopeExpressionsVm;
            set => Set(ref this.currentScopeExpressionsVm, value);
        }

        private IRepository Repository => services.Repository;

        private IAdvancedDomainRepository AdvancedRepository => Repository.AdvancedDomain;

        public IReadOnlyList<BaseRuleViewModel> SelectedItems => this.selectedItems;

        public int SelectedItemsCount
        {
            get => this.selectedItemsCount;
            private set => Set(ref this.selectedItemsCount, value);
        }

        public int SelectedAdvancedItemsCount
        {
            get => this.selectedAdvancedItemsCount;
            private set
            {
                // The derived flag is updated only when the count changes, which is the only time
                // it can differ.
                if (Set(ref this.selectedAdvancedItemsCount, value))
                {
                    AreMultipleAdvancedItemsSelected = this.selectedAdvancedItemsCount > 1;
                }
            }
        }

        public bool AreMultipleAdvancedItemsSelected
        {
            get => this.areMultipleAdvancedItemsSelected;
            private set => Set(ref this.areMultipleAdvancedItemsSelected, value);
        }

        /// <summary>
        /// Looks only at the supplied rules; default-constraint rules added in PopulateItems are
        /// not considered.
        /// </summary>
        public bool HasAnyAdvanced => EnumerateSupportedRules().Any(rule => rule.IsAdvanced);

        /// <summary>
        /// Created on first access. CanExecute reads IsReadOnly each time it is queried.
        /// </summary>
        public ICommand OpenCustomScopeManagerCommand =>
            this.openCustomScopeManagerCommand ?? (this.openCustomScopeManagerCommand =
                new SimpleCommand(OpenCustomScopeManager, () => !IsReadOnly));

        public ICommand AddConstraintCommand =>
            this.addConstraintCommand ?? (this.addConstraintCommand =
                new SimpleCommand(AddNewCustomRule, () => !IsReadOnly));

        #endregion

        #region Methods

        /// <summary>
        /// Order matters. The dictionary must exist before PopulateItems clears and fills it.
        /// Columns must be registered before the filter runs because the filter reads Columns.
        /// Header rows are computed last, from the filtered view.
        /// </summary>
        public sealed override void Initialize(object options = null)
        {
            base.Initialize(options);
            RulesToScopeExpressionsDictionary = new Dictionary<BaseRuleViewModel, IScopeExpressionsViewModel>();
            services.RuleFactory.RegisterColumns(this, RuleType);
            InitializeColumSizes(this.dataDomain, services.VisualStateService);
            PopulateItems();
            ItemsView.Filter = Filter;
            RefreshGroupHeaderRows();
        }

        /// <summary>
        /// Stored under the per-type domain, so each rule type keeps its own column widths.
        /// </summary>
        public void StoreHeaderSize(IFastGridCellAddress address, int size)
        {
            SaveColumnSize(this.dataDomain, address, size, services.VisualStateService);
        }

        public IReadOnlyDictionary<int, int> GetHeaderSizes()
        {
            return GetColumnSizes(this.dataDomain, services.VisualStateService);
        }

        /// <summary>
        /// The repository call runs inside an undo transaction so the addition is one undoable
        /// step. The list is rebuilt afterwards, and the new rule's first cell is selected only if
        /// it is displayed, meaning it passes the search and its group is expanded.
        /// </summary>
        public void AddNewCustomRule()
        {
            IRuleData addedRule = null;
            var context = CustomRuleModificationContext.Create(string.Format(Properties.Resources.UndoCmdDesc_AddAdvancedRule, Name),
                DataDomain.AllRules, RuleType);
            using (UndoManager.StartTransaction(context))
            {
                addedRule = AdvancedRepository.AddNewCustomRule(document, services.Repository, RuleType);
            }

            PopulateItems();
            RefreshItems();
            // Matched by reference to the source rule, since all view models were just recreated.
            var displayedIndex = DisplayedItems.FindIndex(i => ReferenceEquals(i.GetSourceObject(), addedRule));
            if (displayedIndex >= 0)
            {
                SelectCell(DisplayedItemIndexToRow(displayedIndex), 0);
            }
        }

        /// <summary>
        /// Only advanced rules from the supplied list are toggled; the grid is then refreshed once.
        /// </summary>
        public void SetEnableAdvancedRules(bool enable)
        {
            foreach (var rule in EnumerateSupportedRules().Where(rule => rule.IsAdvanced))
            {
               Repository.Rules.SetEnableRule(rule, enable);
            }

            RefreshItems();
        }

        /// <summary>
        /// A header cell toggles its own group. The refresh then recomputes displayed items and the
        /// second header's position.
        /// </summary>
        private void OnExpandedStateChanged(object sender, EventArgs e)
        {
            if (sender is GroupHeaderCellViewModel groupHeader)
            {
                groupHeader.Expandable.IsExpanded = !groupHeader.Expandable.IsExpanded;
            }

            RefreshItems();
        }

        private void ExpandCollapseAll(bool expand)
        {
            // Expansion flags are changed inside RunGridUpdate, and the item refresh follows once
            // the update block is done.
            RunGridUpdate(() =>
            {
                foreach (var group in expandableGroups)
                {
                    group.IsExpanded = expand;
                }
            });
            RefreshItems();
        }

        /// <summary>
        /// Advanced rules already have an entry from ConstructAndAddRuleViewModel. Other rows get
        /// one built here on first selection and cached until the next PopulateItems. Clearance
        /// rows use the simple view model, fed from the row's two expression strings; every other
        /// type binds to the source rule.
        /// </summary>
        protected override void OnCurrentItemChanged()
        {
            base.OnCurrentItemChanged();
            if (CurrentItem != null)
            {
                if (RulesToScopeExpressionsDictionary.TryGetValue(CurrentItem, out var scopeExpressionsVm))
                {
                    CurrentScopeExpressionsVm = scopeExpressionsVm;
                }
                else
                {
                    IScopeExpressionsViewModel newScopeExpressionsVm;
                    if (CurrentItem.RuleType == RuleType.Clearance)
                    {
                        newScopeExpressionsVm = new SimpleScopeExpressionsViewModel(
                            CurrentItem.ScopeExpressionValue, CurrentItem.ScopeExpression2Value, services);
                    }
                    else
                    {
                        newScopeExpressionsVm = new ScopeExpressionsViewModel(CurrentItem.GetSourceObject(), document, services, this);
                    }

                    RulesToScopeExpressionsDictionary.Add(CurrentItem, newScopeExpressionsVm);
                    CurrentScopeExpressionsVm = newScopeExpressionsVm;
                }
            }
            else
            {
                CurrentScopeExpressionsVm = null;
            }
        }

        /// <summary>
        /// Returns null for cells without a row, for header rows and for rows past the end. Only
        /// then is the row converted to an item index.
        /// </summary>
        private BaseRuleViewModel TryGetRuleViewModel(IFastGridCellAddress cell)
        {
            if (cell.Row.HasValue
                && !groupHeaderRows.Contains(cell.Row.Value)
                && cell.Row.Value < RowCount)
            {
                return DisplayedItems[RowIndexToDisplayedItemIndex(cell.Row.Value)];
            }

            return null;
        }

        public override void SetSelectedCell(IFastGridCellAddress selectedCell)
        {
            CurrentItem = TryGetRuleViewModel(selectedCell);
        }

        /// <summary>
        /// Several cells in one row collapse to a single view model through Distinct, and header
        /// cells are dropped as null.
        /// </summary>
        public override void SetSelectedCells(IFastGridCellAddress[] selectedCells)
        {
            selectedItems.ClearAndAddRange(selectedCells
                .Select(TryGetRuleViewModel)
                .Where(rule => rule != null)
                .Distinct());
            SelectedItemsCount = selectedItems.Count;
            SelectedAdvancedItemsCount = selectedItems.Count(rule => rule.IsAdvancedRule);
        }

        /// <summary>
        /// The live header set is returned, not a copy, so it reflects later RefreshGroupHeaderRows
        /// calls.
        /// </summary>
        public override HashSet<int> GetMergedRows(IFastGridView view)
        {
            return groupHeaderRows;
        }

        /// <summary>
        /// The base handler is still called after ExpandAll or CollapseAll is handled, with handled
        /// already set to true.
        /// </summary>
        public override void HandleCommand(IFastGridView view, IFastGridCellAddress address, object commandParameter, ref bool handled)
        {
            if (Equals(commandParameter, "ExpandAll"))
            {
                ExpandCollapseAll(true);
                handled = true;
            }
            else if (Equals(commandParameter, "CollapseAll"))
            {
                ExpandCollapseAll(false);
                handled = true;
            }

            base.HandleCommand(view, address, commandParameter, ref handled);
        }

        private bool Filter(object item)
        {
            return CheckBySearchFilter(item);
        }

        /// <summary>
        /// Case-insensitive substring match over every column value, read by reflection from the
        /// column's SourceType property. Missing properties and null values are skipped. For
        /// example, search "gnd" matches a column value "GND_1". While a search is active, items
        /// that are not rule view models are hidden.
        /// </summary>
        private bool CheckBySearchFilter(object item)
        {
            if (string.IsNullOrEmpty(SearchString))
            {
                return true;
            }

            if (item is BaseRuleViewModel target)
            {
                foreach (var col in Columns)
                {
                    var fieldValue = col.SourceType.GetProperty(col.FieldName)?.GetValue(target)?.ToString();
                    if (fieldValue != null && fieldValue.ToLower().Contains(SearchString.ToLower()))
                    {
                        // showing any row that has matching searched data
                        return true;
                    }
                }
            }

            return false;
        }

        private IEnumerable<IRuleData> EnumerateSupportedRules()
        {
            // Exclude "channel to channel" rule
            return rules.Where(r => r is not IClearanceMatrixData);
        }

        /// <summary>
        /// Detaches handlers from the old items first; otherwise rebuilt lists would stack
        /// duplicate subscriptions on the same source rules. A HashSet merges the supplied rules
        /// with the matching default rules, so a default already in the list is added once.
        /// </summary>
        private void PopulateItems()
        {
            foreach (var item in Items)
            {
                item.PropertyChanged -= OnPropertyChanged;
                var source = item.GetSourceObject();
                if (source != null)
                {
                    source.ScopeExpressionChanged -= RuleDataOnScopeExpressionChanged;
                }
            }

            Items.Clear();
            RulesToScopeExpressionsDictionary.Clear();

            var allRules = new HashSet<IRuleData>(EnumerateSupportedRules());

            // Each default constraint contributes its rule for this type, if it has one.
            TryAddDefaultRuleToList(document.DefaultPhysicalConstraint.RulesByTypeMap, allRules);
            TryAddDefaultRuleToList(document.DefaultElectricalNetsConstraint.RulesByTypeMap, allRules);
            TryAddDefaultRuleToList(document.DefaultElectricalDiffPairsConstraint.RulesByTypeMap, allRules);

            // The collection does not raise a change notification for each item while the list is
            // being built.
            using (Items.DeclareSuppressChangeEventsBlock())
            {
                var sortedByPriority = allRules.GroupBy(r => r.IsAdvanced).ToList();

                var advancedRulesList = sortedByPriority.FirstOrDefault(g => g.Key == true);
                // Counts the advanced rules added; clearance matrix numbering starts just after
                // this count.
                ushort priority = 0;
                if (advancedRulesList != null)
                {
                    foreach (var item in advancedRulesList.OrderBy(r => r.Priority))
                    {
                        ConstructAndAddRuleViewModel(item);
                        ++priority;
                    }
                }

                // Electrical   Clearance   Matrix
                if (RuleType == RuleType.Clearance)
                {
                    // Clearance rows are built per scope pair from the unpacked groups rather than
                    // from the rule list, so basic clearance rules themselves are not listed.
                    var comparer = new ScopeDataComparer();
                    var matrices = new List<ClearancesMatrixViewModel>();
                    var equalityComparer = ScopeDataEqualityComparer.InstanceIgnoreIdentity;
                    var addedScopeDictionary = new Dictionary<IScopeData, HashSet<IScopeData>>(equalityComparer);
                    // Sorting by scope a-z to calculate and show groups with same priorities.
                    foreach (var item in Repository.Groups.UnpackGroups(document, false).OrderBy(x => x.Key, comparer))
                    {
                        var fromScope = item.Key;
                        foreach (var ruleDictionaryItem in
                                 item.Value.ScopesToClearanceRulesMap.OrderBy(x => x.Key, comparer))
                        {
                            var toScope = ruleDictionaryItem.Key;
                            var ruleMap = ruleDictionaryItem.Value;

                            if (!addedScopeDictionary.TryGetValue(fromScope, out var rightArgumentHashSet))
                            {
                                addedScopeDictionary[fromScope] = rightArgumentHashSet =
                                    new HashSet<IScopeData>(equalityComparer);
                            }

                            // The dictionary records each pair in both directions. Once (A, B) is
                            // added, both (A, B) and (B, A) are skipped. Scope equality ignores
                            // identity.
                            if (!rightArgumentHashSet.Add(toScope)) continue;
                            if (!addedScopeDictionary.TryGetValue(toScope, out var leftArgumentHashSet))
                            {
                                addedScopeDictionary[toScope] =
                                    leftArgumentHashSet = new HashSet<IScopeData>(equalityComparer);
                            }

                            leftArgumentHashSet.Add(fromScope);
                        
                            var viewModel = new ClearancesMatrixViewModel(services.Messenger, fromScope, toScope, ruleMap, Repository, UndoManager);
                            matrices.Add(viewModel);
                        }
                    }

                    // After sorting, numbers start at advanced count + 1 and increase only when
                    // the from or to scope differs from the previous row. With two advanced rules
                    // and pairs (A,B), (A,B), (A,C), the numbers are 3, 3, 4.
                    if (matrices.Count > 0)
                    {
                        matrices = matrices.OrderBy(x => x.FromScopeData, comparer)
                            .ThenBy(x => x.ToScopeData, comparer).ToList();
                        // The prefix increment also advances priority itself.
                        var delimitersCount = ++priority;
                        matrices[0].Priority = delimitersCount;
                        for (var i = 1; i < matrices.Count; i++)
                        {
                            if (comparer.Compare(matrices[i - 1].FromScopeData, matrices[i].FromScopeData) != 0 ||
                                comparer.Compare(matrices[i - 1].ToScopeData, matrices[i].ToScopeData) != 0)
                            {
                                ++delimitersCount;
                            }

                            matrices[i].Priority = delimitersCount;
                        }

                        Items.AddRange(matrices);
                    }
                }
                // Electrical   Creepage   Matrix
                else if (RuleType == RuleType.Creepage)
                {
                    // The same rule reachable from several scopes is listed once through Distinct,
                    // then ordered by priority. As with clearance, basic rules from allRules are
                    // not added in this branch.
                    foreach (var item in Repository.Groups.UnpackGroups(document, false).Values.SelectMany(c => c.ScopesToCreepageRulesMap.Values).Distinct().OrderBy(r => r.Priority))
                    {
                        ConstructAndAddRuleViewModel(item);
                    }
                }
                // Physical   Z-Axis Clearance   List
                else if (RuleType == RuleType.PhysicalZAxisClearance)
                {
                    foreach (var item in Repository.Groups.UnpackGroups(document, false).Values.SelectMany(c => c.ScopesToZAxisClearanceRulesMap.Values).Distinct().OrderBy(r => r.Priority))
                    {
                        ConstructAndAddRuleViewModel(item);
                    }
                }
                else
                {
                    // Basic rules go through ConstructAndAddBasicRuleViewModel so
                    // differential-pair expressions can be expanded into one row per net pair.
                    var basicRulesList = sortedByPriority.FirstOrDefault(g => g.Key == false);
                    if (basicRulesList != null)
                    {
                        foreach (var item in basicRulesList.OrderBy(r => r.Priority))
                        {
                            ConstructAndAddBasicRuleViewModel(item);
                        }
                    }
                }
            }

            // Based on the rule set only, so a clearance view with matrix rows but no clearance
            // rules still reports false.
            IsRulesExists = allRules.Any();
        }

        /// <summary>
        /// In the basic constraint, regular expressions are created as appropriate.
        /// </summary>
        /// <param name="ruleData"></param>
        private void ConstructAndAddBasicRuleViewModel(IRuleData ruleData)
        {
            // A null expression is matched as empty and never succeeds, so the rule is added
            // unchanged.
            var regexMatch = diffPairScopeExpressionRegex.Match(ruleData.ScopeExpressionValue ?? string.Empty);
            if (regexMatch.Success)
            {
                var diffPairName = regexMatch.Groups[1].Value;
                // The first diff pair whose scope name matches, ignoring case. If none matches, or
                // it has no scope map, the original rule is added unchanged.
                var existedXNetDiffPair = document.XNetDiffPairs.FirstOrDefault(x => x.Scope.Name.Equals(diffPairName, StringComparison.OrdinalIgnoreCase));
                if (existedXNetDiffPair != null && document.DiffPairToScopes.TryGetValue(existedXNetDiffPair.Scope, out var scopesMap))
                {
                    // Only non-deleted scopes contribute their XNet scopes as positive-net
                    // candidates.
                    var netPairPositiveNetScopes = scopesMap.Values.Where(x => !x.IsDeleted).ToList().SelectMany(x => document.XNetToScopes[x]);

                    var scopesList = Repository.DiffPairs.FindNetPairsForDiffPair(document,
                        existedXNetDiffPair.NegativeNetSuffix,
                        existedXNetDiffPair.PositiveNetSuffix, existedXNetDiffPair.DiffPairPrefix,
                        netPairPositiveNetScopes, true);

                    // Clones replace the original rule in the list; if no net pairs are found,
                    // nothing is added for this rule. Rule "R" with priority 5 and three pairs
                    // gives R.1/5, R.2/6 and R.3/7. Each clone is scoped to its own net scope. The
                    // priority sum is cast to ushort, so totals above 65535 wrap.
                    ushort index = 0;
                    foreach (var valueTuple in scopesList)
                    {
                        var netScope = valueTuple.Item1;
                        var ruleDataClone = Repository.Rules.CloneRule(ruleData, false);
                        Repository.Rules.SetRuleName(ruleDataClone, $@"{ruleData.Name}.{(index + 1)}");
                        Repository.Rules.SetRulePriority(ruleDataClone, (ushort)(ruleData.Priority + index++));
                        Repository.Rules.SetRuleScopeExpressionValue(ruleDataClone, "InDifferentialPair('" + netScope.Name + "')");
                        ConstructAndAddRuleViewModel(ruleDataClone);
                    }
                }
                else
                {
                    ConstructAndAddRuleViewModel(ruleData);
                }
            }
            else
            {
                ConstructAndAddRuleViewModel(ruleData);
            }
        }

        /// <summary>
        /// Adds only when the map has an entry for this view's rule type; the set ignores
        /// duplicates.
        /// </summary>
        private void TryAddDefaultRuleToList(IReadOnlyDictionary<RuleType, IRuleData> ruleMap, HashSet<IRuleData> ruleList)
        {
            if (ruleMap.TryGetValue(RuleType, out var rule))
            {
                ruleList.Add(rule);
            }
        }

        private void ConstructAndAddRuleViewModel(IRuleData ruleData)
        {
            // Anything the factory returns that is not a BaseRuleViewModel is silently skipped.
            if (services.RuleFactory.Construct(ruleData, this) is not BaseRuleViewModel vm)
            {
                return;
            }

            switch (vm)
            {
                case RoutingTopologyViewModel topologyViewModel:
                    // Uses the first electrical nets constraint that owns the rule. When none
                    // does, the default pair has a null Key and the default net scope is used
                    // instead.
                    var scopeData = document.ElectricalNetsConstraints.FirstOrDefault(item => item.Value.Rules.Contains(ruleData)).Key ??
                                    services.Repository.Scopes.GetDefaultScope(ScopeType.Net);
                    topologyViewModel.Setup(scopeData, document, services);
                    break;
                case ReturnPathViewModel returnPathViewModel:
                    returnPathViewModel.Setup(document);
                    break;
            }

            Items.Add(vm);

            // Only advanced rows get priority/validation tracking, an eager scope-expressions
            // entry and scope-change notifications. PopulateItems removes these handlers again on
            // rebuild.
            if (vm.IsAdvancedRule)
            {
                vm.PropertyChanged += OnPropertyChanged;
                RulesToScopeExpressionsDictionary.Add(vm, new ScopeExpressionsViewModel(ruleData, document, services, this));
                ruleData.ScopeExpressionChanged += RuleDataOnScopeExpressionChanged;
            }
        }

        /// <summary>
        /// The caches are cleared before the view refresh, and header rows are recomputed after it,
        /// because RefreshGroupHeaderRows reads the freshly filtered DisplayedItems. Cached cells
        /// are cleared so the grid rebuilds them against the new row layout.
        /// </summary>
        private void RefreshItems()
        {
            displayedItems = null;
            displayedAdvancedItemsCount = null;
            ItemsView.Refresh();
            RefreshGroupHeaderRows();
            OnPropertyChanged(nameof(FilteredRulesCount));
            OnPropertyChanged(nameof(RowCount));
            OnPropertyChanged(nameof(HasInvalidRules));
            Cells.Clear();
            InvalidateVisibleItems();
            NotifyRefresh();
        }

        private void RefreshGroupHeaderRows()
        {
            groupHeaderRows.Clear();
            // With three displayed advanced rules the set is {0, 4}; with none it is {0, 1}.
            groupHeaderRows.Add(0);
            groupHeaderRows.Add(DisplayedAdvancedItemsCount + 1);
        }

        private void OpenCustomScopeManager()
        {
            var viewModel = GetEditCustomScopeViewModel();

            EditCustomScopeDialog window = new EditCustomScopeDialog(viewModel);

            var result = window.ShowDialog();

            // A null or false dialog result discards every edit.
            if (result.GetValueOrDefault())
            {
                ApplyCustomScopeEditChanges(viewModel);
            }
        }

        private void ApplyCustomScopeEditChanges(EditCustomScopeViewModel viewModel)
        {
            IEnumerable<ScopeExpressionViewModel> existingModified = viewModel.GetChangedScopeExpressions();
            ScopeExpressionViewModel[] added = viewModel.GetNewScopeExpressions().ToArray();
            ScopeExpressionViewModel[] removed = viewModel.GetRemovedScopeExpressions().ToArray();

            // Edits are applied to both modified and newly added expressions before the document's
            // expression list is updated.
            foreach (ScopeExpressionViewModel currentScopeExpressionViewModel in
                     existingModified.Union(added))
                currentScopeExpressionViewModel.ApplyChanges();

            Repository.CustomExpressions.AddExpressionScopes(
                document, added.Select(item => item.Data).ToArray());
            Repository.CustomExpressions.RemoveExpressionScopes(
                document, removed.Select(item => item.Data).ToArray());
        }

        private IEnumerable<ScopeExpressionViewModel> GetExistingScopeExpressionViewModels()
        {
            // Used is taken from the document's set of expression scopes currently in use.
            return document.ExpressionScopes
                .Select(expressionScopeKeyValue => new ScopeExpressionViewModel(expressionScopeKeyValue.Value)
                {
                    Used = document.UsedExpressionScopes.Contains(expressionScopeKeyValue.Value)
                }).ToArray();
        }

        private EditCustomScopeViewModel GetEditCustomScopeViewModel(bool isSelectionMode = false)
        {
            return new EditCustomScopeViewModel(GetExistingScopeExpressionViewModels(), services, isSelectionMode);
        }


        private void RuleDataOnScopeExpressionChanged(object sender, EventArgs e)
        {
            NotifyRefresh();
            var currentVm = CurrentScopeExpressionsVm;
            // Set ignores assigning the same instance, so the placeholder is assigned first and
            // the real view model is then reassigned. This makes bindings reload it before its
            // errors are refreshed.
            CurrentScopeExpressionsVm = emptyScopeExpressionVm;
            CurrentScopeExpressionsVm = currentVm;
            CurrentScopeExpressionsVm?.RefreshErrors();
        }

        /// <summary>
        /// Refreshes each existing row in place without rebuilding the list, so cached displayed
        /// items and headers stay valid.
        /// </summary>
        public void UpdateViews()
        {
            foreach (var item in Items)
            {
                item.UpdateView();
            }

            InvalidateVisibleItems();
            NotifyRefresh();
        }

        /// <summary>
        /// Updates the items based on the current selection.
        /// </summary>
        public void UpdateItems()
        {
            PopulateItems();
            RefreshItems();
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every Priority notification adds its source rule, but only the first one in a batch
            // calls ProcessChangePriorities. Notifications arriving before the deferred rebuild
            // clears the set only add their rules, which are then reselected but not processed
            // again.
            if (e.PropertyName.Equals(nameof(BaseRuleViewModel.Priority)))
            {
                var vm = (BaseRuleViewModel)sender;
                rulesWithChangedPriority.Add(vm.GetSourceObject());
                if (rulesWithChangedPriority.Count == 1)
                {
                    AdvancedRepository.ProcessChangePriorities(RuleType, document, Repository, rulesWithChangedPriority);
                    // Queued at Background priority, so Items is rebuilt after the current
                    // notification returns rather than while its sender is still raising it.
                    Dispatcher.CurrentDispatcher.InvokeAsync(() =>
                    {
                        PopulateItems();
                        RefreshItems();
                        RestoreSelectionAfterPriorityChange();
                    }, DispatcherPriority.Background);
                }
            }
            else
            {
                // Other property changes only repaint rows; validation changes also update
                // HasInvalidRules.
                if (e.PropertyName.Equals(nameof(ISupportValidationViewModel.HasValidationError)))
                {
                    OnPropertyChanged(nameof(HasInvalidRules));
                }

                NotifyRowsChanged();
            }
        }

        /// <summary>
        /// Reselects column 0 of every displayed row whose source rule had its priority changed;
        /// rows filtered out or collapsed are skipped. Clearing the set ends the batch, so the next
        /// change is processed again.
        /// </summary>
        private void RestoreSelectionAfterPriorityChange()
        {
            var rowsToSelect = new List<int>(rulesWithChangedPriority.Count);
            for (int i = 0; i < DisplayedItems.Length; i++)
            {
                if (rulesWithChangedPriority.Contains(DisplayedItems[i].GetSourceObject()))
                {
                    rowsToSelect.Add(DisplayedItemIndexToRow(i));
                }
            }
            // Each row of the array is one cell: [i,0] is the grid row and [i,1] the column,
            // always 0.
            var cellsToSelect = new int[rowsToSelect.Count, 2];
            for (int i = 0; i < rowsToSelect.Count; i++)
            {
                cellsToSelect[i, 0] = rowsToSelect[i];
                cellsToSelect[i, 1] = 0;
            }
            SelectCells(cellsToSelect);
            rulesWithChangedPriority.Clear();
        }

        private void RemoveAdvancedRules(IEnumerable<IRuleData> inputRules)
        {
            // Non-advanced rules are ignored, and with none left no undo transaction is opened.
            var ruleDatas = inputRules.Where(rule => rule.IsAdvanced).ToArray();
            if (ruleDatas.Length == 0)
            {
                return;
            }

            // A single removed rule with a current item is described by the current item's name.
            // Otherwise the first rule's name plus ", ..." is used.
            var context = CustomRuleModificationContext.Create(
                string.Format(Properties.Resources.UndoCmdDesc_RemoveAdvancedRules, 
                    CurrentItem != null && ruleDatas.Length == 1 ? CurrentItem.Name : $@"{ruleDatas.First().Name}, ..."), 
                DataDomain.AllRules, RuleType);
            using (UndoManager.StartTransaction(context))
            {
                foreach (var rule in ruleDatas)
                {
                    AdvancedRepository.RemoveCustomRule(document, rule, services.Repository);
                }

                // The rebuild runs inside the transaction, and the last displayed row is selected
                // afterwards when any rows remain.
                PopulateItems();
                RefreshItems();
                if (DisplayedItems.Length != 0)
                {
                    SelectCell(DisplayedItemIndexToRow(DisplayedItems.Length - 1), 0);
                }
            }
        }

        public void RemoveSelectedAdvancedRules()
        {
            RemoveAdvancedRules(selectedItems.Select(rule => rule.GetSourceObject()));
        }

        public void RemoveAllAdvanced()
        {
            // Covers only the supplied rules, not rules added from default constraints.
            RemoveAdvancedRules(EnumerateSupportedRules());
        }

        public bool IsAnyAdvancedRuleSelected()
        {
            return selectedItems.Any(rule => rule.IsAdvancedRule);
        }

        #region IRuleInfoProvider Members

        public IRuleModificationInfoBase GetRuleInfo()
        {
            return new RuleByIdModificationInfo(DataDomain.AllRules, RuleType);
        }

        /// <summary>
        /// Each id refreshes only the first item whose source rule has that AutoId. A full rebuild
        /// follows only when refreshList is true.
        /// </summary>
        public void RefreshViewForUndo(IEnumerable<uint> ruleIds, bool refreshList)
        {
            foreach (var ruleId in ruleIds)
            {
                Items.FirstOrDefault(r => r.GetSourceObject()?.AutoId == ruleId)?.RefreshViewForUndo();
            }

            if (!refreshList)
                return;

            PopulateItems();
            RefreshItems();
        }

        #endregion

        /// <summary>
        /// Multi-cell edits from the grid are grouped under one AllRules undo context.
        /// </summary>
        protected override ModificationContext GetBatchModificationContext()
        {
            return MultiUnscopedRuleModificationContext.Create(Properties.Resources.UndoCmdDesc_MultiEdition_AllRules,
                DataDomain.AllRules);
        }
        #endregion

        /// <summary>
        /// Collapsible header state for one section. It starts expanded and visible, and as a
        /// top-level item it has no visual parent.
        /// </summary>
        private class Group : IExpandableItem, IRowSourceViewModel
        {
            public string Name { get; }

            public bool IsExpanded { get; set; } = true;

            public bool IsVisible { get; set; } = true;

            public bool HasParent => false;

            public IExpandableItem GetVisualParent() => null;

            public Group(string name)
            {
                Name = name;
            }
        }
    }
}
