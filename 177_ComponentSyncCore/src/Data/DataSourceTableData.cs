using System;
using System.Collections.Generic;

namespace ComponentSync.Core.Data
{
    /// <summary>
    /// The rows read from a table: the column names, then one value array per row in the same
    /// column order. Disposing it releases the source the rows are read from.
    /// </summary>
    public class DataSourceTableData : IDisposable
    {
        private readonly IDisposable source;

        public DataSourceTableData(List<string> columnNames, IEnumerable<object[]> rows, IDisposable source)
        {
            ColumnNames = columnNames ?? throw new ArgumentNullException(nameof(columnNames));
            Rows = rows ?? throw new ArgumentNullException(nameof(rows));
            this.source = source;
        }

        public List<string> ColumnNames { get; }

        public IEnumerable<object[]> Rows { get; }

        public void Dispose() => source?.Dispose();
    }
}
