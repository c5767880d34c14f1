// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System;
using System.ComponentModel;
using DevExpress.Data;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DevExpress.Xpf.Grid {
    /// <summary>One sort step of a grid: the field, its order, and its place among the steps.</summary>
    public class GridSortInfo {
        public GridSortInfo() { }
        public GridSortInfo(string fieldName, ListSortDirection sortOrder) {
            FieldName = fieldName;
            SortOrder = sortOrder;
        }
        public string FieldName { get; set; }
        public ListSortDirection SortOrder { get; set; }
        public int SortIndex { get; set; } = -1;
    }

    /// <summary>The sort steps of a grid, first step first; a change re-sorts the rows.</summary>
    public class SortInfoCollection : ObservableCollection<GridSortInfo> {
        public int FindIndex(Predicate<GridSortInfo> match) {
            for (var i = 0; i < Count; i++) if (match(this[i])) return i;
            return -1;
        }
        /// <summary>Replaces all steps with the given ones, in their SortIndex order.</summary>
        public void Assign(IEnumerable<GridSortInfo> items) {
            var list = new List<GridSortInfo>(items);
            list.Sort((a, b) => a.SortIndex.CompareTo(b.SortIndex));
            Items.Clear();
            foreach (var item in list) Items.Add(item);
            OnCollectionChanged(new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Reset));
        }
    }
}
