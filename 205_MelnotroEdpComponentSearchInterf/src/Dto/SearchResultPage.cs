namespace Melnotro.Edp.ComponentSearch.Interfaces.Dto;

/// <summary>
/// One page of a search's results and the request that gave it.
/// </summary>
public class SearchResultPage
{
    public SearchResultPage(IEnumerable<IComponentInfo> items, SearchRequest request)
    {
        Items = items ?? Enumerable.Empty<IComponentInfo>();
        Request = request;
    }

    public IEnumerable<IComponentInfo> Items { get; }

    public SearchRequest Request { get; }
}
