/*
 * Tracks which column sources are hidden and decides for each column whether it is shown, raising
 * Changed when the hidden set changes or the column list is reported as changed. Its per-source
 * toggles are rebuilt from the getColumns callback only when NotifyColumnsChanged is called, so
 * callers must call it after the set of columns changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DevExpress.Mvvm;
using Melnotro.BOM.Common.UI.Utils;

namespace Melnotro.BOM.Common.UI.Columns
{
    public class ColumnsFilter
    {
        public event EventHandler Changed;

        /// <summary>
        /// A source absent from this set counts as shown, so sources seen for the first time start
        /// visible.
        /// </summary>
        private readonly HashSet<BomColumnSource> hiddenSources;

        public ColumnsFilter(Func<IEnumerable<IColumnViewModel>> getColumns)
        {
            hiddenSources = new HashSet<BomColumnSource>();

            sourceBasedFilters = new SourcedCollection<ColumnSourcedBasedFilter>(() => ColumnSourcedBasedFilter.CreateFor(this, getColumns()));
        }

        public bool GetShowColumns(BomColumnSource columnType)
        {
            return !hiddenSources.Contains(columnType);
        }

        public void SetShowColumns(BomColumnSource columnType, bool value)
        {
            // Returns early when the set already matches, for example when hiding a source that is
            // already hidden, so Changed fires only on a real change.
            if (hiddenSources.Contains(columnType) == !value)
                return;

            if (value)
                hiddenSources.Remove(columnType);
            else
                hiddenSources.Add(columnType);

            Changed?.Invoke(this, EventArgs.Empty);
        }

        public bool Accepts(IColumnViewModel column)
        {
            var source = column.Source;
            return !hiddenSources.Contains(source);
        }

        private readonly SourcedCollection<ColumnSourcedBasedFilter> sourceBasedFilters;

        public ReadOnlyObservableCollection<ColumnSourcedBasedFilter> SourceBasedFilters => sourceBasedFilters.AsReadonly;

        public void NotifyColumnsChanged()
        {
            sourceBasedFilters.Update(reuseMatchingValues: true);

            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
