/*
 * Maps each view mode to its filter text. It raises the indexer's change notification when a
 * filter is set to a different value, when the set is cleared, or when Assign replaces it. It
 * works like GroupedColumnSet but has no parameter-list export or import.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.BOM;

namespace Melnotro.ActiveBOM.Options
{
    /// <summary>
    /// The filter of each view mode (empty for a view mode not set).
    /// </summary>
    public sealed class GroupedFilterSet : NotifyPropertyChanged, IViewModeFilterSet, ICopyable<IViewModeFilterSet>
    {
        private readonly Dictionary<ActiveBomViewMode, string> filters = new Dictionary<ActiveBomViewMode, string>();

        public string this[ActiveBomViewMode key]
        {
            get => filters.TryGetValue(key, out var value) ? value : string.Empty;
            set
            {
                // Setting the same text again raises nothing. The first set for a view mode always
                // raises, even with an empty string.
                if (filters.TryGetValue(key, out var old) && old == value)
                    return;
                filters[key] = value;
                OnPropertyChanged(IndexerName);
            }
        }

        public IEnumerable<ActiveBomViewMode> Keys => filters.Keys.ToList();

        /// <summary>
        /// Unlike the indexer, this tells a view mode that was never set apart from one set to an
        /// empty filter.
        /// </summary>
        public bool TryGetValue(ActiveBomViewMode key, out string value) => filters.TryGetValue(key, out value);

        public void Clear()
        {
            if (filters.Count == 0)
                return;
            filters.Clear();
            OnPropertyChanged(IndexerName);
        }

        public void Assign(IViewModeFilterSet other)
        {
            // Self-assignment would clear the source before copying it, so it returns early.
            if (ReferenceEquals(other, this))
                return;
            filters.Clear();
            foreach (var key in other.Keys)
                filters[key] = other[key];
            OnPropertyChanged(IndexerName);
        }

        public void CopyFrom(IViewModeFilterSet source) => Assign(source);

        public void CopyTo(IViewModeFilterSet destination) => destination.AsCopyable().Assign(this);
    }
}
