namespace ComponentSync.Core.Configuration
{
    /// <summary>
    ///     Provides details for the TableAdded, TableRemove and TableChanged events.
    /// </summary>
    public class DataSourceTableEventArgs : DataSourceEventArgs
    {
        /// <summary>
        /// Table is the subject of the event, and DataSource is the source that holds it.
        /// </summary>
        public DataSourceTableEventArgs(DataSource dataSource, DataSourceTable table)
            : base(dataSource)
        {
            Table = table;
        }

        /// <summary>
        ///     The Data Source Table added, removed or changed.
        /// </summary>
        public DataSourceTable Table { get; }
    }
}
