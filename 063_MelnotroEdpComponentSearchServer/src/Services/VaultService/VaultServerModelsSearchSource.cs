/*
 * Runs model searches against the vault service, using one rule processor shared by all instances
 * and a VaultClientSM built from the server URL. Each search creates a
 * ValultServiceResultEnumerator with no projects client, and filters are never offered.
 */
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.Dto;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.Interfaces.Gui;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.Search;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;
using System;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Services.VaultService
{
    internal sealed class VaultServerModelsSearchSource : AbstractServerModelsSearchSource
    {
        /// <summary>
        /// Static and read-only, so a single processor instance serves every search of every
        /// instance.
        /// </summary>
        private static readonly IRuleProcessor<ALU_SearchConditionBooleanQuery> RuleProcessor = new VaultServiceRuleProcessorEx();

        public VaultServerModelsSearchSource(IAfsConnectionInfo info, IUiDispatcher dispatcher, ServerRelatedDetails? serverRelatedDetails, ModelKind kind) 
            : base(info, dispatcher, serverRelatedDetails, kind)
        {
            // Cached entries expire after one day.
            VaultClient = new VaultClientSM(info.ServerUrl)
            {
                ExpirationTimeout = TimeSpan.FromDays(1),
            };
        }

        public override bool HasFilters => false;

        protected override ISearchResultEnumerator SearchInternal(SearchRequest request)
        {
            // The projects client is always passed as null for model searches.
            return new ValultServiceResultEnumerator(RuleProcessor, this, ServerRelatedDetails, VaultClient, null, request, Dispatcher);
        }

        protected override ISearchResultEnumerator SearchRevisionInternal(RevisionSearchRequest request)
        {
            return new ValultServiceResultEnumerator(RuleProcessor, this, ServerRelatedDetails, VaultClient, null, request, Dispatcher);
        }
    }
}
