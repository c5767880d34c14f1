/*
 * Exposes selection states keyed by NetElementType, either listed as pairs or looked up for one
 * type, where null is a possible state.
 */
using System.Collections.Generic;
using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

namespace SIAnalyzer.UI.ViewModels;

public interface ISelectedClassGroupFlags
{
    IEnumerable<(NetElementType ElementType, bool? IsSelected)> GetGroupSelections();
    bool? GetGroupSelection(NetElementType elementType);
}
