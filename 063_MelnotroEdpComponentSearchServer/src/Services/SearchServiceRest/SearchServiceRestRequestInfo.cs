/*
 * Holds the fixed parameters of one search service page request: the client to send it through,
 * the boolean query, the paging window, the facet flag, the sort order and the category-processing
 * flag. The enumerator builds it in CreateRequest and reads it in SendRequest.
 */
namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Services.SearchServiceRest
{
	using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
	using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Request;
	using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.SearchConditions;
	using System.Linq;

	using DtoSearchConditionBooleanQuery = Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.SearchConditions.DtoSearchConditionBooleanQuery;

	/// <summary>
	/// Search request parameters for search service.
	/// </summary>
	internal class SearchServiceRestRequestInfo
	{
		/// <summary>
		/// Default order when the caller gives no sort fields: by relevance score, highest first.
		/// </summary>
		private static readonly DtoSortSearchField[] DefaultSearchSettings = new []
		{
			new DtoSortSearchField
			{
				Name = "<score>",
				Order = Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Enums.DtoSortOrder.Descending
			}
		};

		public SearchServiceRestRequestInfo(ComponentSearchVaultClient server, DtoSearchConditionBooleanQuery query, bool includeFacets, int offset, int pageSize, DtoSortSearchField[] sortFields, bool ignoreCategoriesProcessing = false)
		{
			Server = server;
			Query = query;
			Offset = offset;
			PageSize = pageSize;
			IncludeFacets = includeFacets;
			// A null array and an empty array both fall back to the one shared default array, so
			// that array is seen by every instance that uses it.
			SortSearchSettings = (sortFields == null || !sortFields.Any()) ? SearchServiceRestRequestInfo.DefaultSearchSettings : sortFields;
			IgnoreCategoriesProcessing = ignoreCategoriesProcessing;
		}

		public ComponentSearchVaultClient Server { get; }

		public DtoSearchConditionBooleanQuery Query { get; }

		public DtoSortSearchField[] SortSearchSettings { get; }

		public int Offset { get; }

		public int PageSize { get; }

		public bool IncludeFacets { get; }

		public bool IgnoreCategoriesProcessing { get; }
	}
}
