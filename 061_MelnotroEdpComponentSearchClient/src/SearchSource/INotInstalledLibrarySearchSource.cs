using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;
using RT_IntegratedLibrary;

namespace Melnotro.Edp.ComponentSearch.ClientWrapper.SearchSource
{
    /// <summary>
    /// A source that can hold the components of a library the host has not installed.
    /// </summary>
    internal interface INotInstalledLibrarySearchSource : ISearchSource
    {
        void LoadComponentsFromNotInstalledLibrary(ILibraryData libraryData);
    }
}
