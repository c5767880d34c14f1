namespace ComponentSync.Core.Data
{
    /// <summary>
    /// Reads the rows of one data source table.
    /// </summary>
    public abstract class DataSourceTableDataLoader
    {
        /// <summary>
        /// Reads the given columns (all columns when <paramref name="columnNames"/> is null), at most
        /// <paramref name="maxRowCount"/> rows when it is given. The rows are read while the result
        /// is enumerated; dispose the result to release the source.
        /// </summary>
        public abstract DataSourceTableData LoadData(string[] columnNames, int? maxRowCount = null);
    }
}
