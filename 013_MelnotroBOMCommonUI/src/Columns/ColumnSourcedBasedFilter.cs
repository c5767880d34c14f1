/*
 * Builds one toggle per distinct column source, skipping Static, and each toggle reads and writes
 * the hidden-source set held by its owning ColumnsFilter. Setting DisplayColumns goes straight to
 * the owner, which raises Changed when the set actually changes.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Mvvm;

namespace Melnotro.BOM.Common.UI.Columns
{
    public class ColumnSourcedBasedFilter  : ViewModelBase
    {
        /// <summary>
        /// Distinct keeps one entry per source, so three columns from two non-Static sources give
        /// two filters.
        /// </summary>
        public static IEnumerable<ColumnSourcedBasedFilter> CreateFor(ColumnsFilter target, IEnumerable<IColumnViewModel> columns)
        {
            return columns
                .Select((IColumnViewModel c) => c.Source)
                .Distinct()
                .Except(new[] { BomColumnSource.Static })
                .Select((BomColumnSource s) => new ColumnSourcedBasedFilter(target, s));
        }

        public ColumnSourcedBasedFilter(ColumnsFilter owner, BomColumnSource columnSource)
        {
            Owner = owner;
            ColumnSource = columnSource;
            Comment = $"{ColumnSource} parameters";
        }

        public ColumnsFilter Owner { get; }

        public BomColumnSource ColumnSource { get; }

        public string Comment { get; }

        public bool DisplayColumns
        {
            get { return Owner.GetShowColumns(ColumnSource); }
            set { Owner.SetShowColumns(ColumnSource, value); }
        }
    }
}
