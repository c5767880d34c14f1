/*
 * Treats one folder, read from the simulation preferences when the object is built, as a single
 * search source whose content is the simulation library files directly inside it. On the first
 * search, each such file is handed to the local library manager, which returns the sources it
 * registered for that file. The combined list is then kept and reused for the life of the object.
 * A search runs the request on each kept source in turn, gathers the first page each returns, and
 * pages the merged components locally. Revision and footprint revision searches are not supported.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Edp.ComponentSearch.ClientWrapper.Utils;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.Dto;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;

namespace Melnotro.Edp.ComponentSearch.ClientWrapper.SearchSource
{
    /// <summary>
    /// The simulation models folder of the preferences as one source: the simulation library
    /// files in it are registered with the host once, and a search gathers what their sources
    /// find.
    /// </summary>
    internal sealed class SimulationDirectorySearchSource : ICacheableSearchSource, ISimulationLibrarySearchSource
    {
        private readonly LocalLibraryManager localLibraryManager;
        /// <summary>
        /// Stays null until the first search builds it, so ClearCache does nothing before any
        /// search has run.
        /// </summary>
        private List<ISearchSource> sources;

        public SimulationDirectorySearchSource(LocalLibraryManager localLibraryManager)
        {
            this.localLibraryManager = localLibraryManager;
            Path = SimulationHelper.GetSimPreferencesModelPath();
        }

        /// <summary>
        /// Joins the path and the type name: a path C:\Models\ gives "C:\Models\Simulation".
        /// </summary>
        public string UniqueId => $"{Path}{Type}";

        /// <summary>
        /// Trailing separators are trimmed first so that GetFileName returns the folder's own name:
        /// "C:\Models\" gives "Models" rather than an empty string.
        /// </summary>
        public string Name => System.IO.Path.GetFileName(Path.TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar));

        public string Path { get; }

        public SearchSourceType Type => SearchSourceType.Simulation;

        /// <summary>The models folder has no id of its own: its path stands for it.</summary>
        public string Guid => Path;

        public bool IsFacetCountSupported => false;

        public List<string> DefaultFields { get; } = new List<string> { "Name", "Description" };

        public bool IsSimulationLibrarySource => true;

        public async Task<ISearchResultEnumerator> SearchAsync(SearchRequest request)
        {
            var components = new List<IComponentInfo>();
            foreach (var source in GetSources())
            {
                // Sources are awaited one after another, and only the first page each source
                // returns is gathered into the merged list.
                var page = await (await source.SearchAsync(request).ConfigureAwait(false)).GetPageAsync(CancellationToken.None).ConfigureAwait(false);
                components.AddRange(page.Items);
            }

            // The merged components are paged again here by the request's page size.
            return new LocalSearchResultEnumerator(request.PageSize, components, request);
        }

        public Task<ISearchResultEnumerator> SearchRevisionAsync(RevisionSearchRequest requestParameters)
        {
            throw new NotSupportedException();
        }

        public Task<ISearchResultEnumerator> SearchFootPrintRevisionAsync(FootPrintRevisionSearchRequest requestParameters)
        {
            throw new NotSupportedException();
        }

        public void ClearCache()
        {
            // Only sources that are themselves cacheable are cleared; the list of registered
            // sources is kept, so later searches reuse the same sources.
            foreach (var source in sources?.OfType<ICacheableSearchSource>() ?? Enumerable.Empty<ICacheableSearchSource>())
            {
                source.ClearCache();
            }
        }

        private List<ISearchSource> GetSources()
        {
            // EnumerateFiles does not recurse and throws if the folder is missing; one file can
            // register several sources, which SelectMany flattens into one list.
            return sources ??= Directory.EnumerateFiles(Path)
                .Where(SimulationHelper.IsSimulationLibraryFileType)
                .SelectMany(localLibraryManager.Register)
                .ToList();
        }
    }
}
