/*
 * Carries one page of search service results: the scored documents, the server's total hit count
 * and a lazy loader for facets. Count comes from the array, so null documents give 0 even when
 * TotalCount is not 0.
 */
namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Services.SearchServiceRest
{
	using Melnotro.Common.Wpf;
	using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Response;

	/// <summary>
	/// Search request results for search service.
	/// </summary>
	internal class SearchServiceRestRequestResult : IRequestResult
	{
		internal SearchServiceRestRequestResult(int totalCount, DtoScoredDocument[] documents, AsyncLazy<FacetsAndTotal> facets)
		{
			this.TotalCount = totalCount;
			this.Documents = documents;
			this.Facets = facets;
			this.Count = documents != null ? documents.Length : 0;
		}

		public int Count { get; }

		public int TotalCount { get; }

		public DtoScoredDocument[] Documents { get; }

		public AsyncLazy<FacetsAndTotal> Facets { get; }
	}
}
