/*
 * Contract for querying destination server info, choosing a component type, template or folder
 * path from the server, and executing a named synchronization configuration.
 */
using ComponentSync.Core.Configuration;
using LibraryMigrator.Engine;

namespace ComponentSync.Server;

public interface IX2Interactor
{
    DestinationServerInfo GetServerInfo();

    string ChooseComponentTypeFromServer();

    /// <summary>
    /// The out flag reports whether the chosen template was added to the cache.
    /// </summary>
    ComponentTemplateInfo ChooseComponentTemplateFromServer(out bool isAddedToCache);

    string ChooseFolderPathFromServer();

    void ExecuteSynchronization(SynchronizationConfiguration configuration, string configurationName);
}
