/*
 * Edits routing width limits per layer for every layer stack of a rule, and summarizes them across
 * the selected rules. Each rebuild wraps the current rule's per-layer data twice: as WidthByLayer
 * cells grouped by stack id in dataWidthParts, and as row objects in currentDataWidthParts. The
 * shape of those rows depends on the chosen layer filter: one "All Layers" row, three
 * "Top"/"Middle"/"Bottom" rows, a row per layer, or a row per layer under an impedance profile.
 * Choosing a filter rebuilds both structures, may copy values so layers agree, and stores the
 * filter name in the rule data. The grid reads and writes cells through UnboundData, and each cell
 * edit raises handlers that reset display values and revalidate the rule.
 */
using Melnotro.ConstraintsManager.Helpers;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Editing.RuleEditing;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Infrastructure;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.Infrastructure.EventArgs;
using Melnotro.ConstraintsManager.UI.Models.ComponentSources;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.ConstraintsManager.UI.Models.Rules.CommonPart;
using Melnotro.ConstraintsManager.UI.Models.Rules.Routing.Common;
using Melnotro.ConstraintsManager.UI.Models.Rules.Routing.WidthPart;
using Melnotro.ConstraintsManager.UI.Models.Rules.ValueConverters;
using Melnotro.ConstraintsManager.UI.ViewModels.GridColumns;
using Melnotro.ConstraintsManager.Validation.Interfaces;
using Melnotro.Controls.Wpf;
using Melnotro.Data.Dimensional;
using DevExpress.Data.Extensions;
using DevExpress.Xpf.Grid;

namespace Melnotro.ConstraintsManager.UI.Models.Rules;

/// <summary>
/// Routing width rule scoped to layer groups; the class is both the rule definition and the view
/// model bound by the editor grid.
/// </summary>
[ExportRule("Width", "Width", RuleClassType.Routing,ScopeGroupType.Layer)]
public class Width : BaseRule<WidthData>
{
    #region Variables

    /// <summary>
    /// Rows the grid shows; their type and count follow the selected layer filter, and UnboundData
    /// indexes into this collection by grid row.
    /// </summary>
    private ObservableCollection<ILayers> currentDataWidthParts;
    /// <summary>
    /// The three Top/Middle/Bottom rows, kept separately so their selection can be cleared when
    /// another filter is chosen.
    /// </summary>
    private ObservableCollection<ILayers> topMiddleBottomLayers = new();
    /// <summary>
    /// Built once on first read from RuleData.Impedances; nothing in this class resets it
    /// afterwards.
    /// </summary>
    private ObservableCollection<ImpedanceProfile> availableImpedanceProfiles;
    /// <summary>
    /// Built once on first read from the rule's LayerStacks and used both for the grid bands and
    /// for grouping layer data.
    /// </summary>
    private ObservableCollection<LayerStackData> availableLayerStacks;
    /// <summary>
    /// Produces the column bands of the grid, one band per layer stack.
    /// </summary>
    private WidthColumnManager widthColumnManager = new();
    /// <summary>
    /// Supplies the filter list; the current filter is always looked up here by the name stored in
    /// RuleData.CurrentLayerFilterName.
    /// </summary>
    private LayerFilterManager widthLayerFilterManager = new();
    private bool isEnabledCurrentDataSelected;
    /// <summary>
    /// True when, per CheckAllLayersFilter, every layer has the same minimum, preferred and maximum
    /// and no row is selected.
    /// </summary>
    private bool isSameAllLayersItemsValue;
    /// <summary>
    /// True when layers do not all agree but the middle layers do.
    /// </summary>
    private bool isSameTopMidBottomLayersItemsValue;
    /// <summary>
    /// Result of GetCheckMidTopBottomLayersAreEquals from the last rebuild.
    /// </summary>
    private bool isMidValuesEquals;
    /// <summary>
    /// Name of the rule last loaded, compared in OnCurrentRuleChangedImpl to tell a switch to
    /// another rule from a refresh of the same one.
    /// </summary>
    private string currentRuleDataName;
    /// <summary>
    /// Selected grid cells that hold a width value; CurrentDataSelected reads and writes through
    /// this list.
    /// </summary>
    private List<LengthValueForWidth> selectedCellLengthValue;
    private IEnumerable<object> selectedCells;
    private ICollectionView layerFilterItems;
    /// <summary>
    /// Per-layer cells of the current rule keyed by layer stack id string; every write to width
    /// data from the grid goes through these objects.
    /// </summary>
    private Dictionary<string, ObservableCollection<WidthByLayer>> dataWidthParts = new();
    /// <summary>
    /// First cell of each stack, standing in for the whole stack when the "All Layers" filter is
    /// on.
    /// </summary>
    private Dictionary<string, WidthByLayer> allLayerItem;
    /// <summary>
    /// Per stack, the first top, first middle and first bottom cell, in that order, used as the
    /// sources for the Top/Middle/Bottom rows.
    /// </summary>
    private Dictionary<string, ObservableCollection<WidthByLayer>> topMidBottomLayersItems;
    private ICommand unboundDataCommand;
    /// <summary>
    /// Any assignment raises a change notification, even with an equal value, so the view can react
    /// after each committed cell edit.
    /// </summary>
    private object refreshUpdatedSelectedCell;
    #endregion
    
    /// <summary>
    /// Width limits can be scoped to layer parts inside a constraint profile.
    /// </summary>
    public override bool IsSupportScopePartsLayersInConstraintProfile => true;
    
    /// <summary>
    /// Lowest and highest value of each limit over every layer of every selected rule, falling back
    /// to the aggregate property when no rule has per-layer data.
    /// </summary>
    public LengthValue? MinimumFrom => GetLimits(true, d => d.Minimum, Minimum);
    public LengthValue? MinimumTo => GetLimits(false, d => d.Minimum, Minimum);
    public LengthValue? MaximumFrom => GetLimits(true, d => d.Maximum, Maximum);
    public LengthValue? MaximumTo => GetLimits(false, d => d.Maximum, Maximum);
    public LengthValue? PreferredFrom => GetLimits(true, d => d.Preferred, Preferred);
    public LengthValue? PreferredTo => GetLimits(false, d => d.Preferred, Preferred);
    
    public override bool HasAdditionalContent => true;

    #region Width for Width part
    public LengthValue Preferred
    {
        get => GetPropertyValue(data => data.Preferred);
        set => SetPropertyValues(data => data.Preferred, value);
    }
    
    /// <summary>
    /// Flattens WidthByLayerMap of all selected rules that have one and takes the minimum of the
    /// chosen limit when from is true, otherwise the maximum. Example: layer minimums 4, 6 and 5
    /// across two rules give 4 for from and 6 for to. Rules with a null or empty map are skipped;
    /// if none has data the fallback is returned.
    /// </summary>
    private LengthValue? GetLimits(bool from, Func<WidthByLayerData, LengthValue> func,
        LengthValue? fallbackValue)
    {
        if (RulesData?.Count > 0)
        {
            if (RulesData.Any(x => x.WidthByLayerMap != null && x.WidthByLayerMap.Count > 0))
            {
                IEnumerable<WidthByLayerData> data = RulesData.Where(x =>
                    x.WidthByLayerMap != null && x.WidthByLayerMap.Count > 0).SelectMany(x => x.WidthByLayerMap);
                return from ? data.Min(x => func(x)) : data.Max(x => func(x));
            }
        }
        return fallbackValue;
    }
    /// <summary>
    /// Same ranges restricted to the current rule; equal from and to values mean all its layers
    /// agree on that limit.
    /// </summary>
    public LengthValue? CurrentDataMinimumFrom => GetCurrentLimits(RuleData, true, d => d.Minimum, Minimum);
    public LengthValue? CurrentDataMinimumTo => GetCurrentLimits(RuleData, false, d => d.Minimum, Minimum);
    public LengthValue? CurrentDataPreferredFrom => GetCurrentLimits(RuleData, true, d => d.Preferred, Preferred);
    public LengthValue? CurrentDataPreferredTo => GetCurrentLimits(RuleData, false, d => d.Preferred, Preferred);
    public LengthValue? CurrentDataMaximumFrom => GetCurrentLimits(RuleData, true, d => d.Maximum, Maximum);
    public LengthValue? CurrentDataMaximumTo => GetCurrentLimits(RuleData, false, d => d.Maximum, Maximum);
        
    #region Data of a selected cell
    /// <summary>
    /// Range of the values in the selected cells, falling back to the first selected value (or an
    /// empty length) when nothing is selected.
    /// </summary>
    public LengthValue? CurrentDataSelectedFrom => GetCurrentSelectedLimits(true,
        d => (d as LengthValueForWidth)?.LengthValue, CurrentDataSelected);
    public LengthValue? CurrentDataSelectedTo => GetCurrentSelectedLimits(false,
        d => (d as LengthValueForWidth)?.LengthValue, CurrentDataSelected);

    public object RefreshUpdatedSelectedCell
    {
        get => refreshUpdatedSelectedCell;
        set
        {
            refreshUpdatedSelectedCell = value;
            OnPropertyChanged(nameof(RefreshUpdatedSelectedCell));
        }
    }

    /// <summary>
    /// Reads the first selected cell's value; writing applies one value to every selected cell,
    /// spread according to the active layer filter.
    /// </summary>
    public LengthValue CurrentDataSelected
    {
        // With no selection the getter yields a new default LengthValue instead of null, so
        // bindings always get a value.
        get => selectedCellLengthValue?.FirstOrDefault()?.LengthValue ?? new LengthValue();
        set
        {
            // Without a selection list the assignment is ignored entirely.
            if (selectedCellLengthValue != null)
            {
                // These flags bracket the edit so that change handling in the base class treats
                // the writes as one user change.
                IsRuleChanging = true;
                IsStartRuleChanging = true;

                // A cell on the single "All Layers" row stands for a whole stack, so the value
                // goes to that limit on every layer of the stack named by the cell's StackId.
                if (SelectedLayerFilter?.Name == "All Layers")
                {
                    EditingService.DoInTransaction(() =>
                    {
                        foreach (var cell in selectedCellLengthValue)
                        {
                            // A fresh LengthValue is built per cell, so layers do not share one
                            // instance.
                            LengthValue newValue = new LengthValue(value.Value, value.Unit);
                            switch (cell.WidthColumnName)
                            {
                                case WidthColumnNames.Minimum:
                                    dataWidthParts[cell.StackId].ForEach(p => p.Minimum.LengthValue = newValue);
                                    break;
                                case WidthColumnNames.Preferred:
                                    dataWidthParts[cell.StackId].ForEach(p => p.Preferred.LengthValue = newValue);
                                    break;
                                case WidthColumnNames.Maximum:
                                    dataWidthParts[cell.StackId].ForEach(p => p.Maximum.LengthValue = newValue);
                                    break;
                            }
                        }
                        
                        // Deferred until commit so the view refreshes only after all writes in the
                        // transaction succeed.
                        EditingService.ExecuteOnCommit(this, p => p.RefreshUpdatedSelectedCell = true);
                    });
                }
                else if (SelectedLayerFilter?.Name == "Top/Middle/Bottom")
                {
                    EditingService.DoInTransaction(() =>
                    {
                        foreach (var cell in selectedCellLengthValue)
                        {
                            LengthValue newValue = new LengthValue(value.Value, value.Unit);
                            switch (cell.WidthColumnName)
                            {
                                case WidthColumnNames.Minimum:
                                    dataWidthParts[cell.StackId].Where(p => p.LayerType == cell.LayerType)
                                        .ForEach(p => p.Minimum.LengthValue = newValue);
                                    break;
                                case WidthColumnNames.Preferred:
                                    dataWidthParts[cell.StackId].Where(p => p.LayerType == cell.LayerType)
                                        .ForEach(p => p.Preferred.LengthValue = newValue);
                                    break;
                                case WidthColumnNames.Maximum:
                                    dataWidthParts[cell.StackId].Where(p => p.LayerType == cell.LayerType)
                                        .ForEach(p => p.Maximum.LengthValue = newValue);
                                    break;
                            }
                        }
                        
                        EditingService.ExecuteOnCommit(this, p => p.RefreshUpdatedSelectedCell = true);
                    });
                }
                else
                {
                    // Under a per-layer filter each selected cell maps to one layer and is written
                    // directly.
                    EditingService.DoInTransaction(() =>
                    {
                        foreach (var cell in selectedCellLengthValue)
                        {
                            cell.LengthValue = new LengthValue(value.Value, value.Unit);
                        }
                        // Re-reads the edited value after commit so the editor shows the stored
                        // result.
                        EditingService.ExecuteOnCommit(this, c => c.OnPropertyChanged(nameof(CurrentDataSelected)));
                        EditingService.ExecuteOnCommit(this, p => p.RefreshUpdatedSelectedCell = true);
                    });
                }

                IsRuleChanging = false;
                IsRuleChangingCancel = false;
            }
        }
    }

    public bool IsEnabledCurrentDataSelected
    {
        get => isEnabledCurrentDataSelected;
        set
        {
            if (isEnabledCurrentDataSelected != value)
            {
                isEnabledCurrentDataSelected = value;
                OnPropertyChanged(nameof(IsEnabledCurrentDataSelected));
            }
        }
    }
    #endregion
    /// <summary>
    /// Null when the selected rules disagree on Connected; assigning null changes nothing.
    /// </summary>
    public bool? Connected
    {
        get
        {
            var connectedValues = GetPropertyValues(data => data.Connected);
            return AllBoolHaveSameValues(connectedValues) ? GetPropertyValue(data => data.Connected) : null;
        }
        set
        {
            if (value.HasValue)
            {
                SetPropertyValues(data => data.Connected, value.Value);
            }
        }
    }
    /// <summary>
    /// &amp;&amp; binds tighter than ||, so this is true for an advanced rule, for a default rule
    /// under any filter except Top/Middle/Bottom, or under "All Layers" regardless of rule type.
    /// </summary>
    public bool IsCanNotSelectLayer => IsAdvancedRule || IsDefault && (SelectedLayerFilter?.Name != "Top/Middle/Bottom") ||
                                       SelectedLayerFilter?.Name == "All Layers";


    /// <summary>
    /// Layer colors are shown for every filter except Top/Middle/Bottom, whose rows stand for
    /// groups of layers.
    /// </summary>
    public bool IsCanShowLayerColor => SelectedLayerFilter?.Name != "Top/Middle/Bottom";
    
    public bool IsConnectedChanged
    {
        get
        {
            var isConnectedChangedValues = GetPropertyValues(data => data.IsConnectedChanged);
            return isConnectedChangedValues != null && isConnectedChangedValues.Any(x => x);
        }
    }

    public bool IsAnyRowsSelected => CurrentDataWidthParts != null &&
                                     CurrentDataWidthParts.Any(p => p.IsSelected);

    /// <summary>
    /// Same min/max logic as GetLimits but over one rule's WidthByLayerMap; also used by Initialize
    /// to format values of any rule passed in.
    /// </summary>
    private LengthValue? GetCurrentLimits(WidthData data, bool from, Func<WidthByLayerData, LengthValue> func,
        LengthValue? fallbackValue)
    {
        if (data?.WidthByLayerMap != null && data.WidthByLayerMap.Count > 0)
        {
            var widthByLayerMap = data.WidthByLayerMap;
            return from ? widthByLayerMap.Min(func) : widthByLayerMap.Max(func);

        }
        return fallbackValue;
    }
    
    /// <summary>
    /// Applies func to each selected cell and takes the minimum or maximum; a cell whose func
    /// result is null takes part in the comparison as null.
    /// </summary>
    private LengthValue? GetCurrentSelectedLimits(bool from, Func<object, LengthValue?> func,
        LengthValue fallbackValue)
    {
        LengthValue? result = fallbackValue;
        if (selectedCellLengthValue != null && selectedCellLengthValue.Any())
        {
            List<LengthValueForWidth> items = selectedCellLengthValue;
            if (items.Any())
            {
                result = from ? items.Min(p => func(p)) : items.Max(p => func(p));
            }
        }

        return result;
    }

    /// <summary>
    /// Created on first use; the grid calls it for every unbound cell read and write.
    /// </summary>
    public ICommand UnboundDataCommand => unboundDataCommand ??= new RelayCommand<GridColumnDataEventArgs>(UnboundData);

    /// <summary>
    /// Setting the selection rebuilds the list of width cells and raises change for the selected
    /// value and its range so the shared edit box updates.
    /// </summary>
    public IEnumerable<object> SelectedCells
    {
        set
        {
            selectedCells = value;
            FillSelectedCellLength(selectedCells);
            OnPropertyChanged(nameof(CurrentDataSelected));
            OnPropertyChanged(nameof(CurrentDataSelectedFrom));
            OnPropertyChanged(nameof(CurrentDataSelectedTo));
        }
        get => selectedCells;
    }

    /// <summary>
    /// Recomputed on every read, so raising change for Columns is what makes the grid rebuild its
    /// bands after a filter switch.
    /// </summary>
    public IEnumerable<ColumnBandViewModel> Columns => widthColumnManager.GetBandsWithColumns(AvailableLayerStacks, 
        IsCanNotSelectLayer, IsCanShowLayerColor, CurrentDataUseImpedanceProfile);
    
    /// <summary>
    /// True if any selected rule reports its impedance as changed.
    /// </summary>
    public bool CurrentDataIsImpedanceProfileChanged
    {
        get
        {
            var valueArray = GetPropertyValues(data => data.IsImpedanceChanged);
            return valueArray != null && valueArray.Any(x => x);
        }
    }

    public bool CurrentDataIsImpedanceProfileExist
    {
        get
        {
            var valueArray = GetPropertyValues(data => data.IsImpedanceProfileExist);
            return valueArray != null && valueArray.Any(x => x);
        }
    }
    
    /// <summary>
    /// Stays null while RuleData or its Impedances are null, and is retried on the next read.
    /// </summary>
    public ObservableCollection<ImpedanceProfile> AvailableImpedanceProfiles
    {
        get
        {
            if (availableImpedanceProfiles == null)
            {
                if (RuleData?.Impedances != null)
                {
                    availableImpedanceProfiles = new ObservableCollection<ImpedanceProfile>(
                        RuleData.Impedances.Select(x => new ImpedanceProfile(x)));
                }
            }
			
            return availableImpedanceProfiles;
        }
    }

    /// <summary>
    /// Matched by Id against the available profiles, so the same instance is returned on every
    /// read.
    /// </summary>
    public ImpedanceProfile CurrentDataImpedanceProfile
    {
        get => RuleData?.Impedance == null
            ? null
            : AvailableImpedanceProfiles.FirstOrDefault(x => x.Id == RuleData.Impedance.Id);
        set
        {
            // Skipping an unchanged value avoids an extra write to the rule data.
            if (CurrentDataImpedanceProfile == value)
            {
                return;
            }

            // Stores the profile's underlying data, or null when the profile is cleared.
            SetPropertyValue(obj => obj.Impedance, value?.Data);
        }
    }


    /// <summary>
    /// Reads and writes only the current rule, unlike the plural SetPropertyValues used by the
    /// aggregate properties.
    /// </summary>
    public bool CurrentDataUseImpedanceProfile
    {
        get => GetPropertyValue(x => x.UseImpedanceProfile);
        set
        {
            if (CurrentDataUseImpedanceProfile != value)
            {
                SetPropertyValue(obj => obj.UseImpedanceProfile, value);
            }
        }
    }
    
    public bool CurrentDataIsRigidFlex => GetPropertyValue(x => x.IsRigitFlex);
    
    public bool CurrentDataIsLayerStackSwitchAvailable => GetPropertyValue(x => x.IsRigitFlex);

    /// <summary>
    /// Built on first read from the rule's LayerStacks; stays null until that value is available.
    /// </summary>
    public ObservableCollection<LayerStackData> AvailableLayerStacks
    {
        get
        {
            if (availableLayerStacks == null)
            {
                IEnumerable<LayerStackData> data = GetPropertyValue(x => x.LayerStacks);
                if (data is not null)
                {
                    availableLayerStacks = new ObservableCollection<LayerStackData>(data);
                }
            }

            return availableLayerStacks;
        }
    }

    /// <summary>
    /// The first read builds the filter list, builds the rows and then picks the initial filter, so
    /// reading this property also sets up the grid.
    /// </summary>
    public ICollectionView LayerFilterItems
    {
        get
        {
            if (layerFilterItems == null && RuleData != null)
            {
                layerFilterItems = widthLayerFilterManager.GetLayerFilterItemsWithImpedance(
                    AvailableImpedanceProfiles,
                    ViewType, IsAdvancedRule);
                if (currentDataWidthParts == null)
                {
                    currentDataWidthParts = GetCurrentDataWidthParts();
                }

                if (RuleData != null)
                {
                    // A rule that uses an impedance profile opens on the filter named after that
                    // profile, and the name is stored before the lookup.
                    if (RuleData.UseImpedanceProfile && RuleData.Impedance != null)
                    {
                        string filterName = RuleData.Impedance.Name;
                        RuleData.CurrentLayerFilterName = filterName;
                        SelectedLayerFilter =
                            widthLayerFilterManager.LayerFilterItemsList?.FirstOrDefault(p => p.Name == filterName);
                        OnPropertyChanged(nameof(SelectedLayerFilter));
                    }
                        
                    // Otherwise a filter already stored in the rule is applied again.
                    if (SelectedLayerFilter != null)
                    {
                        SelectLayerFilter(SelectedLayerFilter);
                    }
                    else
                    {
                        // With no stored filter, the choice follows the data: all layers equal
                        // gives "All Layers", equal middle layers gives "Top/Middle/Bottom",
                        // anything else "Layer Specific".
                        if (isSameAllLayersItemsValue)
                        {                            
                            SelectedLayerFilter =
                                widthLayerFilterManager.LayerFilterItemsList?.FirstOrDefault(p => p.Name == "All Layers");
                        }
                        else if (isSameTopMidBottomLayersItemsValue)
                        {                            
                            SelectedLayerFilter =
                                widthLayerFilterManager.LayerFilterItemsList?.FirstOrDefault(p =>
                                    p.Name == "Top/Middle/Bottom");
                        }
                        else
                        {                            
                            SelectedLayerFilter =
                                widthLayerFilterManager.LayerFilterItemsList?.FirstOrDefault(p =>
                                    p.Name == "Layer Specific");
                        }
                    }
                }
            }

            return layerFilterItems;
        }
    }

    /// <summary>
    /// Not stored here: the getter resolves RuleData.CurrentLayerFilterName against the filter
    /// list, so it changes only once a select method writes that name.
    /// </summary>
    public IComponentSource SelectedLayerFilter
    {
        get => widthLayerFilterManager.LayerFilterItemsList?.FirstOrDefault(p => p.Name == RuleData?.CurrentLayerFilterName);
        set
        {
            // Null assignments from the view are ignored, leaving the current filter unchanged.
            if (value == null)
            {
                return;
            }

            SelectLayerFilter(value);
        }
    }

    public ObservableCollection<ILayers> CurrentDataWidthParts => currentDataWidthParts;

    /// <summary>
    /// Rebuilds all per-layer wrappers of the current rule and returns the per-layer rows. Old
    /// cells are unsubscribed first so handlers are never attached twice, and the cell selection is
    /// cleared because the old cell objects are discarded.
    /// </summary>
    private ObservableCollection<ILayers> GetCurrentDataWidthParts() 
    {
        UnsubscribeFromWidthByLayers(dataWidthParts);
        SelectedCells = new List<object>();
        ObservableCollection<ILayers> result = new();
        dataWidthParts = new Dictionary<string, ObservableCollection<WidthByLayer>>();
        // With no layer stacks the rows and the per-stack dictionary stay empty.
        if (AvailableLayerStacks != null)
        {
            foreach (LayerStackData item in AvailableLayerStacks)
            {
                // Data is read per stack; a missing map becomes an empty sequence so the stack
                // still gets an empty entry.
                IEnumerable<WidthByLayerData> data = RuleData?.GetWidthByLayerMapByLayerStack(item)
                    .Select(x => x.Value);
                data = data ?? Enumerable.Empty<WidthByLayerData>();
                // The same layer data is wrapped twice: as a row object and as a WidthByLayer cell
                // tagged with the stack id and name.
                ObservableCollection<ILayers> layersParts = new ObservableCollection<ILayers>(
                    data.Select(x => new WidthLayers(x, this, EditingService)));
                ObservableCollection<WidthByLayer> widthByLayerParts = new ObservableCollection<WidthByLayer>(
                    data.Select(x => new WidthByLayer(x, item.Id.ToString(), item.Name, EditingService)));
                // Stack ids are the dictionary keys, so two stacks with the same id would make Add
                // throw.
                dataWidthParts.Add(item.Id.ToString(), widthByLayerParts);                
                foreach (var layerItem in layersParts)
                {
                    // A layer appearing in several stacks gets one row, the one from the first
                    // stack that has it; only rows kept this way get CheckIsSelected.
                    if (result.All(p => p.LayerId != layerItem.LayerId))
                    {
                        layerItem.CheckIsSelected();
                        result.Add(layerItem);
                    }
                }
            }
        }

        // Taken before sorting by Order; it feeds the All Layers check, where any selected row
        // rules out "All Layers".
        var isAnySelected = result.Any(p => p.IsSelected);
        
        result = new ObservableCollection<ILayers>(result.OrderBy(x => x.Order));
        SubscribeOnWidthByLayers(dataWidthParts);
        CheckAllLayersFilter(isAnySelected);

        return result;
    }

    /// <summary>
    /// Recomputes the uniformity flags and the representative cells used by the All Layers and
    /// Top/Middle/Bottom views. Example: minimums 5, 5, 5, preferred 6, 6, 6, maximums 8, 8, 8 and
    /// no selected row set isSameAllLayersItemsValue; if one layer's maximum were 9, All Layers
    /// would be off and Top/Middle/Bottom would follow the middle layers.
    /// </summary>
    private void CheckAllLayersFilter(bool isAnySelected)
    {
        bool isMinimumSame = CurrentDataMinimumFrom.Equals(CurrentDataMinimumTo);
        bool isPreferredSame = CurrentDataPreferredFrom.Equals(CurrentDataPreferredTo);
        bool isMaximumSame = CurrentDataMaximumFrom.Equals(CurrentDataMaximumTo);
        
        isSameAllLayersItemsValue = isMinimumSame && isPreferredSame && isMaximumSame && !isAnySelected;
        isMidValuesEquals = GetCheckMidTopBottomLayersAreEquals();
        isSameTopMidBottomLayersItemsValue = !isSameAllLayersItemsValue && (isMidValuesEquals);
        allLayerItem = new Dictionary<string, WidthByLayer>();
        topMidBottomLayersItems = new Dictionary<string, ObservableCollection<WidthByLayer>>();
        foreach (KeyValuePair<string, ObservableCollection<WidthByLayer>> dictionary in dataWidthParts)
        {
            // An empty stack maps to null here.
            allLayerItem.Add(dictionary.Key, dictionary.Value.FirstOrDefault());
            ObservableCollection<WidthByLayer> midTopBottomLayers = new ObservableCollection<WidthByLayer>();
            // Only the first layer of each type is kept; other layers of the same type are reached
            // through dataWidthParts when writing.
            WidthByLayer topLayerItem = dictionary.Value
                .FirstOrDefault(p => p.LayerType == LayerTypeEnum.TopLayer);
            WidthByLayer midLayerItem = dictionary.Value
                .FirstOrDefault(p => p.LayerType == LayerTypeEnum.MidLayer);
            WidthByLayer bottomLayerItem = dictionary.Value
                .FirstOrDefault(p => p.LayerType == LayerTypeEnum.BottomLayer);

            if (topLayerItem != null)
            {
                midTopBottomLayers.Add(topLayerItem);
            }

            if (midLayerItem != null)
            {
                midTopBottomLayers.Add(midLayerItem);
            }

            if (bottomLayerItem != null)
            {
                midTopBottomLayers.Add(bottomLayerItem);
            }

            topMidBottomLayersItems.Add(dictionary.Key, midTopBottomLayers);
        }
    }

    /// <summary>
    /// True only when at least one stack has middle layers and, in every such stack, all middle
    /// layers share minimum, preferred and maximum. Stacks without middle layers leave the result
    /// unchanged, and the first mismatch stops the loop with false.
    /// </summary>
    private bool GetCheckMidTopBottomLayersAreEquals()
    {
        bool isMidValuesEquals = false;
        
        foreach (KeyValuePair<string, ObservableCollection<WidthByLayer>> dictionary in dataWidthParts)
        {
            IEnumerable<WidthByLayer> midLayersItems =
                dictionary.Value.Where(p => p.LayerType == LayerTypeEnum.MidLayer);
            if (midLayersItems != null && midLayersItems.Any())
            {
                LengthValue minimumFrom = midLayersItems.Min(p => p.Minimum.LengthValue);
                LengthValue minimumTo = midLayersItems.Max(p => p.Minimum.LengthValue);
                if (!minimumTo.Equals(minimumFrom))
                {
                    isMidValuesEquals = false;
                    break;
                }

                LengthValue preferredFrom = midLayersItems.Min(p => p.Preferred.LengthValue);
                LengthValue preferredTo = midLayersItems.Max(p => p.Preferred.LengthValue);
                if (!preferredTo.Equals(preferredFrom))
                {
                    isMidValuesEquals = false;
                    break;
                }

                LengthValue maximumFrom = midLayersItems.Min(p => p.Maximum.LengthValue);
                LengthValue maximumTo = midLayersItems.Max(p => p.Maximum.LengthValue);
                if (!maximumTo.Equals(maximumFrom))
                {
                    isMidValuesEquals = false;
                    break;
                }

                isMidValuesEquals = true;
            }
        }

        return isMidValuesEquals;
    }

    /// <summary>
    /// Attaches the validation results handler and the change handlers of every cell; paired with
    /// UnsubscribeFromWidthByLayers on the previous dictionary at each rebuild.
    /// </summary>
    private void SubscribeOnWidthByLayers(Dictionary<string, ObservableCollection<WidthByLayer>> widthByLayersDictionary)
    {
        if (ValidationService != null)
        {
            ValidationService.OnDocumentValidationResultsChanged += OnDocumentValidationResultsChanged;
        }

        foreach (KeyValuePair<string, ObservableCollection<WidthByLayer>> dictionary in widthByLayersDictionary)
        {
            foreach (WidthByLayer widthByLayer in dictionary.Value)
            {
                widthByLayer.PropertyChangingEvent += WidthByLayerChangingHandler;
                widthByLayer.PropertyChanged += WidthByLayerChangedHandler; 
            }            
        }
    }

    private void UnsubscribeFromWidthByLayers(Dictionary<string, ObservableCollection<WidthByLayer>> widthByLayersDictionary)
    {
        if (ValidationService != null)
        {
            ValidationService.OnDocumentValidationResultsChanged -= OnDocumentValidationResultsChanged;
        }

        foreach (KeyValuePair<string, ObservableCollection<WidthByLayer>> dictionary in widthByLayersDictionary)
        {
            foreach (WidthByLayer widthByLayer in dictionary.Value)
            {
                widthByLayer.PropertyChangingEvent -= WidthByLayerChangingHandler;
                widthByLayer.PropertyChanged -= WidthByLayerChangedHandler;
            }
        }
    }

    /// <summary>
    /// Forwards the pending cell change to the base class before it is applied.
    /// </summary>
    private void WidthByLayerChangingHandler(object sender, PropertyChangingEventArgsEx args)
    {
        OnRuleValueChanging(args);
    }

    /// <summary>
    /// After any committed cell change the rule is marked changed, the cached display ranges are
    /// dropped and the rule is validated again.
    /// </summary>
    private void WidthByLayerChangedHandler(object sender, PropertyChangedEventArgs e)
    {
        OnRuleChanged();
        ResetDisplayValues();
        ValidateCurrentRule();
    }
    
    /// <summary>
    /// Copies the first layer's three limits in each stack onto all layers of that stack so the
    /// single "All Layers" row represents real data. Row selections are cleared first. A stack with
    /// no layers ends the copy early and leaves isSameAllLayersItemsValue false.
    /// </summary>
    private void FillAllLayersItemsValue()
    {
        if (!isSameAllLayersItemsValue)
        {
            EditingService.DoInTransaction(() =>
            {
                if (currentDataWidthParts.Any(p => p.IsSelected))
                {
                    currentDataWidthParts.ForEach(p => p.DeselectLayer());
                }

                if (topMiddleBottomLayers.Any(p => p.IsSelected))
                {
                    topMiddleBottomLayers.ForEach(p => p.DeselectLayer());
                }
                
                foreach (KeyValuePair<string, ObservableCollection<WidthByLayer>> dictionary in dataWidthParts)
                {
                    foreach (WidthByLayer widthByLayer in dictionary.Value)
                    {
                        if (allLayerItem[dictionary.Key] == null)
                        {
                            return;
                        }

                        widthByLayer.Minimum.LengthValue = allLayerItem[dictionary.Key].Minimum.LengthValue;
                        widthByLayer.Preferred.LengthValue = allLayerItem[dictionary.Key].Preferred.LengthValue;
                        widthByLayer.Maximum.LengthValue = allLayerItem[dictionary.Key].Maximum.LengthValue;
                    }
                }

                isSameAllLayersItemsValue = true;
            });
        }
    }
    
    /// <summary>
    /// Copies the first middle layer's limits onto every middle layer of each stack; top and bottom
    /// layers are not touched. It opens no transaction of its own and runs inside the caller's.
    /// </summary>
    private void FillTopMidBottomItemsValue()
    {
        if (!isSameTopMidBottomLayersItemsValue && !isMidValuesEquals)
        {
            currentDataWidthParts.ForEach(p => p.DeselectLayer());
            foreach (KeyValuePair<string, ObservableCollection<WidthByLayer>> dictionary in dataWidthParts)
            {
                foreach (WidthByLayer widthByLayer in dictionary.Value)
                {
                    if (widthByLayer.LayerType == LayerTypeEnum.MidLayer)
                    {
                        WidthByLayer tempWidthByLayer = topMidBottomLayersItems[dictionary.Key]
                            .FirstOrDefault(p => p.LayerType == LayerTypeEnum.MidLayer);
                        if (tempWidthByLayer != null)
                        {
                            widthByLayer.Minimum.LengthValue = tempWidthByLayer.Minimum.LengthValue;
                            widthByLayer.Preferred.LengthValue = tempWidthByLayer.Preferred.LengthValue;
                            widthByLayer.Maximum.LengthValue = tempWidthByLayer.Maximum.LengthValue;
                        }
                    }
                }
            }

            isSameTopMidBottomLayersItemsValue = true;
        }
    }
    
    /// <summary>
    /// Dispatches by filter name; names outside the three fixed filters apply only when the
    /// filter's group is "Impedance", others change nothing. Either way the dependent properties
    /// are raised so columns and row selection state refresh.
    /// </summary>
    private void SelectLayerFilter(IComponentSource layerFilter)
    {
        if (RuleData == null)
        {
            return;
        }

        switch (layerFilter.Name)
        {
            case "All Layers":
                SelectAllLayerFilter(layerFilter);
                break;
            case "Top/Middle/Bottom":
                SelectTopMidBottomLayerFilter(layerFilter);
                break;
            case "Layer Specific":
                SelectSpecificLayerFilter(layerFilter);
                break;
            default:
            {
                if (layerFilter.GroupName == "Impedance")
                {
                    SelectImpedanceLayerFilter(layerFilter);
                }

                break;
            }
        }

        OnPropertyChanged(nameof(IsCanNotSelectLayer));
        OnPropertyChanged(nameof(Columns));
        OnPropertyChanged(nameof(IsAnyRowsSelected));
    }

    /// <summary>
    /// Rebuilds the rows, then, if this profile is not already the stored filter, stores its name,
    /// clears selections, switches the rule to impedance mode and assigns the profile in one
    /// transaction.
    /// </summary>
    private void SelectImpedanceLayerFilter(IComponentSource layerFilter)
    {
        currentDataWidthParts = GetCurrentDataWidthParts();
        if (RuleData.CurrentLayerFilterName != layerFilter.Name)
        {
            EditingService?.DoInTransaction(() =>
            {
                topMiddleBottomLayers.ForEach(p => p.DeselectLayer());
                currentDataWidthParts.ForEach(p => p.DeselectLayer());
                SetPropertyValue(x => x.CurrentLayerFilterName, layerFilter.Name,nameof(SelectImpedanceLayerFilter));

                var current = AvailableImpedanceProfiles.FirstOrDefault(prop => prop.Name == layerFilter.Name);
                CurrentDataUseImpedanceProfile = true;
                // When the profile already matches, the assignment would be skipped by the setter,
                // so the editor is asked to apply the impedance directly instead.
                if (CurrentDataImpedanceProfile == current)
                {
                    (Editor as WidthEditor)?.SetImpedance(RuleData, current?.Data);
                }
                else
                {
                    CurrentDataImpedanceProfile = current;
                }
                
                EditingService.ExecuteOnCommit(this, p => p.OnPropertyChanged(nameof(SelectedLayerFilter)));

                EditingService.ExecuteOnCommit(this, p => p.OnPropertyChanged(nameof(CurrentDataWidthParts)));
            });
        }

        // The rows are rebuilt again after the transaction so they reflect the profile just
        // applied.
        RefreshDataWidthParts();
    }

    /// <summary>
    /// Per-layer view. Clearing selected Top/Middle/Bottom rows changes data, so in that case the
    /// name is stored within a transaction; otherwise it is written straight to the rule data.
    /// </summary>
    private void SelectSpecificLayerFilter(IComponentSource layerFilter)
    {
        if (topMiddleBottomLayers.Any(p => p.IsSelected))
        {
            EditingService.DoInTransaction(() =>
            {
                topMiddleBottomLayers.ForEach(p => p.DeselectLayer());
                SetPropertyValue(x => x.CurrentLayerFilterName, layerFilter.Name, nameof(SelectSpecificLayerFilter));
                // Templated width rules get the same filter name so they open on the same view.
                SetTemplatedRulesLayerFilterName(layerFilter.Name);
            });
        }
        else
        {
            RuleData.CurrentLayerFilterName = layerFilter.Name;
            SetTemplatedRulesLayerFilterName(layerFilter.Name);
        }

        OnPropertyChanged(nameof(SelectedLayerFilter));

        // Choosing a per-layer filter always turns impedance profile mode off.
        CurrentDataUseImpedanceProfile = false;
        RefreshDataWidthParts();
    }

    /// <summary>
    /// Rebuilds the rows, then either equalizes the middle layers in a transaction (first switch
    /// from another filter while they differ) or just stores the name and shows the three rows.
    /// </summary>
    private void SelectTopMidBottomLayerFilter(IComponentSource layerFilter)
    {
        currentDataWidthParts = GetCurrentDataWidthParts();
        // Copying is needed only when middle layers differ; if the filter is already stored, the
        // rows are shown without copying.
        if (!isSameTopMidBottomLayersItemsValue && !isMidValuesEquals)
        {
            if (RuleData?.CurrentLayerFilterName != "Top/Middle/Bottom")
            {
                IsRuleChanging = true;
                IsStartRuleChanging = true;
                EditingService?.DoInTransaction(() =>
                {
                    SetPropertyValue(x => x.CurrentLayerFilterName, layerFilter.Name, nameof(SelectTopMidBottomLayerFilter));
                    CurrentDataUseImpedanceProfile = false;
                    FillTopMidBottomItemsValue();
                    CreateTopMidBottomRow();
                    EditingService.ExecuteOnCommit(this, p => p.OnPropertyChanged(nameof(SelectedLayerFilter)));
                    EditingService.ExecuteOnCommit(this, p => p.OnPropertyChanged(nameof(CurrentDataWidthParts)));
                });
                IsRuleChanging = false;
                IsRuleChangingCancel = false;
                return;
            }
        }

        // Per-layer rows that were selected are cleared inside a transaction since that changes
        // data; otherwise the name is set without one.
        if (currentDataWidthParts.Any(p => p.IsSelected))
        {
            EditingService.DoInTransaction(() =>
            {
                currentDataWidthParts.ForEach(p => p.DeselectLayer());
                SetPropertyValue(x => x.CurrentLayerFilterName, layerFilter.Name, nameof(SelectTopMidBottomLayerFilter));
            });
        }
        else
        {
            RuleData.CurrentLayerFilterName = layerFilter.Name;
        }

        OnPropertyChanged(nameof(SelectedLayerFilter));
        CurrentDataUseImpedanceProfile = false;
        CreateTopMidBottomRow();
        OnPropertyChanged(nameof(CurrentDataWidthParts));
    }

    /// <summary>
    /// Same pattern as the Top/Middle/Bottom switch: when layers differ and the rule is not already
    /// on "All Layers", values are copied from each stack's first layer in a transaction before the
    /// single row is shown.
    /// </summary>
    private void SelectAllLayerFilter(IComponentSource layerFilter)
    {
        currentDataWidthParts = GetCurrentDataWidthParts();
        if (!isSameAllLayersItemsValue)
        {
            if (RuleData?.CurrentLayerFilterName != "All Layers")
            {
                IsRuleChanging = true;
                IsStartRuleChanging = true;
                EditingService?.DoInTransaction(() =>
                {
                    SetPropertyValue(x => x.CurrentLayerFilterName, layerFilter.Name, nameof(SelectAllLayerFilter));
                    CurrentDataUseImpedanceProfile = false;
                    FillAllLayersItemsValue();
                    CreateAllLayerRow();
                    EditingService.ExecuteOnCommit(this, p => p.OnPropertyChanged(nameof(SelectedLayerFilter)));
                    EditingService.ExecuteOnCommit(this, p => p.OnPropertyChanged(nameof(CurrentDataWidthParts)));
                });
                IsRuleChanging = false;
                IsRuleChangingCancel = false;
                return;
            }
        }

        RuleData.CurrentLayerFilterName = layerFilter.Name;
        OnPropertyChanged(nameof(SelectedLayerFilter));
        CurrentDataUseImpedanceProfile = false;
        CreateAllLayerRow();
        OnPropertyChanged(nameof(CurrentDataWidthParts));
    }

    /// <summary>
    /// Writes the name on each templated rule that is width data; other rule types are skipped.
    /// </summary>
    private void SetTemplatedRulesLayerFilterName(string layerFilterName)
    {
        foreach (BaseRuleData templatedRuleData in RuleData.TemplatedRules)
        {
            if (templatedRuleData is WidthData widthData)
            {
                widthData.CurrentLayerFilterName = layerFilterName;
            }
        }
    }

    /// <summary>
    /// A single placeholder row; cell lookups for this filter ignore the row and use each stack's
    /// entry in allLayerItem.
    /// </summary>
    private void CreateAllLayerRow()
    {
        currentDataWidthParts.Clear();
        currentDataWidthParts.Add(new EmptyLayers(0, "All Layers", EditingService));
    }

    private void CreateTopMidBottomRow()
    {
        currentDataWidthParts.Clear();
        topMiddleBottomLayers.Clear();
        // The names "Top", "Middle" and "Bottom" are what TryGetLayerDataByColumn and
        // TrySetValuesForTopMidBottom switch on, so they must stay in step.
        topMiddleBottomLayers.Add(new TopMiddleBottomLayers(this,0, "Top", EditingService));
        topMiddleBottomLayers.Add(new TopMiddleBottomLayers(this,1, "Middle", EditingService));
        topMiddleBottomLayers.Add(new TopMiddleBottomLayers(this,2, "Bottom", EditingService));
        Melnotro.ConstraintsManager.Helpers.CollectionExtensions.AddRange(currentDataWidthParts, topMiddleBottomLayers);
    }

    /// <summary>
    /// Rebuilds the rows and tells the view to re-read them.
    /// </summary>
    private void RefreshDataWidthParts()
    {
        currentDataWidthParts = GetCurrentDataWidthParts();
        OnPropertyChanged(nameof(CurrentDataWidthParts));
    }

    /// <summary>
    /// Registers the properties shown when rules are compared, each with a formatter and an
    /// equality check. Limits are shown as a range from the lowest to the highest layer value of
    /// the given rule.
    /// </summary>
    protected override void Initialize()
    {
        RegisterCompatibleProperty("Rooms", "Rooms", x => GetDataValue(x, d => FormatScopesData(d, ScopeType.Net)),
            (d, d1) => CompareScopesData(d, d1, ScopeType.Net), true);
        RegisterCompatibleProperty("Minimum", MinimumTitle, x => GetDataValue(x, d => RangeConverter.Convert(
                GetCurrentLimits(d, true, data => data.Minimum, Minimum),
                GetCurrentLimits(d, false, data => data.Minimum, Minimum))),
            CompareMinimumProperty);
        RegisterCompatibleProperty("Preferred", "Preferred", x => GetDataValue(x, d => RangeConverter.Convert(
                GetCurrentLimits(d, true, data => data.Preferred, Preferred),
                GetCurrentLimits(d, false, data => data.Preferred, Preferred))),
            ComparePreferredProperty);
        RegisterCompatibleProperty("Maximum", MaximumTitle, x => GetDataValue(x, d => RangeConverter.Convert(
                GetCurrentLimits(d, true, data => data.Maximum, Maximum),
                GetCurrentLimits(d, false, data => data.Maximum, Maximum))),
            CompareMaximumProperty);
        // Booleans are formatted through BoolConverter and compared by plain equality.
        RegisterCompatibleProperty("Connected", "Connected", x => GetDataValue(x, d => BoolConverter.Convert(d.Connected)),
            (d1,d2) => CompareValues(d1, d2, (data1, data2) => data1.Connected == data2.Connected));
        RegisterCompatibleProperty("UseImpedanceProfile", "Use Impedance Profile", x => GetDataValue(x, d => BoolConverter.Convert(d.UseImpedanceProfile)),
            (d1,d2) => CompareValues(d1, d2, (data1, data2) => data1.UseImpedanceProfile == data2.UseImpedanceProfile));
        // Profiles are compared by Id; a rule without a profile shows UndefinedValue.
        RegisterCompatibleProperty("ImpedanceProfile", "Impedance Profile", x => GetDataValue(x, d => d.Impedance?.Name ?? UndefinedValue),
            (d1,d2) => CompareValues(d1, d2, (data1, data2) => data1.Impedance?.Id == data2?.Impedance?.Id));
    }

    /// <summary>
    /// Equal only when both arguments pass IsPassedDataCorrect as width data and CompareLayerMaps
    /// finds matching minimums.
    /// </summary>
    private bool CompareMinimumProperty(IRuleData ruleData1, IRuleData ruleData2)
    {
        bool result = false;
        if (IsPassedDataCorrect(ruleData1, ruleData2, out WidthData width1, out WidthData width2))
        {
            result = CompareLayerMaps(width1, width2, data => data.Minimum);
        }

        return result;
    }
    
    private bool ComparePreferredProperty(IRuleData ruleData1, IRuleData ruleData2)
    {
        bool result = false;
        if (IsPassedDataCorrect(ruleData1, ruleData2, out WidthData width1, out WidthData width2))
        {
            result = CompareLayerMaps(width1, width2, data => data.Preferred);
        }

        return result;
    }
    
    private bool CompareMaximumProperty(IRuleData ruleData1, IRuleData ruleData2)
    {
        bool result = false;
        if (IsPassedDataCorrect(ruleData1, ruleData2, out WidthData width1, out WidthData width2))
        {
            result = CompareLayerMaps(width1, width2, data => data.Maximum);
        }

        return result;
    }

    /// <summary>
    /// Walks width1's stacks and layers and fails on the first missing key in width2 or the first
    /// differing value. Only keys present in width1 are checked, so width2 may hold extra stacks or
    /// layers and still compare equal.
    /// </summary>
    private bool CompareLayerMaps(WidthData width1, WidthData width2, Func<WidthByLayerData, LengthValue> func)
    {
        foreach (var layerMap1 in width1.LayerStackToLayerDataMap)
        {
            if (!width2.LayerStackToLayerDataMap.ContainsKey(layerMap1.Key))
            {
                return false;
            }

            var widthByLayerMap1 = width1.LayerStackToLayerDataMap[layerMap1.Key];
            var widthByLayerMap2 = width2.LayerStackToLayerDataMap[layerMap1.Key];
            
            foreach (var widthByLayer1 in widthByLayerMap1)
            {
                if (!widthByLayerMap2.ContainsKey(widthByLayer1.Key))
                {
                    return false;
                }

                if (func(widthByLayer1.Value) != func(widthByLayerMap2[widthByLayer1.Key]))
                {
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Reapplying the current filter rebuilds the rows so values are shown again under the new unit
    /// system; with no stored filter nothing is done.
    /// </summary>
    public override void OnChangeUnitSystem()
    {
        var currentFilter = widthLayerFilterManager.LayerFilterItemsList?.FirstOrDefault(p =>
        p.Name == RuleData?.CurrentLayerFilterName);
        if (currentFilter == null)
        {
            return;
        }

        SelectLayerFilter(currentFilter);
    }

    /// <summary>
    /// Chooses the starting filter for a rule with no stored filter name, using the same order as
    /// LayerFilterItems: impedance profile, then all layers equal, then middle layers equal, then
    /// per layer.
    /// </summary>
    private void SelectFirstLayerFilterItem()
    {
        currentDataWidthParts = GetCurrentDataWidthParts();
        
        if (RuleData != null && RuleData.UseImpedanceProfile && RuleData.Impedance != null)
        {
            string filterName = RuleData.Impedance.Name;
            RuleData.CurrentLayerFilterName = filterName;
            SelectedLayerFilter =
                widthLayerFilterManager.LayerFilterItemsList?.FirstOrDefault(p => p.Name == filterName);
            OnPropertyChanged(nameof(SelectedLayerFilter));
        }
        else if (isSameAllLayersItemsValue)
        {
            SelectedLayerFilter =
                widthLayerFilterManager.LayerFilterItemsList?.FirstOrDefault(p => p.Name == "All Layers");    
        }
        else if (isSameTopMidBottomLayersItemsValue)
        {
            SelectedLayerFilter =
                widthLayerFilterManager.LayerFilterItemsList?.FirstOrDefault(p => p.Name == "Top/Middle/Bottom");
        }
        else
        {
            SelectedLayerFilter =
                widthLayerFilterManager.LayerFilterItemsList?.FirstOrDefault(p => p.Name == "Layer Specific");
        }
    }

    /// <summary>
    /// Remembers the rule name so a later refresh of the same rule is recognised, syncs impedance
    /// mode from the data, then applies the filter.
    /// </summary>
    private void LoadCurrentDataByRuleData(IComponentSource currentLayerFilter)
    {
        if (RuleData != null)
        {
            currentRuleDataName = RuleData.Name;
            CurrentDataUseImpedanceProfile = RuleData.UseImpedanceProfile;
            SelectLayerFilter(currentLayerFilter);
        }
    }
    
    /// <summary>
    /// Unbound-column callback of the grid; one call either supplies a cell value or writes an
    /// edited one, identified by the row index and the column.
    /// </summary>
    private void UnboundData(GridColumnDataEventArgs arg)
    {
        if (arg.IsGetData && CurrentDataWidthParts != null)
        {
            // A row index with no row yields null, and nothing is supplied.
            CurrentDataWidthParts.TryGetValue(arg.ListSourceRowIndex, out var widthLayers);
            if (widthLayers == null)
            {
                return;
            }

            // The "Layers" column shows the row's layer name; all other columns are band columns
            // carrying the stack id and limit name.
            if (arg.Column.FieldName == "Layers")
            {
                arg.Value = widthLayers.LayerName;
                return;
            }
            if (arg.Column.DataContext is RoutingColumnViewModel columnViewModel)
            {
                WidthByLayer value = TryGetLayerDataByColumn(columnViewModel, widthLayers);
                if (value != null)
                {
                    TryGetLayerValueByColumnData(arg, columnViewModel, value);
                }
            }
        }

        // Writes are routed by the active filter, since one grid cell may stand for one layer, a
        // layer type or a whole stack.
        if (arg.IsSetData && CurrentDataWidthParts != null)
        {
            CurrentDataWidthParts.TryGetValue(arg.ListSourceRowIndex, out var widthLayers);
            if (arg.Column.DataContext is RoutingColumnViewModel columnViewModel)
            {
                // Text that fails to parse is ignored, and nothing is written.
                if (!LengthValue.TryParse((string)arg.Value, out LengthValue newValue))
                {
                    return;
                }
                if (SelectedLayerFilter?.Name == "All Layers")
                {
                    TrySetValuesForAllLayerData(columnViewModel, newValue);
                }
                else if (SelectedLayerFilter?.Name == "Top/Middle/Bottom")
                {
                    TrySetValuesForTopMidBottom(columnViewModel, widthLayers, newValue);
                }
                else
                {
                    TrySetValuesForSpecificData(columnViewModel, widthLayers, newValue);
                }
            }
        }
    }

    /// <summary>
    /// Per-layer write: finds the cell in the column's stack by the row's LayerId and sets the
    /// limit named by the column; an unknown stack or layer is ignored.
    /// </summary>
    private void TrySetValuesForSpecificData(RoutingColumnViewModel columnViewModel, ILayers widthLayers,
        LengthValue newValue)
    {
        dataWidthParts.TryGetValue(columnViewModel.BandId, out var dataWidthPartsBand);
        WidthByLayer widthByLayerItem = dataWidthPartsBand
            ?.FirstOrDefault(p => p.LayerId == widthLayers.LayerId);
        if (widthByLayerItem != null)
        {
            switch (columnViewModel.PropertyName)
            {
                case "Minimum":
                    widthByLayerItem.Minimum.LengthValue = newValue;
                    break;
                case "Preferred":
                    widthByLayerItem.Preferred.LengthValue = newValue;
                    break;
                case "Maximum":
                    widthByLayerItem.Maximum.LengthValue = newValue;
                    break;
            }
        }
    }

    /// <summary>
    /// Maps the row name to a layer type and writes that limit to every layer of the type in the
    /// column's stack; Example: editing Preferred on the "Middle" row sets Preferred on all middle
    /// layers of that stack.
    /// </summary>
    private void TrySetValuesForTopMidBottom(RoutingColumnViewModel columnViewModel, ILayers widthLayers,
        LengthValue newValue)
    {
        topMidBottomLayersItems.TryGetValue(columnViewModel.BandId, out var dataWidthPartsBand);

        if (dataWidthPartsBand != null)
        {
            switch (widthLayers.LayerName)
            {
                case "Top":
                    SetDataWidthPartsValueByLayerType(columnViewModel, LayerTypeEnum.TopLayer, newValue);
                    break;
                case "Middle":
                    SetDataWidthPartsValueByLayerType(columnViewModel, LayerTypeEnum.MidLayer, newValue);
                    break;
                case "Bottom":
                    SetDataWidthPartsValueByLayerType(columnViewModel, LayerTypeEnum.BottomLayer, newValue);
                    break;
            }
        }
    }

    /// <summary>
    /// Writes the limit to every layer of the column's stack in one transaction, bracketed by the
    /// rule-changing flags.
    /// </summary>
    private void TrySetValuesForAllLayerData(RoutingColumnViewModel columnViewModel, LengthValue newValue)
    {
        IsRuleChanging = true;
        IsStartRuleChanging = true;

        switch (columnViewModel.PropertyName)
        {
            case "Minimum":
                EditingService.DoInTransaction(() =>
                {
                    dataWidthParts[columnViewModel.BandId].ForEach(p => p.Minimum.LengthValue = newValue);
                });
                break;
            case "Preferred":
                EditingService.DoInTransaction(() =>
                {
                    dataWidthParts[columnViewModel.BandId].ForEach(p => p.Preferred.LengthValue = newValue);
                });
                break;
            case "Maximum":
                EditingService.DoInTransaction(() =>
                {
                    dataWidthParts[columnViewModel.BandId].ForEach(p => p.Maximum.LengthValue = newValue);
                });
                break;
        }

        IsRuleChanging = false;
        IsRuleChangingCancel = false;

    }

    /// <summary>
    /// The cell receives the limit's wrapper object, not the bare length, so the grid column works
    /// with that wrapper.
    /// </summary>
    private void TryGetLayerValueByColumnData(GridColumnDataEventArgs arg, RoutingColumnViewModel columnViewModel,
        WidthByLayer value)
    {
        switch (columnViewModel.PropertyName)
        {
            case "Minimum":
                arg.Value = value.Minimum;
                break;
            case "Preferred":
                arg.Value = value.Preferred;
                break;
            case "Maximum":
                arg.Value = value.Maximum;
                break;
        }
    }

    /// <summary>
    /// Finds the cell that supplies a grid value: the stack's first layer under "All Layers", the
    /// first layer of the row's type under Top/Middle/Bottom, else the layer with the row's
    /// LayerId.
    /// </summary>
    private WidthByLayer TryGetLayerDataByColumn(RoutingColumnViewModel columnViewModel, ILayers widthLayers)
    {
        WidthByLayer result;
        if (SelectedLayerFilter?.Name == "All Layers")
        {
            allLayerItem.TryGetValue(columnViewModel.BandId, out result);
        }
        else if (SelectedLayerFilter?.Name == "Top/Middle/Bottom")
        {
            topMidBottomLayersItems.TryGetValue(columnViewModel.BandId, out var topMidBottomDataWidthPartsBand);
            switch (widthLayers.LayerName)
            {
                case "Top":
                    result = topMidBottomDataWidthPartsBand
                        .FirstOrDefault(p => p.LayerType == LayerTypeEnum.TopLayer);
                    break;
                case "Middle":
                    result = topMidBottomDataWidthPartsBand
                        .FirstOrDefault(p => p.LayerType == LayerTypeEnum.MidLayer);
                    break;
                case "Bottom":
                    result = topMidBottomDataWidthPartsBand
                        .FirstOrDefault(p => p.LayerType == LayerTypeEnum.BottomLayer);
                    break;
                default:
                    return null;
            }
        }
        else
        {
            dataWidthParts.TryGetValue(columnViewModel.BandId, out var dataWidthPartsBand);
            result = dataWidthPartsBand
                .FirstOrDefault(p => p.LayerId == widthLayers.LayerId);
        }

        return result;
    }
    
    /// <summary>
    /// Same as TrySetValuesForAllLayerData but limited to one layer type within the stack.
    /// </summary>
    private void SetDataWidthPartsValueByLayerType(RoutingColumnViewModel columnViewModel, LayerTypeEnum layerType,
        LengthValue newValue)
    {
        IsRuleChanging = true;
        IsStartRuleChanging = true;
        
        switch (columnViewModel.PropertyName)
        {
            case "Minimum":
                EditingService.DoInTransaction(() =>
                {
                    dataWidthParts[columnViewModel.BandId].Where(p => p.LayerType == layerType)
                        .ForEach(p => p.Minimum.LengthValue = newValue);
                });
                break;
            case "Preferred":
                EditingService.DoInTransaction(() =>
                {
                    dataWidthParts[columnViewModel.BandId].Where(p => p.LayerType == layerType)
                        .ForEach(p => p.Preferred.LengthValue = newValue);
                });
                break;
            case "Maximum":
                EditingService.DoInTransaction(() =>
                {
                    dataWidthParts[columnViewModel.BandId].Where(p => p.LayerType == layerType)
                        .ForEach(p => p.Maximum.LengthValue = newValue);
                });
                break;
        }
        
        IsRuleChanging = false;
        IsRuleChangingCancel = false;
    }

    /// <summary>
    /// Keeps only cells that carry a width value, then enables the shared edit box only when at
    /// least one exists.
    /// </summary>
    private void FillSelectedCellLength(IEnumerable<object> selectedCell)
    {
        selectedCellLengthValue = new List<LengthValueForWidth>();
        if (selectedCell != null)
        {
            foreach (object cell in selectedCells)
            {
                if (cell is LengthValueForWidth value)
                {
                    selectedCellLengthValue.Add(value);
                }
            }
        }

        if (selectedCellLengthValue != null && selectedCellLengthValue.Any())
        {
            IsEnabledCurrentDataSelected = true;
        }
        else
        {
            IsEnabledCurrentDataSelected = false;
        }
    }
    
    /// <summary>
    /// Runs structure validation on the current rule, then refreshes the conclusions shown for its
    /// values.
    /// </summary>
    private void ValidateCurrentRule()
    {
        if (RuleData != null)
        {
            ValidationService?.ValidateRule(RuleData, ValidationKind.Structure);
            ValidateAllValue();
        }
    }

    /// <summary>
    /// Keeps only structure conclusions about the current rule; the result is null when no
    /// validation service or results are available.
    /// </summary>
    private void ValidateAllValue()
    {
        var results = ValidationService?.DocumentValidationResults?.GetObjectConclusions(RuleData);
        ValidationValueResults = results?.Where(p => p.ValidationKind == ValidationKind.Structure);
    }

    /// <summary>
    /// Validation can also finish elsewhere in the document, so the shown conclusions are refreshed
    /// on each change.
    /// </summary>
    private void OnDocumentValidationResultsChanged(object sender, ValidationEventArgs e)
    {
        ValidateAllValue();
    }
    
    private IEnumerable<IValidationConclusion> validationValueResults;

    public IEnumerable<IValidationConclusion> ValidationValueResults
    {
        get => validationValueResults;
        set
        {
            validationValueResults = value;
            OnPropertyChanged(nameof(ValidationValueResults));
        }
    }
    #endregion
    #region For WidthByLayers data
    /// <summary>
    /// Registers the minimum and maximum display values so the base class can refresh them by name.
    /// </summary>
    public Width()
    {
        SupportedScopeGroups.Add(ScopeGroupType.Layer);
        RegisterDisplayProperty(nameof(MinimumDisplayValue), () => MinimumDisplayValue);
        RegisterDisplayProperty(nameof(MaximumDisplayValue), () => MaximumDisplayValue);
    }

    /// <summary>
    /// A width rule with no values is not allowed.
    /// </summary>
    public override bool AllowEmpty => false;

    /// <summary>
    /// Assigning writes the value to every selected rule in one transaction; the cached display
    /// range is dropped only after commit.
    /// </summary>
    [OverviewProperty(nameof(Minimum), 0)]
    [ExportProperty(nameof(Minimum), "Minimum", null, 0, true)]
    public LengthValue Minimum
    {
        get => GetPropertyValue(data => data.Minimum);
        set => EditingService.DoInTransaction(() =>
        {
            SetPropertyValues(data => data.Minimum, value);
            EditingService.ExecuteOnCommit(this, obj => obj.ResetMinimumDisplayValue());
        });
    }

    public bool IsMinimumChanged
    {
        get
        {
            var isMinimumChangedValues = GetPropertyValues(data => data.IsMinimumChanged);
            return isMinimumChangedValues != null && isMinimumChangedValues.Any(x => x);
        }
    }

    public string MinimumTitle
    {
        get { return "Minimum"; }
    }

    /// <summary>
    /// Lazily built from MinimumFrom and MinimumTo and discarded by ResetMinimumDisplayValue, so
    /// the next read reflects the current data.
    /// </summary>
    private DisplayValue minimumDisplayValue;
    public DisplayValue MinimumDisplayValue => minimumDisplayValue ??= new DisplayValue(this, MinimumFrom, MinimumTo, nameof(MinimumDisplayValue));

    protected void ResetMinimumDisplayValue()
    {
        minimumDisplayValue = null;
        OnPropertyChanged(nameof(MinimumDisplayValue));
        OnDisplayValueReset();
    }
    
    [OverviewProperty(nameof(Maximum), 1)]
    [ExportProperty(nameof(Maximum), "Maximum", null, 1, true)]
    public LengthValue Maximum
    {
        get => GetPropertyValue(data => data.Maximum);
        set => EditingService.DoInTransaction(() =>
        {
            SetPropertyValues(data => data.Maximum, value);
            EditingService.ExecuteOnCommit(this, obj => obj.ResetMaximumDisplayValue());
        });
    }
    
    public bool IsMaximumChanged
    {
        get
        {
            var isMaximumChangedValues = GetPropertyValues(data => data.IsMaximumChanged);
            return isMaximumChangedValues != null && isMaximumChangedValues.Any(x => x);
        }
    }

    public string MaximumTitle
    {
        get { return "Maximum"; }
    }
    
    private DisplayValue maximumDisplayValue;
    public DisplayValue MaximumDisplayValue => maximumDisplayValue ??= new DisplayValue(this, MaximumFrom, MaximumTo, nameof(MaximumDisplayValue));

    protected void ResetMaximumDisplayValue()
    {
        maximumDisplayValue = null;
        OnPropertyChanged(nameof(MaximumDisplayValue));
        OnDisplayValueReset();
    }

    /// <summary>
    /// After any data change every aggregate and current-rule property is raised and both display
    /// values are rebuilt.
    /// </summary>
    protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
    {
        base.NotifyPropertiesChanged(sender, e);
        OnPropertyChanged(nameof(Minimum));
        ResetMinimumDisplayValue();
        OnPropertyChanged(nameof(Maximum));
        ResetMaximumDisplayValue();
        OnPropertyChanged(nameof(CurrentDataMinimum));
        OnPropertyChanged(nameof(CurrentDataPreferred));
        OnPropertyChanged(nameof(CurrentDataMaximum));
        OnPropertyChanged(nameof(CurrentDataConnected));
    }

    /// <summary>
    /// Both resets run in one batch; the finally block ends the batch even if a reset throws.
    /// </summary>
    public override void ResetDisplayValues()
    {
        BeginDisplayValueBatchReset();

        try
        {
            ResetMinimumDisplayValue();
            ResetMaximumDisplayValue();
        }
        finally
        {
            EndDisplayValueBatchReset();
        }
    }

    /// <summary>
    /// Only minimum and maximum count toward the changed state; preferred, connection and impedance
    /// changes are not included.
    /// </summary>
    public override bool IsChanged => IsMinimumChanged || IsMaximumChanged;

    /// <summary>
    /// Refreshes the scope parts, then reloads the width view for the new current rule.
    /// </summary>
    protected override void OnCurrentRuleChanged()
    {
        CurrentDataScopeParts?.NotifyCollectionChanged();
        OnPropertyChanged(nameof(CurrentDataScopeParts));
        OnCurrentRuleChangedImpl();
    }

    /// <summary>
    /// Makes sure a filter name is stored, then either reapplies the filter for the same rule
    /// (matched by Name) or loads the new rule. If no filter matches the name, it returns before
    /// validation.
    /// </summary>
    private void OnCurrentRuleChangedImpl()
    {
        if (string.IsNullOrEmpty(RuleData?.CurrentLayerFilterName))
        {
            SelectFirstLayerFilterItem();
        }
        
        var currentLayerFilter = widthLayerFilterManager.LayerFilterItemsList?.FirstOrDefault(p =>
            p.Name == RuleData?.CurrentLayerFilterName);
        if (currentLayerFilter == null)
        {
            return;
        }

        if (RuleData == null || currentRuleDataName == RuleData.Name)
        {
            // For the same rule the filter is reapplied only once rows exist, so nothing is built
            // here before the grid first asks for LayerFilterItems.
            if (CurrentDataWidthParts != null)
            {
                SelectLayerFilter(currentLayerFilter);
            }
        }
        else
        {
            LoadCurrentDataByRuleData(currentLayerFilter);
        }
        ValidateCurrentRule();
    }

    /// <summary>
    /// Current-rule counterparts of the aggregate limits: writes go only to the current rule, with
    /// display ranges reset after commit.
    /// </summary>
    public LengthValue CurrentDataMinimum
    {
        get => GetPropertyValue(data => data.Minimum);
        set => EditingService.DoInTransaction(() =>
        {
            SetPropertyValue(data => data.Minimum, value);
            EditingService.ExecuteOnCommit(this, x => x.ResetMinimumDisplayValue());
        });
    }

    public LengthValue CurrentDataPreferred
    {
        get => GetPropertyValue(data => data.Preferred);
        set => SetPropertyValue(data => data.Preferred, value);
    }

    public LengthValue CurrentDataMaximum
    {
        get => GetPropertyValue(data => data.Maximum);
        set => EditingService.DoInTransaction(() =>
        {
            SetPropertyValue(data => data.Maximum, value);
            EditingService.ExecuteOnCommit(this, x => x.ResetMaximumDisplayValue());
        });
    }

    public bool CurrentDataConnected
    {
        get => GetPropertyValue(data => data.Connected);
        set => SetPropertyValue(data => data.Connected, value);
    }

    public override string Name => "Width";
    public override string Title => "Width";

    public override RuleClassType RuleClassType => RuleClassType.Routing;
    #endregion
}
