using Melnotro.Edp.Classes.ComponentService;
using Melnotro.Edp.ComponentSearch.ClientWrapper.Utils;
using Melnotro.Edp.Search.Common.Interfaces;
using RT_IntegratedLibrary;

namespace Melnotro.Edp.ComponentSearch.ClientWrapper.SearchSource
{
    /// <summary>
    /// The source of one installed library, or of one sub-library (a table of a database library)
    /// of it: its kind is the library's, its path the library file's.
    /// </summary>
    internal sealed class LocalLibrarySearchSource : BaseLocalLibrarySearchSource
    {
        public LocalLibrarySearchSource(ISdkRequestExecutor executor, ComponentService service, IComponentPlacer<LocalLibraryPlacementInfo> placer, ILibraryDataReader reader, ILibraryData data)
            : base(data.GUID(), data.Name(), data.FilePath(), LocalLibraryHelper.ConvertType(data.Kind()), executor, reader, service, placer)
        {
        }

        public LocalLibrarySearchSource(ISdkRequestExecutor executor, ComponentService service, IComponentPlacer<LocalLibraryPlacementInfo> placer, ILibraryDataReader reader, ISubLibraryData subLibrary, ILibraryData data)
            : base(subLibrary.GUID(), subLibrary.Name(), data.FilePath(), LocalLibraryHelper.ConvertType(data.Kind()), executor, reader, service, placer)
        {
        }
    }
}
