using System;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.Dto;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;
using Melnotro.Edp.Search.Common.Interfaces.Benchmark;
using Melnotro.Edp.Search.Common.Interfaces.Gui;

namespace Melnotro.Edp.ComponentSearch.View.Utils;

/// <summary>
/// Reads a search context's results page by page: the first page of a request runs the search on
/// the source (announced by <see cref="FiltersApplied"/>), the next ones continue it. A new request
/// starts over; the times of the last search and page load are kept. Its events are raised on the UI
/// thread.
/// </summary>
public class SearchReader
{
    private readonly ISearchSource searchSource;
    private readonly IBenchmarkLogger benchmarkLogger;
    private readonly IUiDispatcher dispatcher;
    private ISearchResultEnumerator enumerator;

    public SearchReader(ISearchSource searchSource, IBenchmarkLogger benchmarkLogger, IUiDispatcher dispatcher)
    {
        this.searchSource = searchSource;
        this.benchmarkLogger = benchmarkLogger;
        this.dispatcher = dispatcher;
    }

    public event Action<SearchRequest> FiltersApplied;

    public event Action PageLoaded;

    public SearchRequest Request { get; private set; } = SearchRequest.Empty;

    public long? TotalFound => enumerator?.TotalFound;

    /// <summary>
    /// Before the first page of a request there is a search to run; after it, while the source has
    /// more pages.
    /// </summary>
    public bool CanResumeSearch => enumerator == null || enumerator.CanResumeSearch;

    public long? SearchTimeElapsed { get; private set; }

    public long? PageLoadTimeElapsed { get; private set; }

    public void SetRequest(SearchRequest request)
    {
        if (ReferenceEquals(Request, request))
        {
            return;
        }

        Request = request ?? SearchRequest.Empty;
        enumerator = null;
    }

    public void Reset()
    {
        Request = SearchRequest.Empty;
        enumerator = null;
        SearchTimeElapsed = null;
        PageLoadTimeElapsed = null;
    }

    public async Task<SearchResultPage> GetPageAsync(int pageSize, CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();
        if (enumerator == null)
        {
            var request = Request;
            using (new Benchmark(benchmarkLogger, null, "Search", elapsed => SearchTimeElapsed = elapsed))
            {
                enumerator = await searchSource.SearchAsync(request).ConfigureAwait(true);
            }

            OnUiThread(() => FiltersApplied?.Invoke(request));
        }

        enumerator.UpdatePageSize(pageSize);
        SearchResultPage page;
        using (new Benchmark(benchmarkLogger, null, "Page load", elapsed => PageLoadTimeElapsed = elapsed))
        {
            page = await enumerator.GetPageAsync(cancellationToken).ConfigureAwait(true);
        }

        OnUiThread(() => PageLoaded?.Invoke());
        return page;
    }

    private void OnUiThread(Action action)
    {
        if (dispatcher == null)
        {
            action();
        }
        else
        {
            dispatcher.Invoke(action);
        }
    }
}
