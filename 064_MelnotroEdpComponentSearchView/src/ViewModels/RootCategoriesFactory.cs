/*
 * Converts library search sources into root categories. For each source it picks the display name,
 * flags and category type by the kind of source. Local libraries get simulation flags, trimmed
 * IntLib names, a project prefix, and open by default when their full path is a logical document
 * of the focused project. File-based sources are marked as SchLib, and server sources use their
 * global-library flag. The batch Create gathers the project document paths once and reuses them
 * for every source.
 */
using DXP;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSourceProviders;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;
using Melnotro.Edp.Search.Common.Interfaces.Dto;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
using Melnotro.Edp.ComponentSearch.View.Utils;

using SearchSourceType = Melnotro.Edp.ComponentSearch.Interfaces.SearchSourceType;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels
{
    /// <summary>
    /// Интерпретирует входящие источники библиотек в отображаемые категории
    /// </summary>
    internal class RootCategoriesFactory
    {
        public static IEnumerable<CategoryValue> Create(IEnumerable<ISearchSource> sources)
        {
            var prjDocPaths = GetProjectDocsPaths();
            // The paths are gathered now, but Select is lazy, so the categories are built only
            // when the result is enumerated.
            return sources.Select(x => Create(x, prjDocPaths));
        }
        public static CategoryValue Create(ISearchSource source, HashSet<string> prjDocPaths = null)
        {
            // Every category made through the public methods is passed true for ignoreSearch.
            string customName = source.Type.IsManaged() ? source.Name: null;
            return Create(source, true, customName, prjDocPaths);
        }
        
        private static CategoryValue Create(
            ISearchSource source,
            bool ignoreSearch,
            string customName = null,
            HashSet<string> prjDocPaths = null)
        {
            var path = customName ?? source.Name;

            var openByDefault = false;
            var isSchLib = false;
            var isSimulationLibrarySource = false;
            var isIntLibSimulationLibrarySource = false;
            var isGlobalLibrary = false;

            if (source is ILocalLibrarySearchSource localLibrary)
            {
                isSimulationLibrarySource = localLibrary.IsSimulationLibrarySource;

                if (isSimulationLibrarySource && source.Type == SearchSourceType.InstalledLibrary)
                {
                    isIntLibSimulationLibrarySource = true;

                    // Cut case-insensitively at the first ".IntLib". For example, "Sim.IntLib"
                    // becomes "Sim", and a name with no match stays whole.
                    var intLibIndex = path.IndexOf(".IntLib", StringComparison.InvariantCultureIgnoreCase);
                    if (intLibIndex > -1)
                    {
                        path = path.Substring(0, intLibIndex);
                    }
                }
                
                if (source.Type == SearchSourceType.LocalProject)
                {
                    // Prefixes the last backslash segment of the library path. For example, path
                    // "C:\Libs\Proj.PrjPcb" and name "Lib" give "Proj.PrjPcb - Lib"; a path with
                    // no backslash is used whole.
                    path = localLibrary.Path.Substring(localLibrary.Path.LastIndexOf('\\') + 1) + " - " + path;
                }
                
                var fullPath = System.IO.Path.GetFullPath(localLibrary.Path);
                // When no set is passed, the project paths are gathered anew just for this source.
                openByDefault = (prjDocPaths ?? GetProjectDocsPaths())?.Contains(fullPath) == true;
            }
            else if (source is IFileBasedSearchSource)
            {
                isSchLib = true;
            }
            else if (source is IServerSearchSource server)
            {
                isGlobalLibrary = server.ConnectionInfo.IsGlobalLibrary;
            }

            // The global-library flag overrides the usual mapping from source type.
            var categoryType = isGlobalLibrary
                ? CategoryType.GlobalLibrary
                : source.Type.ToCategoryType();

            return new CategoryValue(source.Guid, source.UniqueId, categoryType, 0, path,
                Enumerable.Empty<CategoryValue>(), null, ignoreSearch,
                openByDefault, isSchLib, isSimulationLibrarySource, isIntLibSimulationLibrarySource,
                ModelKind.Simulation);
        }

        /// <summary>
        /// Collects the full paths of the focused project's logical documents into a
        /// case-insensitive set. The set is empty when there is no workspace or focused project. An
        /// exception stops the loop and returns the paths gathered so far.
        /// </summary>
        private static HashSet<string> GetProjectDocsPaths()
        {
            var paths = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            var prj = GlobalVars.DXPWorkSpace?.DM_FocusedProject();
            if (prj != null)
            {
                try
                {
                    for (int i = 0; i < prj.DM_LogicalDocumentCount(); i++)
                    {
                        var path = prj.DM_LogicalDocuments(i)?.DM_FullPath();
                        if (!string.IsNullOrWhiteSpace(path))
                        {
                            paths.Add(path);
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            return paths;
        }
    }
}
