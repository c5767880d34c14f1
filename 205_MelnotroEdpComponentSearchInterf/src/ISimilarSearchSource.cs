/*
 * Declares a search source that is also a wrapper, exposing a root category value and an origin
 * source type.
 */
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;

namespace Melnotro.Edp.ComponentSearch.Interfaces.SearchSources
{
    public interface ISimilarSearchSource : ISearchSourceWrapper, ISearchSource
    {
        CategoryValue RootCategory { get; }
        SearchSourceType OriginSourceType { get; }
    }
}
