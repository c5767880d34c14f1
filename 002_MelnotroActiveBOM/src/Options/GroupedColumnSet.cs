/*
 * Maps each view mode to its list of visible columns and raises the indexer's change notification
 * whenever that map changes. Lists set through the indexer or Assign are copied into new lists,
 * and setting an unchanged list raises nothing. ExportTo writes one parameter per stored view
 * mode. ImportFrom replaces the whole map with the parameters whose keys name a view mode.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.BOM;

namespace Melnotro.ActiveBOM.Options
{
    /// <summary>
    /// The visible columns of each view mode (a view mode not set has none). In a BOM document each
    /// view mode is one parameter, its columns as name=width pairs joined by '!'.
    /// </summary>
    public sealed class GroupedColumnSet : NotifyPropertyChanged, IViewModeColumnSet, ICopyable<IViewModeColumnSet>, IExportableImportable<IParameterList>
    {
        private const char ColumnDelimiter = '!';
        private readonly Dictionary<ActiveBomViewMode, IReadOnlyList<IGridColumnInfo>> columns = new Dictionary<ActiveBomViewMode, IReadOnlyList<IGridColumnInfo>>();

        public IReadOnlyList<IGridColumnInfo> this[ActiveBomViewMode key]
        {
            // A view mode that is not set gets a new empty list that is not stored, so reading
            // never adds a key.
            get => columns.TryGetValue(key, out var value) ? value : new List<IGridColumnInfo>();
            set
            {
                // Null becomes an empty list. The value is copied, so the caller's collection is
                // not held.
                var list = (value ?? Enumerable.Empty<IGridColumnInfo>()).ToList();
                if (columns.TryGetValue(key, out var old) && old.SequenceEqual(list))
                    return;
                columns[key] = list;
                OnPropertyChanged(IndexerName);
            }
        }

        /// <summary>
        /// Returns a snapshot, so callers may change the set while iterating over the keys.
        /// </summary>
        public IEnumerable<ActiveBomViewMode> Keys => columns.Keys.ToList();

        public void Clear()
        {
            if (columns.Count == 0)
                return;
            columns.Clear();
            OnPropertyChanged(IndexerName);
        }

        public void Assign(IViewModeColumnSet other)
        {
            // Without this check, clearing first would empty the source before it is copied.
            if (ReferenceEquals(other, this))
                return;
            columns.Clear();
            foreach (var key in other.Keys)
                columns[key] = other[key].ToList();
            // Raised on every Assign, even when the contents end up equal.
            OnPropertyChanged(IndexerName);
        }

        public void CopyFrom(IViewModeColumnSet source) => Assign(source);

        public void CopyTo(IViewModeColumnSet destination) => destination.AsCopyable().Assign(this);

        public void ExportTo(IParameterList destination)
        {
            foreach (var pair in columns)
                destination.Set(pair.Key.ToEnumString(), pair.Value.ToParameters().AsString(ColumnDelimiter, false, true));
        }

        public void ImportFrom(IParameterList source)
        {
            // Keys that do not name a view mode are ignored, and a single notification follows the
            // whole import.
            columns.Clear();
            foreach (var parameter in source)
            {
                var viewMode = parameter.Key.ToNullableEnum<ActiveBomViewMode>();
                if (viewMode.HasValue)
                    columns[viewMode.Value] = ParameterList.FromString(parameter.Value, ColumnDelimiter, true).ToColumns();
            }
            OnPropertyChanged(IndexerName);
        }
    }
}
