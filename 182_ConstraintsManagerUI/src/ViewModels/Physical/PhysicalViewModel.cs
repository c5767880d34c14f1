/*
 * Drives the physical rules grid. Initialize registers the columns and the two-way maps between
 * rule columns and rule types. It then restores column sizes, loads the constraint set list,
 * builds the scope hierarchy, and subscribes to messages. GetCell picks a cell kind by column
 * field name and caches it per (row, column). Undo, message and constraint set changes refresh
 * only what they touched where possible, then refresh the cell data. ConstraintSets always starts
 * with the Empty entry, followed by one entry per set in the document, and the combobox cells
 * offer those entries filtered by the current board.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Messages.Document;
using ConstraintsManager.Contracts.Undo.Context;
using ConstraintsManager.UI.Enums;
using ConstraintsManager.UI.Messages;
using ConstraintsManager.UI.Models;
using ConstraintsManager.UI.Properties;
using ConstraintsManager.UI.ViewModels.Common.CellsPresenters;
using ConstraintsManager.UI.ViewModels.Common.GridSource;
using ConstraintsManager.UI.ViewModels.Common.Messages;
using ConstraintsManager.UI.ViewModels.Common.ViewModels;
using ConstraintsManager.UI.ViewModels.Physical.CellsPresenters;
using ConstraintsManager.UI.ViewModels.Physical.Helpers;
using ConstraintsManager.UI.ViewModels.Physical.Messages;
using FastWpfGrid;

namespace ConstraintsManager.UI.ViewModels.Physical
{
    /// <summary>
    /// The physical tab: the document's nets, classes, differential pairs and rooms as a tree grid
    /// with a column per physical rule (width, differential pair gap, via style, polygon connect,
    /// clearances, neck-down) and the constraint set of each row.
    /// </summary>
    public sealed class PhysicalViewModel : BaseHierarchicalConstraintsViewModel<PhysicalItemViewModel>, IPhysicalViewModel
    {
        /// <summary>
        /// Kept as the concrete type for FindByScope; the same instance is the base class's Items.
        /// </summary>
        private readonly PhysicalItemCollection items = new PhysicalItemCollection();
        private IScopeData defaultScope;

        public PhysicalViewModel(IConstraintDocument document, IViewModelBaseServices baseServices)
            : base(document, baseServices)
        {
            Items = items;
        }

        public override DataDomain Domain => DataDomain.Physical;

        public override string Title => Resources.ViewModel_Physical_Title;

        public ObservableCollection<PhysicalConstraintSetViewModel> ConstraintSets { get; } = new ObservableCollection<PhysicalConstraintSetViewModel>();

        public override void Initialize(object options = null)
        {
            base.Initialize(options);

            // The default Net scope is read from the repository once, at initialization.
            defaultScope = Repository.Scopes.GetDefaultScope(ScopeType.Net);

            // Registration order sets only the display order. GetCell matches columns by field
            // name, not by index.
            RegisterRowNumberColumn();
            RegisterReadOnlyColumn<PhysicalItemViewModel>(model => model.Name, Resources.ViewModel_Rule_Scope, width: 150);
            RegisterEnumColumn<PhysicalItemViewModel, PhysicalConstraintSetViewModel>(model => model.ConstraintSet, Resources.ViewModel_Rule_ConstraintSet, width: 140);
            RegisterTextColumn<PhysicalItemViewModel, string>(model => model.MinWidth, Resources.ViewModel_Rule_MinWidth, width: 120);
            RegisterTextColumn<PhysicalItemViewModel, string>(model => model.PreferredWidth, Resources.ViewModel_Rule_PreferredWidth, width: 120);
            RegisterTextColumn<PhysicalItemViewModel, string>(model => model.PreferredDiffPairGap, Resources.ViewModel_Rule_PreferredDiffPairGap, width: 120);
            RegisterTextColumn<PhysicalItemViewModel, string>(model => model.ViaStyle, Resources.ViewModel_Rule_ViaStyle, width: 140);
            RegisterTextColumn<PhysicalItemViewModel, string>(model => model.PolygonConnect, Resources.ViewModel_Rule_PolygonConnect, width: 140);
            RegisterTextColumn<PhysicalItemViewModel, string>(model => model.Clearance, Resources.ViewModel_Rule_Clearance, width: 120);
            RegisterTextColumn<PhysicalItemViewModel, string>(model => model.SameNetClearance, Resources.ViewModel_Rule_SameNetClearance, width: 120);
            RegisterTextColumn<PhysicalItemViewModel, string>(model => model.NeckDown, Resources.ViewModel_Rule_NeckDown, width: 120);

            // Inverse maps between the rule columns and the rule kinds they show.
            foreach (var (column, ruleType) in new[]
                     {
                         (nameof(PhysicalItemViewModel.MinWidth), RuleType.Width),
                         (nameof(PhysicalItemViewModel.PreferredWidth), RuleType.Width),
                         (nameof(PhysicalItemViewModel.PreferredDiffPairGap), RuleType.Differential),
                         (nameof(PhysicalItemViewModel.ViaStyle), RuleType.RoutingVias),
                         (nameof(PhysicalItemViewModel.PolygonConnect), RuleType.PolygonConnectStyle),
                         (nameof(PhysicalItemViewModel.Clearance), RuleType.PhysicalClearance),
                         (nameof(PhysicalItemViewModel.SameNetClearance), RuleType.SameNetSpacing),
                         (nameof(PhysicalItemViewModel.NeckDown), RuleType.RoutingNeckDown),
                     })
            {
                // Every rule column gets its rule type. Only the first column seen for a type
                // enters the reverse map, so Width maps back to MinWidth, not PreferredWidth.
                ColumnToRuleTypeMap[column] = ruleType;
                if (!RuleTypeToColumnMap.ContainsKey(ruleType))
                {
                    RuleTypeToColumnMap[ruleType] = column;
                }
            }

            // Sizes are restored after all columns are registered.
            InitializeColumSizes(Domain, BaseServices.VisualStateService);
            // True skips the per-row update, because no rows exist yet; FillHierarchy builds them
            // next.
            UpdateConstraintSets(true);
            FillHierarchy();
            UpdateIntersectionObjectList();
            SubscribeMessenger();
            NotifyRowsChanged();
        }

        public IScopeData GetClosestParent(IScopeData childScope, RuleType ruleType)
        {
            // A null child gives null without consulting the hierarchy.
            return childScope == null ? null : PhysicalHierarchyBuilder.GetClosestParent(Document, LogicalHierarchy, childScope, ruleType);
        }

        public override void Refresh()
        {
            UpdateConstraintSets();
            HideInlineEditor();
        }

        /// <summary>
        /// Takes the current row again from the rows as they are now.
        /// </summary>
        public void RefreshSelection()
        {
            var current = CurrentItem?.Scope;
            // The row is looked up again by scope. A scope no longer present leaves no current
            // row.
            CurrentItem = current == null ? null : items.FindByScope(current);
        }

        public override void UpdateConstraintSetsIfNeeded()
        {
            // The list holds Empty plus one entry per document set. For example, 3 sets in the
            // document expect 4 entries. Only the count is compared, so a rename alone does not
            // trigger a rebuild.
            if (ConstraintSets.Count != Document.PhysicalConstraintSets.Count + 1)
            {
                UpdateConstraintSets();
            }
        }

        public override void UpdateProperties()
        {
        }

        public void SendViewLoadedMessage(LoadedViewType loadedViewType)
        {
            Messenger?.Send(new LoadedViewMessage(this, LoadedViewType.Physical));
        }

        public double? GetSplitterPosition() => BaseServices.VisualStateService?.SplitterPosition;

        /// <summary>
        /// Refreshes what the undone edit touched.
        /// </summary>
        public void RefreshAfterUndo(IModificationContext context)
        {
            switch (context)
            {
                // Each scope is refreshed for its own set of changed rule types.
                case MultiScopedRuleModificationContext multiContext:
                    foreach (var scope in multiContext.Scopes)
                    {
                        items.FindByScope(scope.Key)?.UpdateViewForRuleType(scope.Value);
                    }

                    break;
                case ScopedRuleModificationContext ruleContext:
                    items.FindByScope(ruleContext.Scope)?.UpdateViewForRuleType(new[] { ruleContext.RuleType });
                    break;
                case ConstraintModificationContext constraintContext:
                    // Rows are matched by scope name, not by scope identity, so every row whose
                    // name appears is refreshed.
                    var names = new HashSet<string>(constraintContext.Scopes.Select(scope => scope.Name));
                    foreach (var item in Items.Where(item => names.Contains(item.Scope.Name)))
                    {
                        item.UpdateViewAfterConstraintSetChanged(constraintContext.IsConstraintSetModified);
                    }

                    break;
                case ScopesModificationContext _:
                    RefreshViewAfterScopesModified();
                    break;
            }

            // Runs for every context, including one that matches no case.
            RefreshCellsData();
        }

        public override IFastGridCell GetCell(IFastGridView grid, int row, int column)
        {
            var key = new Tuple<int, int>(row, column);
            if (Cells.TryGetValue(key, out var cached))
            {
                return cached;
            }

            var item = VisibleItems[row];
            var sourceColumn = Columns[column];
            IFastGridCell cell;
            // Cell kind is chosen by field name, so column order does not affect which cell a
            // column gets.
            if (sourceColumn.FieldName == RowNumberColumnViewModel.RowNumberColumnName)
            {
                var rowNumberCell = GetRowNumberCellViewModel(item);
                rowNumberCell.RegisterRowNumber(row + 1);
                cell = rowNumberCell;
            }
            else if (sourceColumn.FieldName == nameof(PhysicalItemViewModel.Name))
            {
                var scopeCell = new ScopeGridCellSourceViewModel(item);
                // The handler lets expand or collapse clicks on the scope cell reshape the visible
                // rows.
                scopeCell.IsExpandedStateChanged += OnExpandedStateChanged;
                cell = scopeCell;
            }
            else if (sourceColumn.FieldName == nameof(PhysicalItemViewModel.ConstraintSet))
            {
                // The combobox uses Empty as its placeholder and asks GetSourceValues for the list
                // each time, so the board filter reflects the current board.
                var setCell = new ConstraintsSetComboboxValueCellViewModel<PhysicalConstraintSetViewModel, PhysicalItemViewModel, PhysicalConstraintSetViewModel>(
                    sourceColumn.Expression, item, PhysicalConstraintSetViewModel.Empty, new ConstraintSetCellValueConverter(), GetSourceValues)
                {
                    IsReadOnly = IsReadOnly
                };
                setCell.RegisterAvailableValues(ConstraintSets);
                cell = setCell;
            }
            else
            {
                // A null field name is looked up as an empty string, because dictionary keys
                // cannot be null. A missing entry leaves ruleType at its default.
                ColumnToRuleTypeMap.TryGetValue(sourceColumn.FieldName ?? string.Empty, out var ruleType);
                // The lambda reads the view model's IsReadOnly when it runs, not when the cell is
                // created.
                Expression<Func<PhysicalItemViewModel, bool>> isReadonly = model => IsReadOnly;
                cell = new PhysicalTextValuesCellViewModel(sourceColumn.Expression, item, ruleType, sourceColumn.Converter, isReadonly);
            }

            Cells.Add(key, cell);
            return cell;
        }

        protected override void FillHierarchy()
        {
            LogicalHierarchy = PhysicalHierarchyBuilder.MakeHierarchy(this, items, Document, BaseServices);
            // In custom-values-only mode the rows keep the expansion the builder gave them.
            if (ShowOnlyCustomValues)
            {
                return;
            }

            foreach (var item in Items)
            {
                // Once loaded, expansion comes from the stored visual state. On the first build
                // only predefined rows start expanded.
                item.IsExpanded = IsLoaded ? BaseServices.VisualStateService.GetNodeExpandedState(Domain, item.Scope) : item.IsPredefined;
                Common.Extensions.VisualHierarchyHelper.CollapseIfParentCollapsed(item);
            }
        }

        protected override bool HasConstraint(IScopeData scope) => Document.PhysicalConstraints.ContainsKey(scope);

        /// <summary>
        /// True only when a constraint exists for the scope and holds at least one rule.
        /// </summary>
        protected override bool HasConstraintsWithRules(IScopeData scope) =>
            Document.PhysicalConstraints.TryGetValue(scope, out var constraint) && constraint.RulesByTypeMap.Count > 0;

        /// <summary>
        /// Fast cross selection takes only net rows that are not classes.
        /// </summary>
        protected override bool CanSelectItemByFastCross(PhysicalItemViewModel item) =>
            item.PhysicalScopeType == PhysicalScopeType.Net && !item.IsClass;

        protected override ModificationContext GetBatchModificationContext() =>
            MultiScopedRuleModificationContext.Create(Resources.UndoCmdDesc_MultiEdition_Physical, DataDomain.Physical);

        protected override void SubscribeMessenger()
        {
            base.SubscribeMessenger();
            Messenger.Register<PhysicalCellNavigationMessage>(this, OnCellNavigationMessageInternal);
            Messenger.Register<InvalidatePhysicalConstraintCellsMessage>(this, _ => RefreshCellsData());
            Messenger.Register<InvalidatePhysicalRowsMessage>(this, _ => NotifyRowsChanged());
            Messenger.Register<InvalidatePhysicalHierarchyMessage>(this, message => InvalidateElectricalObjectHierarchy(message.VisualNode));
            Messenger.Register<InvalidatePhysicalItemMessage>(this, message =>
            {
                foreach (var item in Items)
                {
                    item.OnInvalidatePhysicalItemMessage(message);
                }
            });
            Messenger.Register<ResetConstraintRuleMessage>(this, message =>
            {
                foreach (var item in Items)
                {
                    item.OnResetConstraintRuleMessage(message);
                }
            });
            // Every row updates first, then cells are refreshed, so the new preferences show in
            // one redraw.
            Messenger.Register<ApplicationPreferencesChangedMessage>(this, message =>
            {
                foreach (var item in Items)
                {
                    item.OnApplicationPreferencesChangedMessage(message);
                }

                RefreshCellsData();
            });
            Messenger.Register<SchematicDirectivesChangedMessage>(this, message =>
            {
                foreach (var item in Items)
                {
                    item.OnSchematicDirectivesChangedMessage(message);
                }

                // Directive changes can alter which rows exist, so the row count is announced
                // again instead of refreshing only cells.
                NotifyRowsChanged();
            });
        }

        /// <summary>
        /// The sets a row may take: the empty one and those valid for the current board.
        /// </summary>
        private IReadOnlyDictionary<object, string> GetSourceValues()
        {
            var board = Repository.BoardInformation.GetBoardId();
            // Entries with no set (such as the empty choice) are always offered. Others are kept
            // only if valid for the current board id. Keys are the view models and values are
            // their display text.
            return ConstraintSets.Where(set => set.ConstraintSet == null
                                               || ConstraintSetHelpers.IsValidForBoard(set.ConstraintSet, board, Repository.FeatureSupportInfoProvider))
                .ToDictionary(set => (object)set, set => set.ToString());
        }

        /// <summary>
        /// The board-wide pad-to-pad switch of the clearance rules (the same one the clearances
        /// tab shows).
        /// </summary>
        public bool IgnorePadToPadClearanceWithinFootprint
        {
            get => Repository.Rules.ClearanceGetIgnorePadToPadClearance(Document);
            set => Repository.Rules.ClearanceSetIgnorePadToPadClearance(Document, value, Repository);
        }

        /// <summary>
        /// Whether keepout primitives are cleared at zero (the default KeepOut clearance rule, as
        /// on the clearances tab); switching it is one undo step.
        /// </summary>
        public bool IgnoreKeepoutPrimitivesClearance
        {
            get => Repository.Rules.IsDefaultKeepOutRuleApplied(Document);
            set
            {
                // An unchanged value returns early and records no empty undo step.
                if (value == IgnoreKeepoutPrimitivesClearance)
                {
                    return;
                }

                var context = ModificationContext.Create(value
                    ? Resources.UndoCmdDesc_EnableApplyZeroKeepoutClearance
                    : Resources.UndoCmdDesc_DisableApplyZeroKeepoutClearance, Domain, true);
                // With a null undo manager, using on null is allowed, and the rule is still added
                // or removed.
                using (UndoManager?.StartTransaction(context))
                {
                    Repository.Rules.AddOrRemoveDefaultKeepOutRule(Document, value);
                }
            }
        }

        /// <summary>
        /// Removes the set from the document and from every row that used it, as one undo step
        /// (as the electrical tabs do).
        /// </summary>
        public void RemoveConstraintSet(PhysicalConstraintSetViewModel constraintSet)
        {
            // A null argument or an entry without a set has nothing to remove.
            if (constraintSet?.ConstraintSet == null)
            {
                return;
            }

            var context = ModificationContext.Create(
                string.Format(Resources.UndoCmdDesc_RemovePhysicalConstraintSet, constraintSet.Name), Domain, true);

            using (UndoManager?.StartTransaction(context))
            {
                // Removing the set from the document and clearing it from each row share one
                // transaction, so a single undo restores both.
                Repository.PhysicalDomain.RemovePhysicalConstraintSet(Document, constraintSet.ConstraintSet);
                foreach (var item in Items)
                {
                    item.TryRemoveConstraintSet(constraintSet.ConstraintSet);
                }
            }

            // After the transaction, the list is rebuilt and the cell cache emptied, so combobox
            // cells are recreated with the shorter list.
            UpdateConstraintSets();
            UpdateProperties();
            Cells.Clear();
        }

        private void UpdateConstraintSets(bool isInitialization = false)
        {
            // Rebuilt from scratch with Empty first, so a document with N sets yields N+1 entries,
            // as UpdateConstraintSetsIfNeeded expects.
            ConstraintSets.Clear();
            ConstraintSets.Add(PhysicalConstraintSetViewModel.Empty);
            foreach (var set in Document.PhysicalConstraintSets)
            {
                ConstraintSets.Add(new PhysicalConstraintSetViewModel(set, BaseServices));
            }

            // Rows update their own set references only after they exist, which is never during
            // initialization.
            if (!isInitialization)
            {
                foreach (var item in Items)
                {
                    item.UpdateConstraintSets();
                }
            }
        }
    }
}
