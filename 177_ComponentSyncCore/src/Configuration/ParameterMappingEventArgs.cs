/*
 * Carries the data source, its table and the parameter mapping for the ParameterMappingAdded and
 * ParameterMappingRemoved events; the configuration takes the data source from the table itself.
 */
namespace ComponentSync.Core.Configuration
{
    public class ParameterMappingEventArgs : DataSourceTableEventArgs
    {
        public ParameterMappingEventArgs(DataSource dataSource, DataSourceTable dataSourceTable, ParameterMapping parameterMapping)
            : base(dataSource, dataSourceTable)
        {
            ParameterMapping = parameterMapping;
        }

        public ParameterMapping ParameterMapping { get; }
    }
}
