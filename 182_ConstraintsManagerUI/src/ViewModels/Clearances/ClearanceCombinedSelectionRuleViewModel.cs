/*
 * Presents several selected clearance rule items as one editable object, with a single clearance
 * matrix grid, one shared set of layer sub-scopes and shared flag and distance values. The owner
 * calls RegisterClearanceRuleItem for each item, which narrows the used layers to those common to
 * all items, and then calls Aggregate, which adds the all-layers entry, selects it and fills the
 * constraint set, z-axis and creepage ranges. Choosing a sub-scope gathers each item's per-layer
 * clearance into six row models, one per object type, and rebuilds MinRange as the span over them.
 * Edits made through the combined properties and commands are applied to every item inside one
 * undo transaction, then the ranges are recomputed and an InvalidateClearanceCellsMessage is sent.
 * Grid batch edits hold back per-cell change handling until EndBatchUpdate runs it once.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.Commands.BackwardCompatibility;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo.Context;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.Models;
using ConstraintsManager.UI.ViewModels.Clearances.CellPresenters;
using ConstraintsManager.UI.ViewModels.Clearances.Messages;
using ConstraintsManager.UI.ViewModels.Common;
using ConstraintsManager.UI.ViewModels.Common.GridSource;
using ConstraintsManager.UI.ViewModels.Common.Rules.Electrical;
using ConstraintsManager.UI.ViewModels.Common.Rules.Electrical.CellPresenters;
using ConstraintsManager.UI.ViewModels.Common.Rules.Electrical.CellPresenters.Helpers;
using FastWpfGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Resources = ConstraintsManager.UI.Properties.Resources;

namespace ConstraintsManager.UI.ViewModels.Clearances
{
    /// <summary>
    /// Serves as the grid column source, with one row per object clearance type, and also acts as
    /// the aggregation view model that forwards edits to every registered
    /// ClearanceRuleItemViewModel.
    /// </summary>
    public sealed class ClearanceCombinedSelectionRuleViewModel : BaseGridColumnSource<ClearanceRuleItemScopeViewModel>, IClearanceRuleAggregationViewModel, IClearanceScopesProvider
    {
        /// <summary>
        /// Raised after a combined distance value or a grid cell value has been written to the
        /// items, so listeners can react once per edit rather than once per item.
        /// </summary>
        public event EventHandler ValueChanged;

        public event EventHandler RuleUpdated;
        
        private readonly IConstraintDocument document;

        private readonly IViewModelBaseServices baseServices;

        private readonly IConstraintSetCommandSource constraintSetCommandSource;

        /// <summary>
        /// Non-All layers shared by every registered item, keyed by layer data. Entries are added
        /// and removed together with UsedLayers so that the two stay in step.
        /// </summary>
        private readonly Dictionary<ILayerData, LayerViewModel> usedLayerMap = new Dictionary<ILayerData, LayerViewModel>();

        /// <summary>
        /// Every signal and predefined layer on the board, keyed by layer data. Filled once in
        /// InitializeLayers and used to find the shared LayerViewModel for a layer reported by an
        /// item.
        /// </summary>
        private readonly Dictionary<ILayerData, LayerViewModel> allLayersMap = new Dictionary<ILayerData, LayerViewModel>();

        /// <summary>
        /// The rule items being edited together. Every combined getter reduces over this set, and
        /// every setter writes to each member.
        /// </summary>
        private readonly HashSet<ClearanceRuleItemViewModel> clearanceRuleItems = new HashSet<ClearanceRuleItemViewModel>();

        /// <summary>
        /// One row model per object clearance type. Each row collects the per-layer clearances of
        /// all items for the current sub-scope.
        /// </summary>
        private readonly Dictionary<ObjectClearanceType, ClearanceRuleItemScopeViewModel> clearanceObjectTypes = new Dictionary<ObjectClearanceType, ClearanceRuleItemScopeViewModel>();

        /// <summary>
        /// Maps each value column to the object type it edits. The name column is absent, so a
        /// lookup on it gives no type and the reset logic skips it.
        /// </summary>
        private readonly Dictionary<IGridColumn, ObjectClearanceType> columnToClearanceTypeMap = new Dictionary<IGridColumn, ObjectClearanceType>();
        /// <summary>
        /// Caches cell view models by (row, column). Once GetCell builds a cell, later requests for
        /// the same position return that same object.
        /// </summary>
        private readonly Dictionary<Tuple<int, int>, IFastGridCell> cells = new Dictionary<Tuple<int, int>, IFastGridCell>();

        /// <summary>
        /// Fixes the set and order of the table rows. Its six entries outnumber the five value
        /// columns, so the TrackViaAperture row has no column of its own.
        /// </summary>
        private static readonly ObjectClearanceType[] ObjectClearanceTypesMap = new ObjectClearanceType[]
        {
            ObjectClearanceType.Track,
            ObjectClearanceType.SmdPad,
            ObjectClearanceType.ThPad,
            ObjectClearanceType.Via,
            ObjectClearanceType.Copper,
            ObjectClearanceType.TrackViaAperture
        };

        /// <summary>
        /// Column 0, the read-only name column, stays frozen when the grid scrolls horizontally.
        /// </summary>
        private readonly HashSet<int> frozenColumnsSet = new HashSet<int>()
        {
            0
        };

        /// <summary>
        /// Lowest and highest minimum clearance over all items for the current sub-scope.
        /// MinimumValue displays it, and HasValidationError checks it for negative ends.
        /// </summary>
        private RangeLengthValueViewModel MinRange { get; } = new RangeLengthValueViewModel();

        private RangeLengthValueViewModel MinZAxisClearanceRange { get; } = new RangeLengthValueViewModel();

        private RangeLengthValueViewModel MinCreepageRange { get; } = new RangeLengthValueViewModel();

        /// <summary>
        /// The first selected data cell, or null when the filtered selection is empty.
        /// </summary>
        private IFastGridCellAddress currentCell;
        /// <summary>
        /// All selected cells that passed IsCellInRange. ResetToDefault walks this array and hands
        /// it to each item.
        /// </summary>
        private IFastGridCellAddress[] currentCells = Array.Empty<IFastGridCellAddress>();

        /// <summary>
        /// Predefined layer entries captured in InitializeLayers. allLayersModel is the default
        /// sub-scope, and the inner and outer entries decide whether FilterLayers hides it.
        /// </summary>
        private LayerViewModel allLayersModel;
        private LayerViewModel innerLayersModel;
        private LayerViewModel outerLayersModel;
        /// <summary>
        /// Set between BeginBatchUpdate and EndBatchUpdate so that OnClearanceItemValueChanged
        /// returns early for each cell of a batch.
        /// </summary>
        private bool isUpdateSuspended;

        public ObservableCollectionEx<LayerViewModel> UsedLayers { get; } = new ObservableCollectionEx<LayerViewModel>();

        public ObservableCollectionEx<LayerViewModel> AvailableLayers { get; } = new ObservableCollectionEx<LayerViewModel>();

        public ObservableCollectionEx<ClearanceConstraintSetViewModel> AvailableConstraintSets { get; } = new ObservableCollectionEx<ClearanceConstraintSetViewModel>();

        /// <summary>
        /// Holds objects rather than view models because a WPF Separator can sit between an
        /// out-of-board current set and the valid sets.
        /// </summary>
        public ObservableCollectionEx<object> VisibleConstraintSets { get; } = new ObservableCollectionEx<object>();

        private ClearanceConstraintSetViewModel constraintSet = ClearanceConstraintSetViewModel.Empty;

        private ICollectionView usedLayersView;

        private ICollectionView availableLayersView;

        private LayerViewModel currentSubScope;

        private LayerViewModel subScopeToAdd;

        private bool isInAddingMode;

        private bool isEditingConstraintSet;

        private ICommand removeSubScopeCommand;

        private ICommand addScopedRulesCommand;

        private ICommand cancelAddScopedRuleCommand;

        private ICommand resetToDefaultRuleItemCommand;

        public ClearanceCombinedSelectionRuleViewModel(IConstraintDocument document, IConstraintSetCommandSource constraintSetCommandSource, IViewModelBaseServices baseServices) : base(baseServices.Messenger, baseServices.UndoManager, baseServices.FeatureSupportInfoProvider)
        {
            this.document = document;
            this.baseServices = baseServices;
            this.constraintSetCommandSource = constraintSetCommandSource;

            IsReadOnly = baseServices.FeatureSupportInfoProvider.IsReadOnlyMode();
            // Initialize runs here, so the layers, columns, rows and constraint set lists exist
            // before any rule item is registered.
            Initialize();
        }

        private IRepository Repository => baseServices.Repository;

        public bool IsAdvancedRule => false;

        public bool IsAdvancedMode { get; set; }

        /// <summary>
        /// True as soon as a single item is locked, so one locked item locks the whole combined
        /// view.
        /// </summary>
        public bool IsLockedByProjectionSource => clearanceRuleItems.Any(item => item.IsLockedByProjectionSource);

        /// <summary>
        /// Checked after every distance edit. The rule counts as invalid when either end of any of
        /// the three ranges is below zero.
        /// </summary>
        public bool HasValidationError => MinRange.From < LengthValue.Zero
                                          || MinRange.To < LengthValue.Zero
                                          || MinZAxisClearanceRange.From < LengthValue.Zero
                                          || MinZAxisClearanceRange.To < LengthValue.Zero
                                          || MinCreepageRange.From < LengthValue.Zero
                                          || MinCreepageRange.To < LengthValue.Zero;

        /// <summary>
        /// Requires every item to allow assignment. On an empty item set All returns true, so only
        /// IsReadOnly decides.
        /// </summary>
        public bool CanAssignConstraintSet => !IsReadOnly &&
                                              clearanceRuleItems.All(rule => rule.CanAssignConstraintSet);

        /// <summary>
        /// Reads as the range over all items and writes one value to every item.
        /// </summary>
        public string ZAxisClearanceValue
        {
            get => MinZAxisClearanceRange.GetRangeValue();
            set
            {
                // A single modification context covers every item's scope, so one undo step
                // reverts the change on all items.
                var ctx = ClearanceModificationContext.Create(
                    string.Format(Resources.UndoCmdDesc_Clearance_ZAxisClearanceDistanceForMultipleItems, value), DataDomain.Clearance, Scopes);

                using (var tr = UndoManager.StartTransaction(ctx))
                {
                    foreach (var rule in clearanceRuleItems)
                    {
                        // BeginUpdate and EndUpdate wrap each assignment in try/finally, so
                        // EndUpdate still runs for that item when the assignment throws.
                        rule.BeginUpdate();
                        try
                        {
                            rule.ZAxisClearanceValue = value;
                        }
                        finally
                        {
                            rule.EndUpdate();
                        }
                    }
                }

                // Recomputes MinZAxisClearanceRange from the items, so the getter shows the values
                // the items actually accepted rather than the typed text.
                UpdateZAxisClearance();
                ValueChanged?.Invoke(this, EventArgs.Empty);
                OnPropertyChanged(nameof(ZAxisClearanceValue));
                OnPropertyChanged(nameof(HasValidationError));
            }
        }

        public string CreepageValue
        {
            get => MinCreepageRange.GetRangeValue();
            set
            {
                var ctx = ClearanceModificationContext.Create(
                    string.Format(Resources.UndoCmdDesc_Clearance_CreepageDistanceForMultipleItems, value), DataDomain.Clearance, Scopes);

                using (var tr = UndoManager.StartTransaction(ctx))
                {
                    foreach (var rule in clearanceRuleItems)
                    {
                        rule.BeginUpdate();
                        try
                        {
                            rule.MinimumCreepageValue = value;
                        }
                        finally
                        {
                            rule.EndUpdate();
                        }
                    }
                }

                // Rebuilds MinCreepageRange from the items' Creepage values after the write.
                UpdateCreepageClearance();
                ValueChanged?.Invoke(this, EventArgs.Empty);
                OnPropertyChanged(nameof(CreepageValue));
                OnPropertyChanged(nameof(HasValidationError));
            }
        }
        public bool IsCreepageSupported => Repository.ClearanceDomain.IsMatrixCreepageSupported();

        /// <summary>
        /// Tri-state summary of the items: true when all are creepage rules, false when none are,
        /// and null when they differ. An empty set gives true, because the first All check passes.
        /// </summary>
        public bool? IsCreepage
        {
            get
            {
                if (clearanceRuleItems.All(rule => rule.IsCreepage))
                {
                    return true;
                }

                if (clearanceRuleItems.All(rule => !rule.IsCreepage))
                {
                    return false;
                }

                return null;
            }
            set
            {
                // A null value is the mixed state shown by a three-state checkbox, and it carries
                // nothing to write, so it is ignored.
                if (!value.HasValue)
                {
                    return;
                }
                
                var ctx = ClearanceModificationContext.Create(
                    string.Format(Resources.UndoCmdDesc_Clearance_CreepageForMultipleItems, value), DataDomain.Clearance, Scopes);

                using (var tr = UndoManager.StartTransaction(ctx))
                {
                    foreach (var rule in clearanceRuleItems)
                    {
                        rule.BeginUpdate();
                        try
                        {
                            rule.IsCreepage = value.Value;
                        }
                        finally
                        {
                            rule.EndUpdate();
                        }
                    }
                }

                // Toggling the flag can change which items report a Creepage value, so the range
                // and CreepageValue are refreshed too.
                UpdateCreepageClearance();
                OnPropertyChanged(nameof(IsCreepage));
                OnPropertyChanged(nameof(CreepageValue));
            }
        }

        public bool IsZAxisClearanceSupported => Repository.FeatureSupportInfoProvider.SupportsZAxisClearance();

        /// <summary>
        /// Same tri-state rule as IsCreepage: true if all items have the flag, false if none do,
        /// and null when they differ.
        /// </summary>
        public bool? IsZAxisClearance
        {
            get
            {
                if (clearanceRuleItems.All(rule => rule.IsZAxisClearance))
                {
                    return true;
                }

                if (clearanceRuleItems.All(rule => !rule.IsZAxisClearance))
                {
                    return false;
                }

                return null;
            }
            set
            {
                if (!value.HasValue)
                {
                    return;
                }
                
                var ctx = ClearanceModificationContext.Create(
                    string.Format(Resources.UndoCmdDesc_Clearance_ZAxisClearanceForMultipleItems, value), DataDomain.Clearance, Scopes);

                using (var tr = UndoManager.StartTransaction(ctx))
                {
                    foreach (var rule in clearanceRuleItems)
                    {
                        rule.BeginUpdate();
                        try
                        {
                            rule.IsZAxisClearance = value.Value;
                        }
                        finally
                        {
                            rule.EndUpdate();
                        }
                    }
                }

                // The flag decides which items report a ZAxisClearance value, so the range is
                // rebuilt and ZAxisClearanceValue is re-read.
                UpdateZAxisClearance();
                OnPropertyChanged(nameof(IsZAxisClearance));
                OnPropertyChanged(nameof(ZAxisClearanceValue));
            }
        }

        /// <summary>
        /// Shows MinRange for the current sub-scope. Writing it sets the minimum clearance on every
        /// item through SetClearanceMinimumValue.
        /// </summary>
        public string MinimumValue
        {
            get => MinRange.GetRangeValue();
            set
            {
                var ctx = ClearanceModificationContext.Create(
                    string.Format(Resources.UndoCmdDesc_Clearance_SetClearanceForMultipleItems, value), DataDomain.Clearance, Scopes);

                //to update rules after modification
                var scopesList = new List<IScopeData>();
                using (var tr = UndoManager.StartTransaction(ctx))
                {
                    foreach (var rule in clearanceRuleItems)
                    {
                        rule.BeginUpdate();

                        try
                        {
                            rule.SetClearanceMinimumValue(value, true);
                            scopesList.Add(rule.Scope);
                        }
                        finally
                        {
                            rule.EndUpdate();
                        }
                    }
                }

                // Sends the scope of each item that was written so that views showing those rules
                // redraw their cells.
                Messenger.Send(new InvalidateClearanceCellsMessage(this, scopesList));
                ValueChanged?.Invoke(this, EventArgs.Empty);
                OnPropertyChanged(nameof(MinimumValue));
                OnPropertyChanged(nameof(HasValidationError));
            }
        }

        public string Comment { get; set; }

        /// <summary>
        /// Created lazily from WPF's default view of UsedLayers, so the sort added in
        /// InitializeLayers applies to every binding of this collection.
        /// </summary>
        public ICollectionView UsedLayersView => usedLayersView ?? (usedLayersView = CollectionViewSource.GetDefaultView(UsedLayers));

        public ICollectionView AvailableLayersView => availableLayersView ?? (availableLayersView = CollectionViewSource.GetDefaultView(AvailableLayers));

        public LayerViewModel CurrentSubScope
        {
            get => currentSubScope;
            set
            {
                // Null is ignored, so a list control losing its selection cannot leave the view
                // without a current layer.
                if (value is null)
                {
                    return;
                }

                // Stores the new layer through SetAndRun and passes UpdateCurrentScopeState as the
                // callback for it.
                SetAndRun(ref currentSubScope, value, UpdateCurrentScopeState);
            }
        }

        /// <summary>
        /// Rebuilds the grid for one sub-scope. The row models are cleared, then each item's
        /// clearance for the chosen layer is registered into every row, and MinRange becomes the
        /// span of those clearances.
        /// </summary>
        private void UpdateCurrentScopeState(LayerViewModel viewModel)
        {
            Cells.Clear();

            ClearClearanceForTableProjection();

            var minRangeValue = LengthValue.Zero;
            var maxRangeValue = LengthValue.Zero;

            var isRangeInitialized = false;

            // The all-layers entry stands for every shared layer. Each item's clearance for each
            // layer in usedLayerMap is registered, so the rows and MinRange cover the whole layer
            // set.
            if (viewModel.GetSourceObject().LayerType == LayerType.All)
            {
                foreach (var layer in usedLayerMap.Keys)
                {
                    foreach (var clearanceRuleItem in clearanceRuleItems)
                    {
                        var clearanceByLayerRule = clearanceRuleItem.GetClearanceRuleByLayer(layer);

                        RegisterClearanceForTableProjection(clearanceByLayerRule);

                        isRangeInitialized = GetClearanceRangeValueByLayer(clearanceByLayerRule, isRangeInitialized, ref minRangeValue, ref maxRangeValue);
                    }
                }
            }
            else
            {
                foreach (var clearanceRuleItem in clearanceRuleItems)
                {
                    var clearanceByLayerRule = clearanceRuleItem.GetClearanceRuleByLayer(viewModel.GetSourceObject());

                    RegisterClearanceForTableProjection(clearanceByLayerRule);

                    isRangeInitialized = GetClearanceRangeValueByLayer(clearanceByLayerRule, isRangeInitialized, ref minRangeValue, ref maxRangeValue);
                }
            }

            // Moves each item to its layer with the same LayerId. First throws if an item has no
            // such used layer, so every item must contain each layer that can be chosen here,
            // which MergeClearanceRuleItemLayers and AddScopedRule maintain.
            var currentLayerId = CurrentSubScope.GetSourceObject().LayerId;
            foreach (var clearanceRuleItem in clearanceRuleItems)
            {
                clearanceRuleItem.CurrentSubScope = clearanceRuleItem.UsedLayers.First(layer => layer.GetSourceObject().LayerId == currentLayerId);
            }

            MinRange.Initialize(minRangeValue, maxRangeValue);

            OnPropertyChanged(nameof(MinimumValue));

            NotifyRowsChanged();
        }

        /// <summary>
        /// Widens a running min/max with one clearance. The first call copies its MinimumFrom and
        /// MinimumTo, and later calls keep the smaller From and the larger To. For example,
        /// 0.1..0.2 then 0.15..0.3 gives 0.1..0.3. It always returns true, so the caller's flag
        /// switches after the first rule.
        /// </summary>
        private bool GetClearanceRangeValueByLayer(ClearanceViewModel clearanceByLayerRule, bool isRangeInitialized, ref LengthValue minRangeValue, ref LengthValue maxRangeValue)
        {
            if (isRangeInitialized)
            {
                minRangeValue = minRangeValue < clearanceByLayerRule.MinimumFrom ? minRangeValue : clearanceByLayerRule.MinimumFrom;
                maxRangeValue = maxRangeValue > clearanceByLayerRule.MinimumTo ? maxRangeValue : clearanceByLayerRule.MinimumTo;
            }
            else
            {
                minRangeValue = clearanceByLayerRule.MinimumFrom;
                maxRangeValue = clearanceByLayerRule.MinimumTo;
            }

            return true;
        }

        public LayerViewModel SubScopeToAdd
        {
            get => subScopeToAdd;
            set => Set(ref subScopeToAdd, value);
        }

        public bool IsInAddingMode
        {
            get => isInAddingMode;
            set => Set(ref isInAddingMode, value);
        }

        public bool IsCombinedRule => true;

        /// <summary>
        /// True when any item has a set, so a single assigned item makes the combined rule count as
        /// assigned.
        /// </summary>
        public bool IsConstraintSetAssigned => clearanceRuleItems.Any(set => set.IsConstraintSetAssigned);

        public bool IsEditingConstraintSet
        {
            get => isEditingConstraintSet;
            set => Set(ref isEditingConstraintSet, value);
        }

        public bool IsProjection => clearanceRuleItems.Any(set => set.IsProjection);

        /// <summary>
        /// Editing is allowed when no item has a constraint set or the set is being edited, and
        /// never in read-only mode.
        /// </summary>
        public bool IsRuleEditable => (!IsConstraintSetAssigned || IsEditingConstraintSet) && !IsReadOnly;

        public ClearanceConstraintSetViewModel ConstraintSet
        {
            get => constraintSet;
            set
            {
                // A null usually comes from a selector whose selection was cleared.
                // PropertyChanged is raised later on the dispatcher, so the binding reads back the
                // unchanged set instead of keeping an empty selection.
                if (value == null)
                {
                    Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => OnPropertyChanged(nameof(ConstraintSet))));
                    return;
                }

                SetAndRun(ref constraintSet, value, SetConstraintSet);
            }
        }

        /// <summary>
        /// Runs after a new set is stored: assigns it through the command source, raises the
        /// dependent properties and redraws the current cell.
        /// </summary>
        private void SetConstraintSet(ClearanceConstraintSetViewModel set)
        {
            AssignConstraintSet(set.ConstraintSet);
            UpdateConstraintSetsProperties();

            Messenger.Send(new InvalidateCurrentCellMessage(this));
        }

        /// <summary>
        /// True when every item refers to the same constraint set data as the first item.
        /// </summary>
        public bool IsConstraintSetDefined
        {
            get
            {
                var constraintSet = clearanceRuleItems.FirstOrDefault()?.ConstraintSet;

                return clearanceRuleItems.All(clearanceRuleItem => constraintSet.ConstraintSet == clearanceRuleItem.ConstraintSet.ConstraintSet);
            }
        }

        /// <summary>
        /// Resets the combined view to the all-layers sub-scope, then asks each item to invalidate
        /// its own state.
        /// </summary>
        public void InvalidateRule(bool isSelectionUserInvoked = false)
        {
            UpdateConstraintSetsProperties();
            CurrentSubScope = allLayersModel;
            OnPropertyChanged(nameof(CurrentSubScope));

            foreach (var rule in clearanceRuleItems)
            {
                rule.InvalidateRule();
            }
        }

        public void UpdateView()
        {
            foreach (var item in clearanceRuleItems)
            {
                item.UpdateView();
            }
        }

        /// <summary>
        /// The assignment itself is done by AssignConstraintSetCommand of the injected command
        /// source, and afterwards the set-related properties are raised.
        /// </summary>
        public void AssignConstraintSet(IClearanceConstraintSetData setData, bool assignRulesOnly = false)
        {
            constraintSetCommandSource.AssignConstraintSetCommand.Execute(setData);
            OnPropertyChanged(nameof(IsConstraintSetDefined));
            OnPropertyChanged(nameof(ConstraintSet));
        }

        /// <summary>
        /// Materialised as a list of (scope, rule scope) pairs, one per item, and passed to each
        /// ClearanceModificationContext so that undo records every affected rule.
        /// </summary>
        public ICollection<(IScopeData Scope, IScopeData RuleScope)> Scopes => clearanceRuleItems.Select(rule => (rule.Scope, rule.RuleScope)).ToList();

        public ICommand RemoveSubScopeCommand => removeSubScopeCommand ?? (removeSubScopeCommand = new RelayCommand<LayerViewModel>(RemoveSubScope, CanRemoveSubScope));

        public ICommand AddScopedRulesCommand => addScopedRulesCommand ?? (addScopedRulesCommand = new SimpleCommand(AddScopedRule, CanAddScopedRule));

        public ICommand CancelAddScopedRuleCommand => cancelAddScopedRuleCommand ?? (cancelAddScopedRuleCommand = new SimpleCommand(CancelAddScopedRule));

        public ICommand ResetToDefaultRuleItemCommand => resetToDefaultRuleItemCommand ?? (resetToDefaultRuleItemCommand = new SimpleCommand(ResetToDefault, CanResetToDefault));

        /// <summary>
        /// A null currentCells skips the length test and loops over an empty array, so it also
        /// returns false. As a side effect, each item's CurrentSubScope is moved to the combined
        /// layer before it is asked.
        /// </summary>
        private bool CanResetToDefault()
        {
            if (currentCells?.Length == 0)
            {
                return false;
            }

            foreach (var currentCell in currentCells ?? Array.Empty<IFastGridCellAddress>())
            {
                if (GridHelper.IsDataCell(currentCell))
                {
                    var currentLayerId = CurrentSubScope.GetSourceObject().LayerId;
                    foreach (var clearanceRuleItem in (clearanceRuleItems))
                    {
                        clearanceRuleItem.CurrentSubScope = clearanceRuleItem.UsedLayers.First(layer => layer.GetSourceObject().LayerId == currentLayerId);
                        // Returns true at the first data cell that any item can reset, so the
                        // command is enabled if at least one item would change.
                        if (clearanceRuleItem.CanResetToDefault(clearanceRuleItem.CurrentSubScope, currentCell))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        private void ResetToDefault()
        {
            var ctx = ClearanceModificationContext.Create(Resources.UndoCmdDesc_ResetToDefault, DataDomain.Clearance, Scopes);

            // A using declaration, so the transaction stays open until the method returns and also
            // covers the closing message.
            using var tr = UndoManager.StartTransaction(ctx);
            foreach (var currentCell in currentCells)
            {
                // Header cells and cells without a row or column are skipped, and so is the name
                // column, because it has no entry in columnToClearanceTypeMap.
                if (currentCell.IsGridHeader)
                {
                    continue;
                }

                if (!currentCell.Row.HasValue || !currentCell.Column.HasValue)
                {
                    continue;
                }

                var item = Items[currentCell.Row.Value];
                var column = Columns[currentCell.Column.Value];

                if (column is null || item is null)
                {
                    continue;
                }

                var clearanceType = GetClearanceTypeByColumn(column);
                if (!clearanceType.HasValue)
                {
                    continue;
                }

                foreach (var clearanceRuleItem in clearanceRuleItems)
                {
                    // Marks the item as reset by the combined view for the duration of its reset.
                    // Each item is aligned to the current layer and given the whole selection
                    // before its own command is checked.
                    clearanceRuleItem.IsCombinedResetToDefaultInProgress = true;
                    var currentLayerId = CurrentSubScope.GetSourceObject().LayerId;
                    clearanceRuleItem.CurrentSubScope =
                        clearanceRuleItem.UsedLayers.First(layer => layer.GetSourceObject().LayerId == currentLayerId);

                    clearanceRuleItem.SetSelectedCells(GetSelectedCells());
                    if (clearanceRuleItem.ResetToDefaultRuleItemCommand.CanExecute(null))
                    {
                        clearanceRuleItem.ResetToDefault(currentCell);
                    }

                    clearanceRuleItem.IsCombinedResetToDefaultInProgress = false;
                }
            }

            Messenger.Send(
                new InvalidateClearanceCellsMessage(
                    this, clearanceRuleItems.Select(rule => rule.Scope)));
        }

        /// <summary>
        /// Matches the layer by source object, removes it from UsedLayers, usedLayerMap and every
        /// item, then picks a new current sub-scope if the removed layer was current.
        /// </summary>
        private void RemoveSubScope(LayerViewModel layerViewModel)
        {
            var layerToRemove = UsedLayers.FirstOrDefault(al => al.GetSourceObject() == layerViewModel.GetSourceObject());
            if (layerToRemove != null)
            {
                UsedLayers.Remove(layerToRemove);
                usedLayerMap.Remove(layerToRemove.GetSourceObject());

                foreach (var rule in clearanceRuleItems)
                {
                    rule.RemoveScopedRuleLayer(layerToRemove.GetSourceObject());
                }
            }

            if (layerToRemove == currentSubScope)
            {
                // If no layers remain, FirstOrDefault gives null, which the CurrentSubScope setter
                // ignores.
                CurrentSubScope = UsedLayers.FirstOrDefault();
            }
            
            // Refreshing re-runs FilterLayers, so the removed layer shows up again in the
            // available list.
            AvailableLayersView.Refresh();
            UsedLayersView.Refresh();

            OnPropertyChanged(nameof(MinimumValue));
            OnPropertyChanged(nameof(HasValidationError));

            Messenger.Send(new InvalidateClearanceCellsMessage(this, clearanceRuleItems.Select(rule => rule.Scope)));
        }

        /// <summary>
        /// Predefined layers cannot be removed, and the last used layer is kept, so at least one
        /// sub-scope always exists.
        /// </summary>
        private bool CanRemoveSubScope(LayerViewModel layerViewModel)
        {
            if (layerViewModel.IsPredefined)
            {
                return false;
            }

            if (IsReadOnly)
            {
                return false;
            }

            return UsedLayers.Count > 1;
        }

        /// <summary>
        /// Leaves adding mode even when no layer was chosen. When a layer is chosen, it is added to
        /// every item in one transaction before the local lists are updated.
        /// </summary>
        private void AddScopedRule()
        {
            if (!IsInAddingMode)
            {
                return;
            }

            IsInAddingMode = false;

            if (SubScopeToAdd == null)
            {
                return;
            }

            var scopesList = clearanceRuleItems.Select(item => (item.Scope, item.RuleScope));
            var ctx = ClearanceModificationContext.Create(string.Format(Resources.UndoCmdDesc_AddScopedRuleLayer, SubScopeToAdd.Name), DataDomain.Clearance, scopesList);

            using (var tr = UndoManager.StartTransaction(ctx))
            {
                foreach (var rule in clearanceRuleItems)
                {
                    rule.AddScopedRuleLayer(SubScopeToAdd.GetSourceObject());
                }
            }

            UsedLayers.Add(SubScopeToAdd);
            // Add throws on a duplicate key. FilterLayers keeps used layers out of the available
            // list, so a layer already in use is not normally offered here.
            usedLayerMap.Add(SubScopeToAdd.GetSourceObject(), SubScopeToAdd);
            CurrentSubScope = SubScopeToAdd;

            OnPropertyChanged(nameof(MinimumValue));
            OnPropertyChanged(nameof(HasValidationError));

            // Cleared at Background priority, so the reset runs after pending work of higher
            // priority, such as binding updates from this same selection.
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() => SubScopeToAdd = null));

            AvailableLayersView.Refresh();

            Messenger.Send(new InvalidateClearanceCellsMessage(this, clearanceRuleItems.Select(rule => rule.Scope)));
        }

        /// <summary>
        /// Gives the object type of a value column, or null for the name column or any column not
        /// in the map.
        /// </summary>
        private ObjectClearanceType? GetClearanceTypeByColumn(ColumnViewModel column)
        {
            return columnToClearanceTypeMap.TryGetValue(column, out var clearanceType) ? clearanceType : (ObjectClearanceType?)null;
        }

        private bool CanAddScopedRule()
        {
            return SubScopeToAdd != null;
        }

        private void CancelAddScopedRule()
        {
            SubScopeToAdd = null;
            IsInAddingMode = false;
        }

        /// <summary>
        /// The order matters: columns must exist before rows and cells are built, and GetCell looks
        /// up columnToClearanceTypeMap, which InitializeTableStructure fills.
        /// </summary>
        public override void Initialize(object options = null)
        {
            InitializeLayers();
            InitializeTableStructure();
            InitializeClearanceTable();
            InitializeConstraintSets();
        }

        /// <summary>
        /// The first item sets the used layers, and each later item narrows them to the common
        /// layers. MergeClearanceRuleItemLayers is called before the Add, so the Count test tells
        /// whether an item has already been registered.
        /// </summary>
        internal void RegisterClearanceRuleItem(ClearanceRuleItemViewModel clearance)
        {
            MergeClearanceRuleItemLayers(clearance, clearanceRuleItems.Count > 0);

            clearanceRuleItems.Add(clearance);

            UsedLayersView.Refresh();
            AvailableLayersView.Refresh();
        }

        /// <summary>
        /// Called after all items are registered. It adds the all-layers entry, selects it, and
        /// takes the constraint set from the first item.
        /// </summary>
        internal void Aggregate()
        {
            UsedLayers.Add(allLayersModel);
            CurrentSubScope = allLayersModel;

            var firstCombinedRuleItem = clearanceRuleItems.FirstOrDefault();
            if (firstCombinedRuleItem == null)
            {
                return;
            }

            var firstItemConstraintSet = firstCombinedRuleItem.ConstraintSet.ConstraintSet;

            // Assigned to the field directly rather than through the ConstraintSet setter, so no
            // assignment command runs while the view is being filled.
            constraintSet = AvailableConstraintSets.FirstOrDefault(item => item.ConstraintSet == firstItemConstraintSet);
            OnPropertyChanged(nameof(ConstraintSet));

            //also update min/max for constraint set properties
            UpdateZAxisClearance();
            UpdateCreepageClearance();
        }

        /// <summary>
        /// Builds MinZAxisClearanceRange from the items that have a value and skips the rest. For
        /// example, 0.2, none and 0.5 give 0.2..0.5. With no values the range is zero to zero.
        /// </summary>
        private void UpdateZAxisClearance()
        {
            var minValueNullable = (LengthValue?)null;
            var maxValueNullable = (LengthValue?)null;

            foreach (var rule in clearanceRuleItems)
            {
                var zAxisClearanceValue = rule.ZAxisClearance;
                if (zAxisClearanceValue.HasValue)
                {
                    if (minValueNullable == null || zAxisClearanceValue.Value < minValueNullable)
                    {
                        minValueNullable = zAxisClearanceValue.Value;
                    }

                    if (maxValueNullable == null || zAxisClearanceValue.Value > maxValueNullable)
                    {
                        maxValueNullable = zAxisClearanceValue.Value;
                    }
                }
            }

            MinZAxisClearanceRange.Initialize(minValueNullable ?? LengthValue.Zero, maxValueNullable ?? LengthValue.Zero);
            OnPropertyChanged(nameof(ZAxisClearanceValue));
        }

        /// <summary>
        /// Same reduction for Creepage. Items without a value are skipped, and if none has one the
        /// range becomes zero to zero.
        /// </summary>
        private void UpdateCreepageClearance()
        {
            var minValueNullable = (LengthValue?)null;
            var maxValueNullable = (LengthValue?)null;

            foreach (var rule in clearanceRuleItems)
            {
                var creepageValue = rule.Creepage;
                if (creepageValue.HasValue)
                {
                    if (minValueNullable == null || creepageValue.Value < minValueNullable)
                    {
                        minValueNullable = creepageValue.Value;
                    }

                    if (maxValueNullable == null || creepageValue.Value > maxValueNullable)
                    {
                        maxValueNullable = creepageValue.Value;
                    }
                }
            }

            MinCreepageRange.Initialize(minValueNullable ?? LengthValue.Zero, maxValueNullable ?? LengthValue.Zero);
            OnPropertyChanged(nameof(CreepageValue));
        }

        /// <summary>
        /// The All layer is skipped here because Aggregate adds it. With merge false, each known
        /// layer of the item is added. In both cases, any previously used layer that the item lacks
        /// is removed.
        /// </summary>
        private void MergeClearanceRuleItemLayers(ClearanceRuleItemViewModel clearance, bool merge)
        {
            var mapLayersCopy = usedLayerMap.Keys.ToList();
            foreach (var item in clearance.UsedLayers.Select(layer => layer.GetSourceObject()))
            {
                if (item.LayerType == LayerType.All)
                {
                    continue;
                }

                if (allLayersMap.TryGetValue(item, out var layerViewModel))
                {
                    mapLayersCopy.Remove(item);

                    if (!merge)
                    {
                        UsedLayers.Add(layerViewModel);
                        usedLayerMap.Add(item, layerViewModel);
                    }
                }
            }

            // Leaves only the common layers. For example, used Top, Bottom and Inner1 merged with
            // an item using Top and Inner1 keeps Top and Inner1. For the first item the copy is
            // empty, so nothing is removed.
            foreach (var layerToRemove in mapLayersCopy)
            {
                var layerViewModel = usedLayerMap[layerToRemove];
                UsedLayers.Remove(layerViewModel);
                usedLayerMap.Remove(layerToRemove);
            }
        }

        /// <summary>
        /// Wraps every signal and predefined layer in a LayerViewModel and lists it as available,
        /// keeping the predefined All, Inner and Outer entries for later use.
        /// </summary>
        private void InitializeLayers()
        {
            foreach (var layer in Repository.BoardInformation.GetSignalLayers())
            {
                var layerViewModel = new LayerViewModel(layer, Messenger, UndoManager);
                allLayersMap.Add(layer, layerViewModel);
                AvailableLayers.Add(layerViewModel);
            }

            foreach (var layer in Repository.BoardInformation.GetPredefinedLayers())
            {
                var layerViewModel = new LayerViewModel(layer, Messenger, UndoManager);
                switch (layer.LayerType)
                {
                    case LayerType.All:
                        allLayersModel = layerViewModel;
                        break;

                    case LayerType.Inner:
                        innerLayersModel = layerViewModel;
                        break;

                    case LayerType.Outer:
                        outerLayersModel = layerViewModel;
                        break;
                }

                AvailableLayers.Add(layerViewModel);
                allLayersMap.Add(layer, layerViewModel);
            }

            // The filter hides layers already in use, and both views sort by SortValue, so layers
            // keep the same order in both lists.
            AvailableLayersView.Filter += FilterLayers;
            AvailableLayersView.SortDescriptions.Add(new SortDescription(nameof(LayerViewModel.SortValue), ListSortDirection.Ascending));

            AvailableLayersView.Refresh();

            UsedLayersView.SortDescriptions.Add(new SortDescription(nameof(LayerViewModel.SortValue), ListSortDirection.Ascending));
            UsedLayersView.Refresh();
        }

        /// <summary>
        /// Column 0 is the name column and columns 1 to 5 are value columns, each recorded in
        /// columnToClearanceTypeMap with its object type.
        /// </summary>
        private void InitializeTableStructure()
        {
            ClearColumns();

            this.RegisterReadOnlyColumn<ClearanceRuleItemScopeViewModel>(model => model.Name, string.Empty, width: new int?(150));
            var trackColumn = this.RegisterTextColumn<ClearanceRuleItemScopeViewModel, string>(model => model.TrackValue, Resources.ViewModel_Clearances_Table_Track, width: new int?(140), isUpdateSourceOnEveryChange: false);
            columnToClearanceTypeMap.Add(trackColumn, ObjectClearanceType.Track);
            var smdPadColumn = this.RegisterTextColumn<ClearanceRuleItemScopeViewModel, string>(model => model.SmdPadValue, Resources.ViewModel_Clearances_Table_SMDPad, width: new int?(140), isUpdateSourceOnEveryChange: false);
            columnToClearanceTypeMap.Add(smdPadColumn, ObjectClearanceType.SmdPad);
            var thPadColumn = this.RegisterTextColumn<ClearanceRuleItemScopeViewModel, string>(model => model.ThPadValue, Resources.ViewModel_Clearances_Table_THPad, width: new int?(140), isUpdateSourceOnEveryChange: false);
            columnToClearanceTypeMap.Add(thPadColumn, ObjectClearanceType.ThPad); 
            var viaColumn = this.RegisterTextColumn<ClearanceRuleItemScopeViewModel, string>(model => model.ViaValue, Resources.ViewModel_Clearances_Table_Via, width: new int?(140), isUpdateSourceOnEveryChange: false);
            columnToClearanceTypeMap.Add(viaColumn, ObjectClearanceType.Via);
            var copperColumn = this.RegisterTextColumn<ClearanceRuleItemScopeViewModel, string>(model => model.CopperValue, Resources.ViewModel_Clearances_Table_Copper, width: new int?(140), isUpdateSourceOnEveryChange: false);
            columnToClearanceTypeMap.Add(copperColumn, ObjectClearanceType.Copper);
        }

        /// <summary>
        /// Creates one row model per type in ObjectClearanceTypesMap. Track and Copper get an
        /// explicit display name, and the other types use the constructor without one.
        /// </summary>
        private void InitializeClearanceTable()
        {
            foreach (var type in ObjectClearanceTypesMap)
            {
                switch (type)
                {
                    case ObjectClearanceType.Track:
                        clearanceObjectTypes.Add(type, new ClearanceRuleItemScopeViewModel(type, NotifyRefresh, UndoManager, this, Resources.ViewModel_ObjectClearanceType_Track));
                        continue;

                    case ObjectClearanceType.Copper:
                        clearanceObjectTypes.Add(type, new ClearanceRuleItemScopeViewModel(type, NotifyRefresh, UndoManager, this, Resources.ViewModel_ObjectClearanceType_Copper));
                        continue;
                }

                // Reached only by types other than Track and Copper, because those two cases
                // continue to the next type.
                clearanceObjectTypes.Add(type, new ClearanceRuleItemScopeViewModel(type, NotifyRefresh, UndoManager, this));
            }

            Items.AddRange(clearanceObjectTypes.Values);
            foreach (var item in clearanceObjectTypes.Values)
            {
                // Each row reports cell edits through ValueChanged, which
                // OnClearanceItemValueChanged spreads to every item.
                item.ValueChanged += OnClearanceItemValueChanged;
            }
        }

        /// <summary>
        /// Adds one layer clearance to all six rows, so each row can show its part of the matrix
        /// for that rule.
        /// </summary>
        private void RegisterClearanceForTableProjection(ClearanceViewModel clearance)
        {
            foreach (var type in ObjectClearanceTypesMap)
            {
                clearanceObjectTypes[type].RegisterClearanceRule(clearance);
            }
        }

        private void ClearClearanceForTableProjection()
        {
            foreach (var type in ObjectClearanceTypesMap)
            {
                clearanceObjectTypes[type].ClearState();
            }
        }

        /// <summary>
        /// Empty comes first. A current set that is invalid for this board is shown at the top,
        /// followed by a separator, so the selection can still display it. Then come the sets valid
        /// for the board, together with any entry that has no set.
        /// </summary>
        private void InitializeConstraintSets()
        {
            AvailableConstraintSets.Clear();
            AvailableConstraintSets.Add(ClearanceConstraintSetViewModel.Empty);
            foreach (var set in document.ClearanceConstraintSets)
            {
                var viewModel = new ClearanceConstraintSetViewModel(set, baseServices);
                AvailableConstraintSets.Add(viewModel);
            }

            var currentBoard = Repository.BoardInformation.GetBoardId();

            VisibleConstraintSets.Clear();
            if (ConstraintSet.ConstraintSet != null && !ConstraintSet.ConstraintSet.IsValidForBoard(currentBoard, Repository.FeatureSupportInfoProvider))
            {
                VisibleConstraintSets.Add(ConstraintSet);
                VisibleConstraintSets.Add(new Separator());
            }

            VisibleConstraintSets.AddRange(AvailableConstraintSets.Where(set =>
                set.ConstraintSet == null || set.ConstraintSet.IsValidForBoard(currentBoard, Repository.FeatureSupportInfoProvider)));

            UpdateConstraintSetsProperties();
        }

        private void UpdateConstraintSetsProperties()
        {
            OnPropertyChanged(nameof(IsConstraintSetAssigned));
            OnPropertyChanged(nameof(IsRuleEditable));
            OnPropertyChanged(nameof(ConstraintSet));
        }

        /// <summary>
        /// Builds a cell the first time a position is asked for and caches it.
        /// </summary>
        public override IFastGridCell GetCell(IFastGridView grid, int row, int column)
        {
            var tupleIndex = new Tuple<int, int>(row, column);

            if (cells.TryGetValue(tupleIndex, out var cell))
            {
                return cell;
            }

            var currentItem = Items[row];
            var sourceColumn = Columns[column];

            if (sourceColumn.FieldName == nameof(ClearanceRuleItemScopeViewModel.Name))
            {
                var nameCell = new ClearancePrimitiveTypeValueCellViewModel(currentItem);
                cells.Add(tupleIndex, nameCell);
                return nameCell;
            }

            // Keeps only the lower triangle of the matrix. Row 1 gets value cells in columns 1 and
            // 2, and columns 3 to 5 are not available. The sixth row, index 5, passes the test for
            // every column.
            if (column > row + 1)
            {
                var cellReg = new ClearanceNotAvailableValueGridCellViewModel(currentItem);
                cells.Add(tupleIndex, cellReg);
                return cellReg;
            }

            // The overridden state is looked up per object type through columnToClearanceTypeMap,
            // so each value cell reflects its own column's type.
            var cellValue = new ClearanceRangeValueGridCellViewModel<ClearanceRuleItemScopeViewModel, string>(sourceColumn, currentItem,
                model => model.GetIsOverriddenState(columnToClearanceTypeMap[sourceColumn]))
            {
                IsInheritanceSupported = true
            };

            cells.Add(tupleIndex, cellValue);

            return cellValue;
        }

        public void NotifyItemsUpdated(bool isAdvanced = false)
        {
            foreach (var item in clearanceRuleItems)
            {
                item.NotifyItemsUpdated(isAdvanced);
            }
        }

        public IClearanceData GetRuleData() => null;

        public bool IsPartial => false;

        public IFastGridCellAddress GetSelectedCell() => currentCell;

        public IFastGridCellAddress[] GetSelectedCells() => currentCells;

        /// <summary>
        /// Used as the filter of AvailableLayersView. Non-layer objects and used layers are hidden.
        /// </summary>
        private bool FilterLayers(object modelObj)
        {
            if (!(modelObj is LayerViewModel model))
            {
                return false;
            }

            //if only inner and outer layers exists - filter out the all layers element
            if (model == allLayersModel && UsedLayers.Contains(innerLayersModel) && UsedLayers.Contains(outerLayersModel))
            {
                return false;
            }

            return !UsedLayers.Contains(model);
        }

        /// <summary>
        /// Runs when a row model's value changes. It rebuilds the sub-scope state, tells each item
        /// that MinimumValue changed, and sends an invalidate message for all item scopes.
        /// </summary>
        private void OnClearanceItemValueChanged(object sender, PropertyChangedEventArgs e)
        {
            // During a batch each cell change is ignored, and EndBatchUpdate runs this handler
            // once after clearing the flag.
            if (isUpdateSuspended)
            {
                return;
            }

            OnPropertyChanged(nameof(MinimumValue));
            UpdateCurrentScopeState(CurrentSubScope);

            foreach (var rule in clearanceRuleItems)
            {
                rule.OnClearancePropertyChanged(sender, new PropertyChangedEventArgs(nameof(MinimumValue))); // Update table ruleItems
            }

            ValueChanged?.Invoke(this, e);
            NotifyRefresh();
            Messenger.Send(new InvalidateClearanceCellsMessage(this, clearanceRuleItems.Select(rule => rule.Scope)));
        }

        /// <summary>
        /// A single selection also replaces the multi-cell array, so the reset logic sees just that
        /// one cell.
        /// </summary>
        public override void SetSelectedCell(IFastGridCellAddress selectedCell)
        {
            currentCell = selectedCell;
            currentCells = new[] { selectedCell };
            base.SetSelectedCell(selectedCell);
        }

        /// <summary>
        /// Cells outside the grid are dropped before storing. The first remaining cell becomes
        /// currentCell, which is null when none remain.
        /// </summary>
        public override void SetSelectedCells(IFastGridCellAddress[] selectedCells)
        {
            currentCells = selectedCells.Where(IsCellInRange).ToArray();
            currentCell = currentCells.FirstOrDefault();
            base.SetSelectedCells(currentCells);
        }

        public override void BeginBatchUpdate(IReadOnlyList<IFastGridCellAddress> selectedCells)
        {
            base.BeginBatchUpdate(selectedCells);
            isUpdateSuspended = true;
        }

        /// <summary>
        /// The flag is cleared before the handler is called, or the handler would return early and
        /// the batch's changes would not be applied.
        /// </summary>
        public override void EndBatchUpdate(IReadOnlyList<IFastGridCellAddress> selectedCells)
        {
            isUpdateSuspended = false;
            OnClearanceItemValueChanged(this, new PropertyChangedEventArgs(nameof(MinimumValue)));
            base.EndBatchUpdate(selectedCells);
        }

        public void RefreshViewForUndo()
        {
            UpdateView();
        }

        protected override ModificationContext GetBatchModificationContext()
        {
            return BatchModificationContext.Create(Resources.UndoCmdDesc_MultiEdition_ClearanceByLayers);
        }
   
        /// <summary>
        /// Returns the shared set holding column 0, the name column.
        /// </summary>
        public override HashSet<int> GetFrozenColumns(IFastGridView view)
        {
            return frozenColumnsSet;
        }
    }
}
