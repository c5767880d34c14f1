/*
 * Initialization outcomes for a table mapper; NotInitialized is the zero default.
 */
namespace ComponentSync.Server.Mapping;

public enum DataSourceTableMapperInitializationStatus
{
    NotInitialized,
    Success,
    CannotLoadDataSourceTableData,
    UnexpectedError
}
