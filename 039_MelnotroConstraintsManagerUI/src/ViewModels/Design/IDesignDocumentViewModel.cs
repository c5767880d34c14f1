/*
 * Design-view child view model exposing its column bands and a check of whether a given band is
 * available.
 */
using System.Collections.Generic;
using Melnotro.ConstraintsManager.UI.ViewModels.GridColumns;

namespace Melnotro.ConstraintsManager.UI.ViewModels.Design;

public interface IDesignDocumentViewModel : IDocumentViewChildViewModel, IConstraintsViewModel
{
    IEnumerable<ColumnBandViewModel> Columns { get; }
    bool IsColumnAvailable(ColumnBandViewModel ruleColumn);
}
