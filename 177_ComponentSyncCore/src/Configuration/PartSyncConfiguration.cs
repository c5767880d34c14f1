namespace ComponentSync.Core.Configuration
{
    /// <summary>
    /// A configuration whose tables hold parts (with suppliers and price breaks) for PLM instances.
    /// </summary>
    public class PartSyncConfiguration : SynchronizationConfiguration
    {
        internal override DataSourceTable CreateTable(DataSource dataSource, string schemaName, string tableName) =>
            new PartDataSourceTable(dataSource, schemaName, tableName);
    }
}
