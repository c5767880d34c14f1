/*
 * Runs component model searches through the REST search service. The constructor builds a
 * ComponentSearchVaultClient from the connection info and stores it for the base class. Both the
 * plain search and the revision search hand that client, the server details and the dispatcher to
 * a new SearchServiceRestResultEnumerator, which does the paging and the conversion of results.
 */
namespace Melnotro.Edp.ComponentSearch.ServerWrapper
{
	using Melnotro.Edp.ComponentSearch.Interfaces;
	using Melnotro.Edp.ComponentSearch.Interfaces.Dto;
	using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;
	using Melnotro.Edp.ComponentSearch.ServerWrapper.Services;
	using Melnotro.Edp.ComponentSearch.ServerWrapper.Services.SearchServiceRest;
	using Sdk.DxpAppServer.Search;
	using Melnotro.Sdk.DxpAppServer;
	using Edp.Search.Common.Interfaces;
	using Search.Common.Interfaces.Gui;
	using Search.Common.X2;
	using System;
	using DtoSearchConditionBooleanQuery = Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.SearchConditions.DtoSearchConditionBooleanQuery;

	internal sealed class ServerSearchRestModelsSearchSource : AbstractServerModelsSearchSource
	{
		/// <summary>
		/// Each read creates a new processor, so every enumerator gets its own instance.
		/// </summary>
		private static IRuleProcessor<DtoSearchConditionBooleanQuery> RuleProcessor => new SearchServiceRestRuleProcessorEx();

		public ServerSearchRestModelsSearchSource(IAfsConnectionInfo info, IUiDispatcher dispatcher,
		ServerRelatedDetails serverRelatedDetails, ModelKind kind)
			: base(info, dispatcher, serverRelatedDetails, kind)
		{
			// Keep this client a ComponentSearchVaultClient: the enumerator casts VaultClient back
			// to that type when it builds each request.
			this.VaultClient = new ComponentSearchVaultClient(SpecialFolderMelnotroAllUserApplicationData, info.ServerUrl, info.SearchServiceUrl, info.Id, info.Name, info.UserGuid,
				false, 0, ConnectionInfo, new Logger())
			{
				ExpirationTimeout = TimeSpan.FromDays(1)
			};
		}

		protected override ISearchResultEnumerator SearchInternal(SearchRequest request)
		{
			// No projects client is passed, so the enumerator gets null for it.
			return new SearchServiceRestResultEnumerator(RuleProcessor, this, ServerRelatedDetails, this.VaultClient, null, request, this.Dispatcher);
		}

		protected override ISearchResultEnumerator SearchRevisionInternal(RevisionSearchRequest request)
		{
			return new SearchServiceRestResultEnumerator(RuleProcessor, this, ServerRelatedDetails, this.VaultClient, null, request, this.Dispatcher);
		}
	}
}
