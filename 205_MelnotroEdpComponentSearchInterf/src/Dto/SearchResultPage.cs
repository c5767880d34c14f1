using Melnotro.Common.Wpf;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;

namespace Melnotro.Edp.ComponentSearch.Interfaces.Dto;

/// <summary>
/// One page of a search's results, the request that gave it, the filters the results offer
/// (loaded when first awaited) and the error the search ended with, if any.
/// </summary>
public class SearchResultPage
{
    private List<IComponentInfo> moreItems;

    public SearchResultPage(IEnumerable<IComponentInfo> items, SearchRequest request)
        : this(items, request, null)
    {
    }

    public SearchResultPage(IEnumerable<IComponentInfo> items, SearchRequest request, SearchSourceFilters? filters)
        : this(items, new AsyncLazy<SearchSourceFilters?>(() => Task.FromResult(filters)), request)
    {
    }

    public SearchResultPage(IEnumerable<IComponentInfo> items, AsyncLazy<SearchSourceFilters?> filters, SearchRequest request)
    {
        Items = items ?? Enumerable.Empty<IComponentInfo>();
        Filters = filters;
        Request = request;
    }

    public IEnumerable<IComponentInfo> Items { get; private set; }

    public AsyncLazy<SearchSourceFilters?> Filters { get; }

    public SearchRequest Request { get; }

    public SearchResultErrorCode ErrorCode { get; private set; }

    public static SearchResultPage CreateErrorPageResult(SearchResultErrorCode errorCode, SearchRequest request)
    {
        var page = new SearchResultPage(null, request);
        page.SetErrorCode(errorCode);
        return page;
    }

    public void SetErrorCode(SearchResultErrorCode errorCode) => ErrorCode = errorCode;

    /// <summary>Adds the items of a further page after this page's.</summary>
    public void ConcatMoreItems(IEnumerable<IComponentInfo> items)
    {
        if (moreItems == null)
        {
            moreItems = Items.ToList();
            Items = moreItems;
        }

        moreItems.AddRange(items);
    }
}
