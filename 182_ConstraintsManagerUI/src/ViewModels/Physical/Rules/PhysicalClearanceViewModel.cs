/*
 * Presents a physical clearance rule as a per-layer grid: each used layer owns a list of row
 * view-models, and selecting a layer swaps that list into Items and drops the cached cell
 * presenters. Construction first builds the available layers from the board's predefined and
 * signal layers, then the used layers from the rule's layer map, then selects the all-layers entry
 * if it is used, otherwise the first used layer. Edits to the minimum, the comment and the layer
 * scopes each run inside an undo transaction and write through the repository. For clearance-type
 * rules, adding or removing a layer also updates the clearance constraint, using the document and
 * scope given through SetContext. When aggregation is supported and the all-layers entry or no
 * layer is current, the minimum and comment are read as aggregates over the layers and written to
 * every used layer.
 */
#nullable enable
using ConstraintsManager.Contracts.Constants;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.DataDomains;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Undo.Context;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.Properties;
using ConstraintsManager.UI.ViewModels.Clearances;
using ConstraintsManager.UI.ViewModels.Clearances.CellPresenters;
using ConstraintsManager.UI.ViewModels.Common.Extensions;
using ConstraintsManager.UI.ViewModels.Common.GridSource;
using ConstraintsManager.UI.ViewModels.Common.Rules.Common;
using ConstraintsManager.UI.ViewModels.Common.Rules.Electrical.CellPresenters;
using FastWpfGrid;
using Infrastructure.Messaging.Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Melnotro.Controls.Wpf;
using Melnotro.Data.Dimensional;
using Melnotro.Data.Dimensional.Extensions;

namespace ConstraintsManager.UI.ViewModels.Physical.Rules;

public class PhysicalClearanceViewModel : TableStyleBaseRuleViewModel<IPhysicalClearanceData, PhysicalClearanceItemViewModel>, ITrackableViewModel, IContextDependent
{
    #region Contextual

    /// <summary>
    /// Document passed to the clearance synchronization helper when a layer scope is added or
    /// removed; set only through SetContext and may stay null.
    /// </summary>
    IConstraintDocument? document;

    /// <summary>
    /// Scope passed together with the document to the synchronization helper; set only through
    /// SetContext.
    /// </summary>
    IScopeData? scopeData;
    #endregion



    #region Tracking

    /// <summary>
    /// Only these two property names count as tracked, compared case-insensitively; every other
    /// name is reported as internal by IsInternalProperty.
    /// </summary>
    private readonly HashSet<string> trackableProperties = new(StringComparer.OrdinalIgnoreCase)
    {
        nameof(MinimumValue),
        nameof(Items),
    };

    #endregion
   

    /// <summary>
    /// The predefined layer whose LayerType is AllLayers, captured while the available layers are
    /// filled; it stays null if the board reports no such layer. Comparisons against it select the
    /// aggregated read and write paths.
    /// </summary>
    private LayerViewModel allLayersViewModel;

    /// <summary>
    /// Raised after a minimum edit and forwarded from any row's ValueChanged while updates are not
    /// suspended.
    /// </summary>
    public event EventHandler? ValueChanged;

    /// <summary>
    /// Links each editable grid column to the clearance type that GetCell uses to ask a row whether
    /// that cell is overridden.
    /// </summary>
    private readonly Dictionary<IGridColumn, ObjectClearanceType> columnToClearanceTypeMap = new();
    

    /// <summary>
    /// Layers that have a scope in this rule; filled from the rule data at construction and changed
    /// by the add and remove commands.
    /// </summary>
    public ObservableCollectionEx<LayerViewModel> UsedLayers { get; } = [];
    /// <summary>
    /// Every predefined and signal layer on the board. The filtered view hides the all-layers entry
    /// and any layer already in UsedLayers, so only addable layers are shown.
    /// </summary>
    public ObservableCollectionEx<LayerViewModel> AvailableLayers { get; } = [];

    #region Predefined ViewModels filtering
    /// <summary>
    /// While true, OnClearanceItemValueChanged ignores row changes; UpdateView and
    /// RefreshViewForUndo set it for the length of their refresh.
    /// </summary>
    private bool isUpdateSuspended = false;

    /// <summary>
    /// Row view-models built once per used layer; UpdateClearanceItems copies the current layer's
    /// list into Items instead of rebuilding rows.
    /// </summary>
    private readonly Dictionary<LayerViewModel, List<PhysicalClearanceItemViewModel>> layersToClearanceItemsMap = [];

    #endregion



    public PhysicalClearanceViewModel(
        IPhysicalClearanceData ruleData,
        IRepository repository,
        IMessenger messenger,
        IUndoManager undoManager,
        IRuleInfoProvider ruleInfoProvider,
        bool isReadOnly)
        : base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
    {
        // Fills the layer collections and the per-layer rows and selects the initial current
        // layer, which already loads Items before the columns exist.
        FillClearanceItems(repository);
        UpdateTableStructure();


        // Stored after the fill, so nothing run during the fill can see the read-only flag set.
        this.isReadOnly = isReadOnly;
        NotifyRowsChanged();
    }


    /// <summary>
    /// Virtual so derived views can turn inheritance off; the value is copied into each row and
    /// each range cell when they are created.
    /// </summary>
    public virtual bool IsInheritanceSupported => true;

    /// <summary>
    /// When true and the all-layers entry or no layer is current, the minimum and comment read as
    /// aggregates and write to every used layer.
    /// </summary>
    public virtual bool IsAggregationSupported => true;

    private bool isReadOnly;
    private LayerViewModel? currentLayer;

    public LayerViewModel? CurrentLayer
    {
        get => currentLayer;
        // SetAndRun is given UpdateClearanceItems, so assigning a layer through this property also
        // reloads the rows. Code in this class that assigns the currentLayer field directly skips
        // that reload.
        set => SetAndRun(ref currentLayer, value, UpdateClearanceItems);
    }

    public void SetAllLayersAsCurrentLayer()
    {
        CurrentLayer =  allLayersViewModel;
    }

    /// <summary>
    /// Replaces the visible rows with the given layer's rows. Cells are cleared as well, because
    /// cached presenters are keyed by row and column and would otherwise point at the previous
    /// layer's rows.
    /// </summary>
    private void UpdateClearanceItems(LayerViewModel? layerViewModel)
    {
        IsUpdateSuspended = true;
        try
        {
            Items.Clear();
            Cells.Clear();
            // A null layer leaves the grid empty; the finally block still clears the suspension,
            // but the return skips NotifyRefresh.
            if (layerViewModel == null)
            {
                return;
            }
            // The indexer throws if the layer has no entry in layersToClearanceItemsMap, so only
            // used layers, or the all-layers entry added at fill time, may be selected.
            Items.AddRange(layersToClearanceItemsMap[layerViewModel]);
            OnPropertyChanged(nameof(MinimumValue));
            OnPropertyChanged(nameof(Comment));
        }
        finally
        {
            IsUpdateSuspended=false;
        }
        NotifyRefresh();
    }

    private ICollectionView? usedLayersView;

    public ICollectionView UsedLayersView => usedLayersView ?? (usedLayersView =
        CollectionViewSource.GetDefaultView(UsedLayers));

    private ICollectionView? availableLayersView;

    public ICollectionView AvailableLayersView => availableLayersView ?? (availableLayersView =
        CollectionViewSource.GetDefaultView(AvailableLayers));

    private bool isInAddingMode;

    public bool IsInAddingMode
    {
        get => isInAddingMode;
        set => Set(ref isInAddingMode, value);
    }

    /// <summary>
    /// Returns the From–To range of per-type minimums for the current layer, or across layers when
    /// aggregated; a layer without its own entry in the rule map yields an empty string unless it
    /// is the all-layers entry.
    /// </summary>
    public string? MinimumValue
    {
        get
        {
            if (RuleData.LayerToClearancePrimitivesMap.ContainsKey(currentLayer.GetSourceObject()) ||
                currentLayer == allLayersViewModel)
            {
                return RuleFormatterHelper.GetRangeValue(MinimumFrom, MinimumTo);
            }
            return string.Empty;
        }
        set
        {
            // Each write runs as one undo transaction, so writing to several layers is undone as a
            // single step.
            var description = string.Format(Resources.UndoCmdDesc_PhysicalClearance, value);
            var context = RuleModificationContext.Create(description,RuleInfoProvider?.GetRuleInfo(), RuleType, RuleData.AutoId);


            using (UndoManager.StartTransaction(context))
            {
                // Text that does not parse as a length changes no data, yet ValueChanged and the
                // refresh below still run, so the view re-reads the stored value.
                if (LengthValue.TryParse(value, out var minimum))
                {
                    if (IsAggregationSupported)
                    {
                        if (currentLayer == null || currentLayer == allLayersViewModel)
                        {
                            // Aggregated write: every used layer gets the same minimum, then the
                            // current layer is written again below.
                            foreach (var layer in UsedLayers)
                            {
                                Repository.Rules.PhysicalClearanceSetMinimum( RuleData, layer.GetSourceObject(), minimum );
                            }
                        }
                    }

                  

                    // Assigned to the field, not to CurrentLayer, so no row reload happens inside
                    // the transaction.
                    if( currentLayer == null )
                    {
                        currentLayer = allLayersViewModel;
                    }

                    Repository.Rules.PhysicalClearanceSetMinimum(RuleData, currentLayer.GetSourceObject(), minimum);
                }

                ValueChanged?.Invoke( this, EventArgs.Empty );

                OnPropertyChanged( nameof(MinimumValue) );
                // Rows re-read their values and cached cells are dropped, since one minimum write
                // can change every column.
                NotifyItemsUpdated();
            }
        }
    }

    /// <summary>
    /// Always aggregates over every layer in the rule, whatever layer is current.
    /// </summary>
    public string MinimumDescription => RuleFormatterHelper.GetRangeValue(MinimumAggregatedFrom, MinimumAggregatedTo);

    /// <summary>
    /// Lowest per-type minimum, ignoring hole scope. For example, layer A with 0.2 and 0.3 and
    /// layer B with 0.15 give 0.15 in aggregated mode, and 0.2 when A is current.
    /// </summary>
    internal LengthValue MinimumFrom
    {
        get
        {
            if (IsAggregationSupported)
            {
                if (currentLayer == null || currentLayer == allLayersViewModel)
                {
                    return RuleData.LayerToClearancePrimitivesMap
                                   .SelectMany(layerToRule =>
                                                   layerToRule.Value.ClearanceByObjectTypeIgnoreHoleScope)
                                   .Min(item => item.Value.Minimum);
                }
            }
            // Without aggregation, a null current layer is redirected to the all-layers entry
            // through the field, which then must have its own entry in the rule map for the lookup
            // below.
            if (currentLayer == null)
            {
                currentLayer = allLayersViewModel;
            }

            return RuleData.LayerToClearancePrimitivesMap[currentLayer.GetSourceObject()]
                           .ClearanceByObjectTypeIgnoreHoleScope.Min(item => item.Value.Minimum);
        }
    }

    /// <summary>
    /// Mirror of MinimumFrom using the highest value; with the example layers A (0.2, 0.3) and B
    /// (0.15) it gives 0.3 whether aggregated or with A current.
    /// </summary>
    internal LengthValue MinimumTo
    {
        get
        {
            if (IsAggregationSupported)
            {
                if (currentLayer == null || currentLayer == allLayersViewModel)
                {
                    return RuleData.LayerToClearancePrimitivesMap
                                   .SelectMany(layerToRule =>
                                                   layerToRule.Value.ClearanceByObjectTypeIgnoreHoleScope)
                                   .Max(item => item.Value.Minimum);
                }
            }
            if (currentLayer == null)
            {
                currentLayer = allLayersViewModel;
            }

            return RuleData.LayerToClearancePrimitivesMap[currentLayer.GetSourceObject()]
                           .ClearanceByObjectTypeIgnoreHoleScope.Max(item => item.Value.Minimum);
        }
    }

    /// <summary>
    /// Uses the MaxLength extension over all layers regardless of the current layer; this is the
    /// upper bound shown by MinimumDescription.
    /// </summary>
    internal LengthValue MinimumAggregatedTo =>
        RuleData.LayerToClearancePrimitivesMap.Values.SelectMany(
            layerToClearanceMap => layerToClearanceMap.ClearanceByObjectTypeIgnoreHoleScope)
                .MaxLength(item => item.Value.Minimum);

    /// <summary>
    /// Lower bound for MinimumDescription, taken with MinLength over the same sequence as
    /// MinimumAggregatedTo.
    /// </summary>
    internal LengthValue MinimumAggregatedFrom =>
        RuleData.LayerToClearancePrimitivesMap.Values.SelectMany(
            layerToClearanceMap => layerToClearanceMap.ClearanceByObjectTypeIgnoreHoleScope)
                .MinLength(item => item.Value.Minimum);

    /// <summary>
    /// Shows the current layer's comment, or in aggregated mode the distinct comments of all layers
    /// combined by RuleCommentHelper; a layer with no entry in the rule map shows an empty string.
    /// </summary>
    public override string? Comment
    {
        get
        {
            if (RuleData.LayerToClearancePrimitivesMap.ContainsKey(currentLayer.GetSourceObject()) ||
               currentLayer == allLayersViewModel)
            {
                if (IsAggregationSupported)
                {
                    if (currentLayer == null || currentLayer == allLayersViewModel)
                    {
                       return RuleCommentHelper.GetDistinctCommentsAsString( RuleData.LayerToClearancePrimitivesMap, layerToRule => layerToRule.Value.Comment );
                    }
                }

                if( currentLayer == null )
                {
                    currentLayer = allLayersViewModel;
                }

                return RuleData.LayerToClearancePrimitivesMap[currentLayer.GetSourceObject()].Comment;
            }
            return string.Empty;
        }
        set
        {
            var changeDescription = string.Format(Resources.UndoCmdDesc_RuleComment, value);

            var context = RuleModificationContext.Create(changeDescription,RuleInfoProvider?.GetRuleInfo(), RuleType, RuleData.AutoId);

            using (UndoManager.StartTransaction(context))
            {
                // Same write pattern as MinimumValue: in aggregated mode the comment goes to every
                // used layer, then to the current layer, all in one undo transaction.
                if (IsAggregationSupported)
                {
                    if (currentLayer == null || currentLayer == allLayersViewModel)
                    {
                        foreach (var layer in UsedLayers)
                        {
                            Repository.Rules.PhysicalClearanceSetComment( RuleData, layer.GetSourceObject(), value );
                        }
                    }
                }

                // Field assignment again, so a null current layer is redirected without reloading
                // rows.
                if( currentLayer == null )
                {
                    currentLayer = allLayersViewModel;
                }

                Repository.Rules.PhysicalClearanceSetComment(RuleData, currentLayer.GetSourceObject(), value);
                OnPropertyChanged(nameof(Comment));

            }
        }
    }
		
	private ICommand? addScopedRulesCommand;
    /// <summary>
    /// Created lazily; the command is enabled only while a layer to add is chosen.
    /// </summary>
    public ICommand AddScopedRulesCommand =>
        addScopedRulesCommand ?? (addScopedRulesCommand = new SimpleCommand(AddScopedRule, CanAddScopedRule));

    private ICommand? cancelAddScopedRuleCommand;
    /// <summary>
    /// Only resets the pending choice and leaves adding mode; no data is written.
    /// </summary>
    public ICommand CancelAddScopedRuleCommand => cancelAddScopedRuleCommand ?? (cancelAddScopedRuleCommand =
        new SimpleCommand(CancelAddScopedRule));

    private ICommand? removeSubScopeCommand;
    /// <summary>
    /// Takes the layer to remove as its parameter; CanRemoveScopedRule decides whether it is
    /// enabled.
    /// </summary>
    public ICommand RemoveSubScopeCommand =>
        removeSubScopeCommand ?? ( removeSubScopeCommand = new RelayCommand<LayerViewModel>(
         RemoveSubScope,
         CanRemoveScopedRule));

    /// <summary>
    /// Predefined layers, including the all-layers entry, cannot be removed, nothing can be removed
    /// in read-only mode, and the last remaining used layer is kept.
    /// </summary>
    private bool CanRemoveScopedRule(LayerViewModel model)
    {
        if( model.IsPredefined )
        {
            return false;
        }
        if( isReadOnly )
        {
            return false;
        }

        return UsedLayers.Count > 1;
    }

    private void RemoveSubScope(LayerViewModel layerViewModel)
    {
        // Matches on the underlying layer object rather than on the view-model instance.
        var layer = UsedLayers.FirstOrDefault(al=>al.GetSourceObject() == layerViewModel.GetSourceObject());
        if (layer != null)
        {
            // The view-side removal and view refresh happen before the undo transaction opens, so
            // the layer shows as available again right away.
            UsedLayers.Remove(layer);
            layersToClearanceItemsMap.Remove(layer);

            AvailableLayersView.Refresh();
            UsedLayersView.Refresh();

            var description = string.Format(Resources.UndoCmdDesc_Physical_ClearanceRemoveLayer, layer.Name);
            var context = RuleModificationContext.Create(description,RuleInfoProvider?.GetRuleInfo(), RuleType, RuleData.AutoId);

            using (UndoManager.StartTransaction(context))
            {
                Repository.Rules.PhysicalClearanceRemoveLayerScope( RuleData, layer.GetSourceObject());
                // The current layer is reset through the property, so the rows reload: the
                // all-layers entry if it is used, otherwise the first used layer.
                CurrentLayer = UsedLayers.Contains(allLayersViewModel) ? allLayersViewModel : UsedLayers.FirstOrDefault();

                // Only rules of type Clearance mirror their layer scopes into the clearance
                // constraint; other rule types change only this rule.
                if( RuleData.RuleType == RuleType.Clearance )
                {
                    ConstraintsManager.UI.ViewModels.Common.Extensions.PhysicalClearanceSynchronizationHelper.RemoveLayerScopeToClearanceConstraintFromPhysical(
                        document, scopeData, layer.GetSourceObject(),Repository, Messenger);
                }
            }

            OnPropertyChanged(nameof(CurrentLayer));
            OnPropertyChanged(nameof(Items));
            OnPropertyChanged(nameof(AvailableLayersView));
            OnPropertyChanged(nameof(UsedLayersView));
            // Any pending choice is dropped, since the set of addable layers has just changed.
            LayerToAdd = null;
            OnPropertyChanged(nameof(LayerToAdd));
        }
    }

    private void CancelAddScopedRule() {
        LayerToAdd = null;
        IsInAddingMode = false;
    }

    /// <summary>
    /// Runs only in adding mode and leaves it at once, so a second call does nothing until adding
    /// mode is entered again.
    /// </summary>
    private void AddScopedRule()
    {
        if (!IsInAddingMode)
        {
            return;
        }
        IsInAddingMode = false;


        if( LayerToAdd == null )
        {
            return;
        }

        var description = string.Format(Resources.UndoCmdDesc_Physical_ClearanceAddLayer, LayerToAdd.Name);
        var context = RuleModificationContext.Create(description,RuleInfoProvider?.GetRuleInfo(), RuleType , RuleData.AutoId);

        using (UndoManager.StartTransaction(context))
        {
            var layerData = LayerToAdd.GetSourceObject();
            // The repository call must come first: the next line reads the new layer's entry from
            // the rule map, and that lookup throws if the entry is missing.
            Repository.Rules.PhysicalClearanceAddLayerScope(RuleData, layerData);
            AddUsedLayersToClearanceItemsMap(Repository, LayerToAdd, RuleData.LayerToClearancePrimitivesMap[layerData]);
            // Selecting the new layer through the property loads its freshly built rows.
            CurrentLayer = LayerToAdd;

            // The reset is queued on the UI dispatcher at background priority instead of running
            // inline, so LayerToAdd stays set until that queued work runs.
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, (Action)(() => { LayerToAdd = null; }));

            // Refreshing the filter hides the layer just added from the available list.
            AvailableLayersView.Refresh();

            if (RuleData.RuleType == RuleType.Clearance)
            {
                ConstraintsManager.UI.ViewModels.Common.Extensions.PhysicalClearanceSynchronizationHelper.AddLayerScopeToClearanceConstraintFromPhysical(document, scopeData, RuleData.LayerToClearancePrimitivesMap[layerData], layerData, Repository, Messenger);
            }
        }

        OnPropertyChanged(nameof(CurrentLayer));
        OnPropertyChanged(nameof(Items));
        OnPropertyChanged(nameof(AvailableLayersView));
        OnPropertyChanged(nameof(UsedLayersView));
    }

    /// <summary>
    /// Order matters: the available layers must exist first, because the used-layer pass looks up
    /// each rule layer by its id in the map filled here.
    /// </summary>
    private void FillClearanceItems(IRepository repository)
    {
        var layersMap = new Dictionary<uint, LayerViewModel>();
        FillAvailableLayersCollection(repository, layersMap);
        FillUsedDataCollections(repository, layersMap);

        CurrentLayer = UsedLayers.Contains(allLayersViewModel) ? allLayersViewModel : UsedLayers.FirstOrDefault();

        // The filter is attached once here; later Refresh calls re-apply it as layers move between
        // used and available.
        AvailableLayersView.Filter += FilterLayers;
        AvailableLayersView.SortDescriptions.Add(new SortDescription(nameof(LayerViewModel.SortValue), ListSortDirection.Ascending));
        AvailableLayersView.Refresh();

        UsedLayersView.SortDescriptions.Add(new SortDescription(nameof(LayerViewModel.SortValue), ListSortDirection.Ascending));
        UsedLayersView.Refresh();
    }


    private LayerViewModel? layerToAdd;
    public LayerViewModel? LayerToAdd
    {
        get => layerToAdd;
        set => Set(ref layerToAdd, value);
    }
		
    private bool CanAddScopedRule() => LayerToAdd != null;

    /// <summary>
    /// Change notifications on UsedLayers are suppressed while it is filled.
    /// </summary>
    private void FillUsedDataCollections(IRepository repository, IReadOnlyDictionary<uint, LayerViewModel> layersMap)
    {
        using (UsedLayers.DeclareSuppressChangeEventsBlock())
        {
            foreach (var layerToClearanceData in RuleData.LayerToClearancePrimitivesMap)
            {
                var layerData = layerToClearanceData.Key;
                // Throws if the rule refers to a layer id that the board did not report as
                // predefined or signal.
                var layerViewModel = layersMap[layerData.LayerId];
                AddUsedLayersToClearanceItemsMap(repository, layerViewModel, layerToClearanceData.Value);

            }
            // The all-layers entry is always shown as used; if the rule has no scope for it, it
            // borrows the first layer's clearance data for its rows, and First throws on an empty
            // rule map.
            if (!UsedLayers.Contains(allLayersViewModel))
            {
                AddUsedLayersToClearanceItemsMap(repository, allLayersViewModel, RuleData.LayerToClearancePrimitivesMap.First().Value);
            }
        }
    }

    /// <summary>
    /// Registers a layer as used and builds one row per distinct first clearance type in its
    /// matrix, in ascending order. Adding the same layer twice throws, because the dictionary key
    /// already exists.
    /// </summary>
    private void AddUsedLayersToClearanceItemsMap(IRepository repository, LayerViewModel? layerViewModel,IClearanceData clearanceData)
    {
        var layerClearancesData = clearanceData.ClearanceByObjectTypeMatrix;

        UsedLayers.Add(layerViewModel);

        var layerClearanceItems = new List<PhysicalClearanceItemViewModel>();
        layersToClearanceItemsMap.Add(layerViewModel, layerClearanceItems);

        var isCopperCategoryAdded = false;
        var isTrackCategoryAdded = false;
        foreach (var clearanceType in layerClearancesData
            .Select(x => x.Key.ClearanceType1).Distinct().OrderBy(x => x))
        {
            // Types listed as unused get no row.
            if (ConstraintsManager.Contracts.Constants.Rules.UnusedClearanceTypes.Contains(clearanceType))
            {
                continue;
            }

            string? clearanceCategoryName = null;

            // All copper types collapse into one row labelled as copper, created for the lowest
            // copper type met; track types do the same. For example, sorted types T1 and T2 (both
            // copper) and T3 (other) give a copper row for T1 and a plain row for T3.
            if (ConstraintsManager.Contracts.Constants.Rules.CopperClearanceTypes.Contains(clearanceType))
            {
                if (isCopperCategoryAdded)
                {
                    continue;
                }
                clearanceCategoryName = Resources.ViewModel_ObjectClearanceType_Copper;
                isCopperCategoryAdded = true;
            }
            else if (ConstraintsManager.Contracts.Constants.Rules.TrackClearanceTypes.Contains(clearanceType))
            {
                if (isTrackCategoryAdded)
                {
                    continue;
                }
                clearanceCategoryName = Resources.ViewModel_ObjectClearanceType_Track;
                isTrackCategoryAdded = true;
            }

            var clearanceItemViewModel = new PhysicalClearanceItemViewModel(RuleData, layerViewModel.GetSourceObject(),
                clearanceType, repository, UndoManager, RuleInfoProvider, clearanceCategoryName)
            {
                IsAggregationSupported = IsAggregationSupported,
                IsInheritanceSupported = IsInheritanceSupported,
            };
            // Each row reports its edits here, so the aggregated minimum properties can be
            // refreshed.
            clearanceItemViewModel.ValueChanged += OnClearanceItemValueChanged;
            layerClearanceItems.Add( clearanceItemViewModel);
        }
    }



    /// <summary>
    /// Predefined layers are added before signal layers, and both share one id map; a duplicate id
    /// throws from Dictionary.Add.
    /// </summary>
    private void FillAvailableLayersCollection(IRepository repository, IDictionary<uint, LayerViewModel> layersMap)
    {
        using (AvailableLayers.DeclareSuppressChangeEventsBlock())
        {
            foreach (var layer in repository.BoardInformation.GetPredefinedLayers())
            {
                var layerViewModel = new LayerViewModel(layer, Messenger, UndoManager);
                layersMap.Add(layer.LayerId, layerViewModel);
                AvailableLayers.Add(layerViewModel);
                // The first and only capture point for the all-layers entry.
                if (layer.LayerType == LayerType.AllLayers)
                {
                    allLayersViewModel = layerViewModel;
                }
            }

            foreach (var layer in repository.BoardInformation.GetSignalLayers())
            {
                var layerViewModel = new LayerViewModel(layer, Messenger, UndoManager);
                layersMap.Add(layer.LayerId, layerViewModel);
                AvailableLayers.Add(layerViewModel);
            }
        }
    }

    /// <summary>
    /// Raises change notifications for every minimum-related property, because editing one row can
    /// move both the per-layer and the aggregated range; the event is then forwarded to listeners
    /// of this view-model.
    /// </summary>
    private void OnClearanceItemValueChanged(object? sender, EventArgs e)
    {
        if (isUpdateSuspended)
        {
            return;
        }
        OnPropertyChanged(nameof(MinimumAggregatedTo));
        OnPropertyChanged(nameof(MinimumAggregatedFrom));
        OnPropertyChanged(nameof(MinimumDescription));
        OnPropertyChanged(nameof(MinimumValue));
        OnPropertyChanged(nameof(MinimumFrom));
        OnPropertyChanged(nameof(MinimumTo));
        ValueChanged?.Invoke(this, e);
    }


    #region Grid

    /// <summary>
    /// Column 0 is the read-only row name and is frozen; the other five columns are editable text
    /// columns, each registered with its clearance type for the overridden-state lookup.
    /// </summary>
    private void UpdateTableStructure()
    {
        #region columns

        Columns.Clear();
        RegisterReadOnlyColumn<PhysicalClearanceItemViewModel>(model => model.Name,
            string.Empty, width: 150);
        
        var trackColumn = RegisterTextColumn<PhysicalClearanceItemViewModel, string>(model => model.Track, Resources.ViewModel_Clearances_Table_Track, width: 140);
        columnToClearanceTypeMap.Add(trackColumn, ObjectClearanceType.ObjectClearanceTrack);

        var smdPadColumn = RegisterTextColumn<PhysicalClearanceItemViewModel, string>(model => model.SmdPad, Resources.ViewModel_Clearances_Table_SMDPad, width: 140);
        columnToClearanceTypeMap.Add(smdPadColumn, ObjectClearanceType.ObjectClearancePad);

        var thPadColumn = RegisterTextColumn<PhysicalClearanceItemViewModel, string>(model => model.THPad, Resources.ViewModel_Clearances_Table_THPad, width: 140);
        columnToClearanceTypeMap.Add(thPadColumn, ObjectClearanceType.ObjectClearanceVia);

        var viaColumn = RegisterTextColumn<PhysicalClearanceItemViewModel, string>(model => model.Via, Resources.ViewModel_Clearances_Table_Via, width: 140);
        columnToClearanceTypeMap.Add(viaColumn, ObjectClearanceType.ObjectClearancePadVia);

        var copperColumn = RegisterTextColumn<PhysicalClearanceItemViewModel, string>(model => model.Copper, Resources.ViewModel_Clearances_Table_Copper, width: 140);
        columnToClearanceTypeMap.Add(copperColumn, ObjectClearanceType.ObjectClearanceCopper);

        #endregion
    }

    public IPhysicalClearanceData GetRuleData()
    {
        return RuleData;
    }

    /// <summary>
    /// Asks each row to re-raise its property changes, then drops cached cells so GetCell builds
    /// new presenters on the next refresh.
    /// </summary>
    public void NotifyItemsUpdated()
    {
        foreach (var item in Items)
        {
            item.NotifyPropertiesUpdated();
        }
        OnPropertyChanged(nameof(Items));
        OnPropertyChanged(nameof(MinimumValue));
        Cells.Clear();
        NotifyRefresh();
    }

    /// <summary>
    /// Only the name column stays fixed while scrolling horizontally.
    /// </summary>
    private readonly HashSet<int> frozenColumnsSet = new() { 0 };
    public override HashSet<int> GetFrozenColumns(IFastGridView view)
    {
        return frozenColumnsSet;
    }

    /// <summary>
    /// Cells are cached by (row, column) until something clears Cells. Outside the name column,
    /// cells with column &gt; row + 1 are marked not available, leaving a triangle: row 0 edits
    /// only column 1, row 2 edits columns 1 to 3, and row 0 column 2 is unavailable since 2 &gt; 1.
    /// </summary>
    public override IFastGridCell GetCell(IFastGridView grid, int row, int column)
    {
        var coord = new Tuple<int, int>(row, column);
        if (Cells.TryGetValue(coord, out var result))
        {
            return result;
        }

        var itemViewModel = Items[row];
        var sourceColumn = Columns[column];
        if (sourceColumn.FieldName == nameof(PhysicalClearanceItemViewModel.Name))
        {
            var itemCellPresenter = new ClearancePrimitiveTypeValueCellViewModel(itemViewModel);
            Cells.Add(coord, itemCellPresenter);
            return itemCellPresenter;
        }

        if (column > row + 1)
        {
            var itemCellPresenter = new ClearanceNotAvailableValueGridCellViewModel(itemViewModel);
            Cells.Add(coord, itemCellPresenter);
            return itemCellPresenter;
        }
        var cellPresenter = new ClearanceRangeValueGridCellViewModel<PhysicalClearanceItemViewModel, string>(sourceColumn, 
            itemViewModel, 
            model =>
                model.GetIsOverriddenState(columnToClearanceTypeMap[sourceColumn]));
        cellPresenter.IsInheritanceSupported=IsInheritanceSupported;
        Cells.Add(coord, cellPresenter);
        return cellPresenter;
    }

    /// <summary>
    /// Filter for the available view: hides anything not a layer view-model, the all-layers entry
    /// and every used layer.
    /// </summary>
    private bool FilterLayers(object modelObj)
    {
        if (modelObj is not LayerViewModel model)
        {
            return false;
        }
        if (model == allLayersViewModel)
        {
            return false;
        }
        if (UsedLayers.Contains(model))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Tracked properties are MinimumValue and Items only; IsInternalProperty returns the opposite
    /// answer for the same set.
    /// </summary>
    public bool IsSupportTracking(string propertyName)
    {
        return trackableProperties.Contains(propertyName);
    }

    /// <summary>
    /// Suspends row notifications while the cache is cleared and the base view updates. Suspension
    /// is lifted only after base.UpdateView, so row changes raised during it are not forwarded; the
    /// rows and cells are then refreshed.
    /// </summary>
    public override void UpdateView()
    {
        isUpdateSuspended = true;
        try
        {
            Cells.Clear();
        }
        finally
        {
            base.UpdateView();
            isUpdateSuspended = false;
            NotifyRowsChanged();
            NotifyItemsUpdated();
            NotifyRefresh();
        }
    }

    public override bool IsInternalProperty(string propertyName)
    {
        return !trackableProperties.Contains( propertyName );
    }

    #endregion


    #region Contextual

    /// <summary>
    /// Either argument may be null; the synchronization helper receives them as given.
    /// </summary>
    public void SetContext(IConstraintDocument? doc, IScopeData? scope)
    {
        document = doc;
        scopeData = scope;
    }

    public IConstraintDocument? GetContextDocument() => document;
    public IScopeData? GetContextScope() => scopeData;

    #endregion

    /// <summary>
    /// Same sequence as UpdateView, except the rows are not asked to re-raise their properties.
    /// </summary>
    public override void RefreshViewForUndo()
    {
        isUpdateSuspended = true;
        try
        {
            Cells.Clear();
        }
        finally
        {
            base.UpdateView();
            isUpdateSuspended = false;
            NotifyRowsChanged();
            NotifyRefresh();
        }
    }

    /// <summary>
    /// Batch edits across layers are labelled with the multi-edit description and filed under the
    /// Rules data domain.
    /// </summary>
    protected override ModificationContext GetBatchModificationContext()
    {
        return BatchModificationContext.Create( ConstraintsManager.UI.Properties.Resources.UndoCmdDesc_MultiEdition_PhysicalClearanceByLayers,DataDomain.Rules);
    }
}
