/*
 * Immutable bundle holding a local library's identity, location and source type, plus the
 * component service and placer used to act on its components.
 */
using Melnotro.Edp.Classes.ComponentService;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.Search.Common.Interfaces;

namespace Melnotro.Edp.ComponentSearch.ClientWrapper
{
	internal sealed class LibraryRelatedDetails
	{
		/// <summary>
		/// FileBasedSearch stays false with this constructor; use the seven-argument overload to
		/// set it.
		/// </summary>
		public LibraryRelatedDetails(string libraryGuid, string name, string path, SearchSourceType type, ComponentService service, IComponentPlacer<LocalLibraryPlacementInfo> placer)
		{
			LibraryGuid = libraryGuid;
			Name = name;
			Path = path;
			Type = type;
			Placer = placer;
			Service = service;
		}

		/// <summary>
		/// Makes the same assignments as the shorter overload, plus the file-based-search flag.
		/// </summary>
		public LibraryRelatedDetails(string libraryGuid, string name, string path, SearchSourceType type, ComponentService service, IComponentPlacer<LocalLibraryPlacementInfo> placer, bool fileBasedSearch)
		{
			LibraryGuid = libraryGuid;
			Name = name;
			Path = path;
			Type = type;
			Placer = placer;
			Service = service;
			FileBasedSearch = fileBasedSearch;
		}

		public SearchSourceType Type { get; }

		public string LibraryGuid { get; }

		public string Name { get; }

		public string Path { get; }

		public IComponentPlacer<LocalLibraryPlacementInfo> Placer { get; }

		public ComponentService Service { get; }

		/// <summary>
		/// True only when the seven-argument constructor was given true.
		/// </summary>
		public bool FileBasedSearch { get; }
	}
}
