using RT_ComponentSearch;

namespace Melnotro.Designer.SystemDesign.External.LibraryInterface
{
    /// <summary>
    /// The system designer's helpers over the host's component libraries.
    /// </summary>
    internal static class LibraryInterfaceHelper
    {
        /// <summary>
        /// Lets the user choose a connector in the host's component search (with no preselection);
        /// false when there is no component search or the choice is cancelled.
        /// </summary>
        internal static bool BrowseSymbol(out TComponentSearchResult componentSearchResult)
        {
            componentSearchResult = new TComponentSearchResult();

            var componentSearch = EDP.Utils.GetComponentSearch();
            if (componentSearch == null)
            {
                return false;
            }

            return componentSearch.TrySelectConnector(default, out componentSearchResult);
        }
    }
}
