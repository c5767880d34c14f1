using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;

namespace Melnotro.Edp.ComponentSearch.ClientWrapper.SearchSource
{
    /// <summary>
    /// A source that keeps what it read in memory until its cache is cleared.
    /// </summary>
    internal interface ICacheableSearchSource : ISearchSource
    {
        void ClearCache();
    }
}
