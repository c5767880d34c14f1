/*
 * Runs component searches against the vault service. The constructors build a VaultClientSM and,
 * for a usable projects URL, a ProjectsClient. Each search variant hands these, the request and a
 * shared static rule processor to a new ValultServiceResultEnumerator. Whether filters are offered
 * is fixed at construction.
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
using System.Collections.Generic;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Services.VaultService
{
    internal sealed class VaultServerSearchSource : AbstractServerSearchSource
    {
        /// <summary>
        /// Chains to the other constructor, so the clients and HasFilters are set before the models
        /// search sources are added.
        /// </summary>
        public VaultServerSearchSource(
            IAfsConnectionInfo info, IUiDispatcher dispatcher, ServerRelatedDetails serverRelatedDetails, IInternalOptions internalOptions, 
            IEnumerable<IServerModelsSearchSource> serverModelsSearchSources, 
            IComponentSearchOptionsManager componentSearchOptions) 
            : this(info, dispatcher, serverRelatedDetails, internalOptions, componentSearchOptions)
        {
            ServerModelsSearchSources.AddRange(serverModelsSearchSources);
        }

        public VaultServerSearchSource(IAfsConnectionInfo info, IUiDispatcher dispatcher, ServerRelatedDetails serverRelatedDetails, IInternalOptions internalOptions, IComponentSearchOptionsManager componentSearchOptions) : base(info, dispatcher, serverRelatedDetails, componentSearchOptions)
        {
            VaultClient = new VaultClientSM(info.ServerUrl)
            {
                ExpirationTimeout = TimeSpan.FromDays(1),
            };

            // A relative, empty or malformed projects URL leaves ProjectsClient unset by this
            // constructor.
            if (Uri.IsWellFormedUriString(info.ProjectsServiceUrl, UriKind.Absolute))
            {
                ProjectsClient = new ProjectsClient(info.ProjectsServiceUrl);
            }

            // Filters are offered only when online and when the internal options support legacy
            // filters; because the property is get-only, the value is never recomputed.
            HasFilters = !IsOffline && internalOptions.IsLegacyAfsFiltersSupported;
        }

        /// <summary>
        /// Static fields are initialised before any instance constructor runs, so this is ready
        /// even though it is declared below the constructor.
        /// </summary>
        private static readonly IRuleProcessor<ALU_SearchConditionBooleanQuery> RuleProcessor = new VaultServiceRuleProcessorEx();

        public override bool HasFilters { get; }

        /// <summary>
        /// This source doesn't fetch lifecycle states.
        /// </summary>
        public override void RetrieveLifeCycleStates()
        {
            // nop
        }

        protected override ISearchResultEnumerator SearchInternal(VaultClient vaultClient, ProjectsClient projectClient, SearchRequest request)
        {
            return new ValultServiceResultEnumerator(RuleProcessor, this, ServerRelatedDetails, vaultClient, projectClient, request, Dispatcher);
        }

        protected override ISearchResultEnumerator SearchRevisionInternal(VaultClient vaultClient, ProjectsClient projectClient, RevisionSearchRequest request)
        {
            return new ValultServiceResultEnumerator(RuleProcessor, this, ServerRelatedDetails, vaultClient, projectClient, request, Dispatcher);
        }

        protected override ISearchResultEnumerator? SearchFootPrintRevisionInternal(VaultClient? vaultClient, ProjectsClient? projectsClient, FootPrintRevisionSearchRequest request)
        {
            return new ValultServiceResultEnumerator(RuleProcessor, this, ServerRelatedDetails, vaultClient, projectsClient, request, Dispatcher);
        }
    }
}
