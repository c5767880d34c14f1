/*
 * Holds one named BOM set and flattens it into a single parameter list and back. ExportTo writes
 * the scalar values, then one list-valued parameter for the sort order, then one parameter per
 * view mode for columns and one for filters. ImportFrom resets every value, reads the fixed keys,
 * and then scans all parameters for the prefixed ones. As a result, a view mode appears in Columns
 * or FilterStrings only if its parameter is present.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Melnotro.BOM;

namespace Melnotro.ActiveBOM.Options
{
    /// <summary>
    /// A named BOM set: sort order, the visible columns and filter of each view mode, the view mode
    /// and whether not fitted components show. A BOM document keeps it as one record: Name,
    /// ViewMode, ShowNotFitted, SortOrder (name=direction pairs joined by '!'), and per view mode
    /// Columns.&lt;mode&gt; (name=width pairs joined by '!') and Filter.&lt;mode&gt;.
    /// </summary>
    public sealed class BomSet : IBomSet
    {
        /// <summary>
        /// Separates the entries inside the SortOrder and Columns values.
        /// </summary>
        private const char ListDelimiter = '!';
        private const string ColumnsPrefix = "Columns.";
        private const string FilterPrefix = "Filter.";

        public string Name { get; private set; } = string.Empty;

        public List<Tuple<string, ListSortDirection>> SortOrder { get; } = new List<Tuple<string, ListSortDirection>>();

        public Dictionary<ActiveBomViewMode, List<KeyValuePair<string, int?>>> Columns { get; } = new Dictionary<ActiveBomViewMode, List<KeyValuePair<string, int?>>>();

        public Dictionary<ActiveBomViewMode, string> FilterStrings { get; } = new Dictionary<ActiveBomViewMode, string>();

        public ActiveBomViewMode ViewMode { get; private set; }

        public bool ShowNotFitted { get; private set; }

        public void ExportTo(IParameterList destination)
        {
            destination.Set(nameof(Name), Name);
            destination.Set(nameof(ViewMode), ViewMode.ToEnumString());
            destination.Set(nameof(ShowNotFitted), ShowNotFitted);
            // Each sort entry is written as name=direction, using the direction's enum name such
            // as Ascending or Descending.
            destination.Set(nameof(SortOrder), ParameterList.FromEnumerable(SortOrder.Select(s => new KeyValuePair<string, string>(s.Item1, s.Item2.ToString()))).AsString(ListDelimiter, false, true));
            foreach (var columns in Columns)
                destination.Set(ColumnsPrefix + columns.Key.ToEnumString(), ParameterList.FromEnumerable(columns.Value.Select(c => new KeyValuePair<string, string>(c.Key, c.Value?.ToString() ?? string.Empty))).AsString(ListDelimiter, false, true));
            foreach (var filter in FilterStrings)
                destination.Set(FilterPrefix + filter.Key.ToEnumString(), filter.Value);
        }

        public void ImportFrom(IParameterList source)
        {
            // Fixed fallbacks are used here rather than current values, so a missing Name,
            // ViewMode or ShowNotFitted resets to empty, Base or false.
            Name = source.Get(nameof(Name), "");
            ViewMode = source.Get(nameof(ViewMode), "").ToEnum(ActiveBomViewMode.Base);
            ShowNotFitted = source.Get(nameof(ShowNotFitted), false);
            SortOrder.Clear();
            // A direction that does not parse is given Ascending as its fallback.
            SortOrder.AddRange(ParameterList.FromString(source.Get(nameof(SortOrder), ""), ListDelimiter, true)
                .Select(p => Tuple.Create(p.Key, p.Value.ToEnum(ListSortDirection.Ascending))));
            // Both maps are cleared first, so view modes left from an earlier import do not
            // survive.
            Columns.Clear();
            FilterStrings.Clear();
            foreach (var parameter in source)
            {
                // Prefixes are matched case-insensitively, and the rest of the key must name a
                // view mode. Any other parameter is skipped, including the fixed keys Name,
                // ViewMode, ShowNotFitted and SortOrder.
                if (parameter.Key.StartsWith(ColumnsPrefix, StringComparison.OrdinalIgnoreCase)
                    && parameter.Key.Substring(ColumnsPrefix.Length).ToNullableEnum<ActiveBomViewMode>() is ActiveBomViewMode columnsMode)
                {
                    // Widths that are not integers are read back as null, so Designator=120 gives
                    // (Designator, 120) and Comment= gives (Comment, null).
                    Columns[columnsMode] = ParameterList.FromString(parameter.Value, ListDelimiter, true)
                        .Select(c => new KeyValuePair<string, int?>(c.Key, int.TryParse(c.Value, out var width) ? width : (int?)null)).ToList();
                }
                else if (parameter.Key.StartsWith(FilterPrefix, StringComparison.OrdinalIgnoreCase)
                    && parameter.Key.Substring(FilterPrefix.Length).ToNullableEnum<ActiveBomViewMode>() is ActiveBomViewMode filterMode)
                {
                    FilterStrings[filterMode] = parameter.Value;
                }
            }
        }
    }
}
