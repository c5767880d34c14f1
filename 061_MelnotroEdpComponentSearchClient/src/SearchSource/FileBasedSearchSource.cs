using Melnotro.Edp.Classes.ComponentService;
using Melnotro.Edp.ComponentSearch.ClientWrapper.Utils;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;
using Melnotro.Edp.Search.Common.Interfaces;
using RT_IntegratedLibrary;

namespace Melnotro.Edp.ComponentSearch.ClientWrapper.SearchSource
{
    /// <summary>
    /// Searches the library files through the host's reader without naming one library: each
    /// component found is made with the details of the library it came from, marked as found by
    /// a file-based search, which its placement hands on.
    /// </summary>
    internal sealed class FileBasedSearchSource : BaseLocalLibrarySearchSource, IFileBasedSearchSource
    {
        public FileBasedSearchSource(ILibraryDataReader reader, ISdkRequestExecutor executor, ComponentService service, IComponentPlacer<LocalLibraryPlacementInfo> placer)
            : base(string.Empty, string.Empty, string.Empty, SearchSourceType.Unknown, executor, reader, service, placer)
        {
        }

        protected override IComponentInfo CreateComponentInfo(ISearchComponentResult searchComponentResult)
        {
            var library = Reader.GetMetadataByGUID(searchComponentResult.LibraryGUID());
            var details = new LibraryRelatedDetails(library.GUID(), library.Name(), library.FilePath(), LocalLibraryHelper.ConvertType(library.Kind()), Service, Placer, true);
            return LocalLibraryHelper.CreateComponentInfo(details, searchComponentResult.ComponentData());
        }
    }
}
