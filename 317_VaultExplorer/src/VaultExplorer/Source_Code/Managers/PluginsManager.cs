using System.Collections.Generic;
using VaultExplorer.Common.Classes;
using VaultExplorer.Common.Interfaces;
using VaultExplorer.Common.Interfaces.UI;

namespace VaultExplorer.Source_Code.Managers
{
    /// <summary>
    /// The explorer's plug-ins (WIP: the members 317 calls are not written yet): its aggregators,
    /// virtual folders, folder view plug-ins and the revision aspects of a content type.
    /// </summary>
    public interface IPluginsManager
    {
        IEnumerable<IAggregatorPlugin> PluginsAggregators { get; }

        IEnumerable<IPluginVirtualFolder> PluginsVirtualFolders { get; }

        IEnumerable<IFolderViewPlugin> FolderViewPlugin { get; }

        void Refresh();

        IEnumerable<AspectViewInfo> GetRevisionAspectsDelphi(string contentTypeGuid, string presenterName);
    }
}
