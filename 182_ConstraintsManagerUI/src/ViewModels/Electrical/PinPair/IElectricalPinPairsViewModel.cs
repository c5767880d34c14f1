/*
 * Contract for the pin pair grid view model: it reports the current row and column, and stores and
 * returns header sizes.
 */
using System.Collections.Generic;

using ConstraintsManager.UI.ViewModels.Common;
using FastWpfGrid;

namespace ConstraintsManager.UI.ViewModels.Electrical.PinPair;

public interface IElectricalPinPairsViewModel: ILoadedView
{
    int? CurrentRow { get; }
    int? CurrentColumn { get; }

    void StoreHeaderSize(IFastGridCellAddress address, int size);

    IReadOnlyDictionary<int, int> GetHeaderSizes();
}
