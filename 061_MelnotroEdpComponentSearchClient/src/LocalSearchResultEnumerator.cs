/*
 * Wraps a finished, in-memory collection of found components as a search result enumerator. Every
 * page request hands back the whole collection, so the page counter only reports whether the
 * search can still be resumed. Applying filters just rewinds that counter.
 */
using RT_IntegratedLibrary;
using Melnotro.Edp.ComponentSearch.Interfaces.Dto;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Edp.ComponentSearch.Interfaces;

namespace Melnotro.Edp.ComponentSearch.ClientWrapper
{
    /// <inheritdoc cref="ISearchResultEnumerator"/>
    internal sealed class LocalSearchResultEnumerator : ISearchResultEnumerator
    {
        public SearchRequest Request { get; }

        private int pageSize;
        private int currentPage;
        private readonly ICollection<IComponentInfo> components;

        /// <summary>
        /// Reports the size of the whole collection, not of one page.
        /// </summary>
        public long? TotalFound => components.Count;

        /// <summary>
        /// True until the first GetPageAsync call, and true again after ApplyFiltersAsync resets
        /// the counter.
        /// </summary>
        public bool CanResumeSearch => currentPage == 0;

        /// <inheritdoc cref="LocalSearchResultEnumerator"/>
        /// <param name="pageSize">Page size</param>
        /// <param name="components">Collection of founded components</param>
        /// <param name="request">request that returned components</param>
        public LocalSearchResultEnumerator(int pageSize, ICollection<IComponentInfo> components, SearchRequest request)
        {
            Request = request;
            this.pageSize = pageSize;
            this.components = components;
            currentPage = 0;
        }

        /// <inheritdoc />
        public Task<SearchResultPage> GetPageAsync(CancellationToken cancellationToken)
        {
            // The full collection is returned whatever pageSize is, and the task is already
            // complete when returned.
            var result = components;
            currentPage++;
            return Task.FromResult(new SearchResultPage(result, Request));
        }

        /// <inheritdoc />
        public Task<ISearchResultEnumerator> ApplyFiltersAsync(FiltersToApply availableFilters)
        {
            currentPage = 0;
            return Task.FromResult(this as ISearchResultEnumerator);
        }

        /// <inheritdoc />
        public void UpdatePageSize(int newPageSize)
        {
            pageSize = newPageSize;
        }

        /// <summary>
        /// This is an explicit implementation, so callers reaching it through the interface always
        /// get NotSupportedException.
        /// </summary>
        Task<IDictionary<string, SearchSourceFilters>> ISearchResultEnumerator.GetFiltersAsync(CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException();
        }
    }
}
