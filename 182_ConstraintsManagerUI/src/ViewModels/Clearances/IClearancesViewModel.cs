/*
 * Contract for the clearances grid view model: it takes the selected scopes to add, raises
 * requests to move to one cell or to several, reports the current cell, and stores and returns
 * header sizes keyed by grid address.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.UI.ViewModels.Common;
using FastWpfGrid;

namespace ConstraintsManager.UI.ViewModels.Clearances;

public interface IClearancesViewModel : ILoadedView
{
    void UpdateScopesToAddSelection(IList collection);

    event EventHandler<(int row, int column)> NavigateToCell;
    event EventHandler<List<(int row, int column)>> NavigateToCells;

    int? CurrentRow { get; }
    int? CurrentColumn { get; }

    void StoreHeaderSize(IFastGridCellAddress address, int size);

    IReadOnlyDictionary<int, int> GetHeaderSizes();
}
