using RT_IntegratedLibrary;
using System.Collections.Generic;
using Melnotro.Dxp.Classes;
using Melnotro.Edp.Classes.ComponentService;
using Melnotro.Edp.ComponentSearch.ClientWrapper.Utils;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;
using Melnotro.Edp.Search.Common.Interfaces;

namespace Melnotro.Edp.ComponentSearch.ClientWrapper
{
    /// <summary>
    /// Used to operate with libraries which is added or previously added to Melnotro as a file.
    /// For example device.IntLibX and so on.
    /// </summary>
    public sealed class LocalLibraryManager
    {
        /// <summary>
        /// Manager that handle all requests to x2 api via protocol buffers
        /// </summary>
        private readonly ISdkRequestExecutor executor;

        private readonly ComponentService service;

        private readonly IComponentPlacer<LocalLibraryPlacementInfo> placer;

        /// <summary>
        /// Initialize manager with executor. Executor manage available protocol buffers SDKs like X2
        /// </summary>
        /// <param name="executor">Manager that handle all requests to x2 api via protocol buffers</param>
        /// <param name="service">Provide operation to with components</param>
        /// <param name="placer">Place components to layout</param>
        public LocalLibraryManager(ISdkRequestExecutor executor, ComponentService service, IComponentPlacer<LocalLibraryPlacementInfo> placer)
        {
            this.executor = executor;
            this.service = service;
            this.placer = placer;
        }
        
        /// <summary>
        /// Registered integrated library.(*.IntLib)
        /// </summary>
        /// <param name="path">Library path</param>
        /// <returns>
        /// All avalible sources with librarry: Library, SublLibraries
        /// </returns>
        public IEnumerable<ISearchSource> Register(string path)
        {
            // Each call asks LocalLibraryHelper for the data reader again, so registering goes
            // through the same reader that CreateLocalLibrary and Unregister use.
            var manager = LocalLibraryHelper.GetDataReader();
            var library = manager.RegisterLibrary(path);
            // CreateLocalLibrary is an iterator, so the sources are built only when the caller
            // enumerates the result, and each enumeration builds new instances.
            return CreateLocalLibrary(library);
        }
        
        /// <summary>
        /// Unregisters integrated component library.(*.IntLib)
        /// </summary>
        /// <param name="guid">Guid that return mathod <see cref="Register"/></param>
        public void Unregister(string guid)
        {
            var manager = LocalLibraryHelper.GetDataReader();
            // The guid is passed straight to the reader, so it must be the library guid that
            // registration produced.
            manager.UnregisterLibrary(guid);
        }
        
        /// <summary>
        /// Creates wrapper around SearchIntegratedLibraryTask of X2.
        /// </summary>
        /// <param name="data">Handle object that takes care of reading a certain library</param>
        /// <returns>
        /// Collection of Local-Library source or Sub-Library source
        /// </returns>
        public IEnumerable<ISearchSource> CreateLocalLibrary(ILibraryData data)
        {
            var reader = LocalLibraryHelper.GetDataReader();
            // A PCB library gets no whole-library source; only its sub-libraries below become
            // searchable.
            if (data.Kind() != TLibraryType.eLibraryType_PCBLibrary)
                yield return new SearchSource.LocalLibrarySearchSource(executor, service, placer, reader, data);
            
            // Each sub-library source also receives the parent data, so a library with two
            // sub-libraries yields up to three sources.
            foreach (var s in data.SubLibraryList().GetEnumerable<ISubLibraryData>())
                yield return new SearchSource.LocalLibrarySearchSource(executor, service, placer, reader, s, data);
        }

        /// <summary>
        /// Factory method for creating file based search source.
        /// </summary>
        public IFileBasedSearchSource GetFileBasedSearchSource()
        {
            // Each call makes a new file-based source that shares this manager's executor, service
            // and placer.
            return new SearchSource.FileBasedSearchSource(LocalLibraryHelper.GetDataReader(), executor, service, placer);
        }
    }
}
