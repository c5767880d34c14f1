/*
 * A named, exportable set of view settings: sorted columns with directions, per-view-mode column
 * lists with nullable values and filter strings, a view mode and a not-fitted flag.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Melnotro.ActiveBOM.Options
{
    public interface IBomSet : Melnotro.BOM.IExportableImportable<Melnotro.BOM.IParameterList>
    {
        string Name { get; }
        List<System.Tuple<string, ListSortDirection>> SortOrder { get; }
        Dictionary<ActiveBomViewMode, List<KeyValuePair<string, int?>>> Columns { get; }
        Dictionary<ActiveBomViewMode, string> FilterStrings { get; }
        ActiveBomViewMode ViewMode { get; }
        bool ShowNotFitted { get; }
    }
}
