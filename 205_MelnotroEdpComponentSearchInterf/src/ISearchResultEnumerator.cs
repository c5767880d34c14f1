using System.Threading;
using Melnotro.Edp.ComponentSearch.Interfaces.Dto;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;

namespace Melnotro.Edp.ComponentSearch.Interfaces;

/// <summary>
/// The pages of one search's results: taken one after another, refined by filters, with the
/// filters the results offer.
/// </summary>
public interface ISearchResultEnumerator
{
    SearchRequest Request { get; }

    long? TotalFound { get; }

    bool CanResumeSearch { get; }

    Task<SearchResultPage> GetPageAsync(CancellationToken cancellationToken);

    Task<ISearchResultEnumerator> ApplyFiltersAsync(FiltersToApply availableFilters);

    void UpdatePageSize(int newPageSize);

    Task<IDictionary<string, SearchSourceFilters>> GetFiltersAsync(CancellationToken cancellationToken);
}
