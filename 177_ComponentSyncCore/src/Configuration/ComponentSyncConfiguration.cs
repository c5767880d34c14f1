/*
 * Makes a synchronization configuration whose table factory builds a ComponentDataSourceTable for
 * each requested table.
 */
namespace ComponentSync.Core.Configuration
{
    public class ComponentSyncConfiguration : SynchronizationConfiguration
    {
        internal override DataSourceTable CreateTable(DataSource dataSource, string schemaName, string tableName) =>
            new ComponentDataSourceTable(dataSource, schemaName, tableName);
    }
}
