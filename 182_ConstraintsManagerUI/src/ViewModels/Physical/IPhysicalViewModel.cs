/*
 * Contract for the physical grid view model: it raises a request to move to one cell, reports the
 * current row and column, and stores and returns header sizes.
 */
using System;
using System.Collections.Generic;

using ConstraintsManager.UI.ViewModels.Common;
using FastWpfGrid;

namespace ConstraintsManager.UI.ViewModels.Physical;

public interface IPhysicalViewModel : ILoadedView
{
    event EventHandler<(int row, int column)> NavigateToCell;

    int? CurrentRow { get; }
    int? CurrentColumn { get; }

    void StoreHeaderSize(IFastGridCellAddress address, int size);

    IReadOnlyDictionary<int, int> GetHeaderSizes();
}
