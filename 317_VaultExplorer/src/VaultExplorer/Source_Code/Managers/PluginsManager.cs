using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.IO;
using System.Linq;
using VaultExplorer.Common.Classes;
using VaultExplorer.Common.Interfaces;
using VaultExplorer.Common.Interfaces.UI;

namespace VaultExplorer.Source_Code.Managers
{
    /// <summary>The explorer's plug-ins: aggregators, virtual folders, folder view and folder properties plug-ins, revision aspects.</summary>
    public interface IPluginsManager
    {
        IEnumerable<IAggregatorPlugin> PluginsAggregators { get; }

        IEnumerable<IPluginVirtualFolder> PluginsVirtualFolders { get; }

        IEnumerable<IFolderViewPlugin> FolderViewPlugin { get; }

        IEnumerable<IPluginFolderProperties> PluginsFolderProperties { get; }

        void Refresh();

        IEnumerable<AspectViewInfo> GetRevisionAspectsDelphi(string contentTypeGuid, string presenterName);
    }

    /// <summary>
    /// The explorer's plug-ins (no file of it is in the tree): the .NET ones exported through MEF
    /// from the explorer's catalogs and the plug-in assemblies beside it (Plugins.*.dll), composed
    /// once; the host's (native) revision aspects, of which the tree names none.
    /// </summary>
    public sealed class PluginsManager : IPluginsManager
    {
        private readonly List<AspectViewInfo> delphiAspects = new List<AspectViewInfo>();
        private CompositionContainer container;

        public static PluginsManager Instance { get; } = new PluginsManager();

        [ImportMany]
        public IEnumerable<IAggregatorPlugin> PluginsAggregators { get; private set; }

        [ImportMany]
        public IEnumerable<IPluginVirtualFolder> PluginsVirtualFolders { get; private set; }

        [ImportMany]
        public IEnumerable<IFolderViewPlugin> FolderViewPlugin { get; private set; }

        [ImportMany]
        public IEnumerable<IPluginFolderProperties> PluginsFolderProperties { get; private set; }

        /// <summary>Adds the plug-in assemblies beside the explorer to its catalogs and composes the plug-ins from the container.</summary>
        public void ImportDotNet(CompositionContainer compositionContainer, ICollection<ComposablePartCatalog> catalogs)
        {
            var folder = Path.GetDirectoryName(typeof(PluginsManager).Assembly.Location);
            if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
            {
                catalogs.Add(new DirectoryCatalog(folder, "Plugins.*.dll"));
            }

            container = compositionContainer;
            container.SatisfyImportsOnce(this);
        }

        /// <summary>The host's revision aspects: the tree holds no list of them, so none are added.</summary>
        public void ImportDelphi()
        {
            delphiAspects.Clear();
        }

        /// <summary>Composes the plug-ins again (new assemblies, a new vault).</summary>
        public void Refresh()
        {
            container?.SatisfyImportsOnce(this);
        }

        public IEnumerable<AspectViewInfo> GetRevisionAspectsDelphi(string contentTypeGuid, string presenterName) => delphiAspects.ToList();
    }
}
