/*
 * Node kinds in the data sources editor; DatabaseFolder is the default.
 */
namespace ComponentSync.Server.ViewModels.DataSources;

public enum DataSourcesEditorNodeType
{
    DatabaseFolder,
    Database,
    DataSourceTable,
}
