/*
 * Implements IDataMapper with no work: every method ignores its arguments and returns one shared,
 * already completed task.
 */
using System.Threading.Tasks;
using ComponentSync.Core.Configuration;

namespace ComponentSync.Server.Mapping;

public class PartMapper : IDataMapper
{
    /// <summary>
    /// Created once; awaiting it finishes immediately, so callers can await these methods without
    /// any mapping happening.
    /// </summary>
    private static readonly Task CompletedTask = Task.FromResult<object>(null);

    /// <inheritdoc/>
    public Task InitializeForExistingMappingAndFixIssuesAsync(DataSourceTable table, DataSourceTableMapperFixOptions options)
    {
        return CompletedTask;
    }

    /// <inheritdoc/>
    public Task AutoMapTableAsync(DataSourceTable table)
    {
        return CompletedTask;
    }

    /// <inheritdoc/>
    public Task InitializeForExistingMappingAndFixIssuesAsync()
    {
        return CompletedTask;
    }
}
