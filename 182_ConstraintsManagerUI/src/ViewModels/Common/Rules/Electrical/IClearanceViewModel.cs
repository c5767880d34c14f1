/*
 * Clearance rule view model that notifies property and value changes, switches advanced mode,
 * refreshes or updates its view, including after undo, returns its rule data, and reports the
 * selected grid cell or cells.
 */
using System;
using System.ComponentModel;

using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using FastWpfGrid;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Electrical;

public interface IClearanceViewModel : INotifyPropertyChanged, IBaseClearanceViewModel
{
    event EventHandler ValueChanged;

    bool IsAdvancedMode { get; set; }

    void NotifyItemsUpdated(bool isAdvanced = false);

    void NotifyRefresh();

    void UpdateView();

    IClearanceData GetRuleData();

    bool IsPartial { get; }

    IFastGridCellAddress GetSelectedCell();

    IFastGridCellAddress[] GetSelectedCells();

    void RefreshViewForUndo();
}
