/*
 * Supported database kinds, with Access as the zero default value.
 */
namespace ComponentSync.Server.ViewModels.DataSources;

public enum DatabaseType
{
    Access,
    Excel,
    Csv,
    ConnectionString
}
