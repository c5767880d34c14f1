/*
 * Asynchronous mapping contract: initialize from an existing mapping with optional fix options, or
 * auto-map a table.
 */
using System.Threading.Tasks;
using ComponentSync.Core.Configuration;

namespace ComponentSync.Server.Mapping;

public interface IDataMapper
{
    Task InitializeForExistingMappingAndFixIssuesAsync(DataSourceTable table, DataSourceTableMapperFixOptions options);

    Task AutoMapTableAsync(DataSourceTable table);

    Task InitializeForExistingMappingAndFixIssuesAsync();
}
