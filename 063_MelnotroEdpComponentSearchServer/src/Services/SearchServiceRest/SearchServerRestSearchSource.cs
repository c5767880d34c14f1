/*
 * Connects component search to a server that offers a REST search service. Cache control and
 * lifecycle requests go to one ComponentSearchVaultClient, and each search is handed to a new
 * SearchServiceRestResultEnumerator. The constructors create that client and, when the projects
 * URL is usable, a ProjectsClient. The client is stored in the base class and read back through
 * the typed VaultClient property. Editing permission is decided by a server feature check and then
 * a permission query, with a fallback for servers that reject the component entity type.
 */
using Melnotro.Dxp.Classes.Utils;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.Dto;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.Interfaces.Gui;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.SearchConditions;
using Melnotro.Sdk.DxpAppServer.Search;
using System;
using System.Collections.Generic;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Services.SearchServiceRest
{
    internal sealed class SearchServerRestSearchSource : AbstractServerSearchSource, ICacheControl
    {
        /// <summary>
        /// Because this is an expression-bodied property, each read creates a new
        /// SearchServiceRestRuleProcessorEx, so every search gets its own instance instead of a
        /// shared one.
        /// </summary>
        private static IRuleProcessor<DtoSearchConditionBooleanQuery> ? RuleProcessor => new SearchServiceRestRuleProcessorEx();

        private const string EntityTypeComponent = "AluComponent";
        private const string OperationRelease = "Release";
        private const string FeatureCheckPermissions = "CheckOperationPermissionsSupport";

        /// <summary>
        /// Reads the base client through an as cast, so this yields null if the base holds a client
        /// of any other type; the setter writes straight into the base property.
        /// </summary>
        public ComponentSearchVaultClient ? VaultClient
        {
            get => base.VaultClient as ComponentSearchVaultClient;
            set => base.VaultClient = value;
        }
        /// <summary>
        /// Runs the other constructor first, so the vault client already exists when the models
        /// search sources are appended.
        /// </summary>
        public SearchServerRestSearchSource(IAfsConnectionInfo info, IUiDispatcher dispatcher, ServerRelatedDetails serverRelatedDetails,
            IInternalOptions internalOptions, IEnumerable<IServerModelsSearchSource> modelsSearchSources,
            IComponentSearchOptionsManager componentSearchOptions) : this(info, dispatcher, serverRelatedDetails, internalOptions, componentSearchOptions)
        {
            ServerModelsSearchSources.AddRange(modelsSearchSources);
        }

        public SearchServerRestSearchSource(IAfsConnectionInfo info, IUiDispatcher dispatcher, ServerRelatedDetails serverRelatedDetails, IInternalOptions internalOptions, IComponentSearchOptionsManager componentSearchOptions) : base(info, dispatcher, serverRelatedDetails, componentSearchOptions)
        {
            // Cached entries expire after one day, and background caching is switched on and sized
            // from the internal options.
            VaultClient = new ComponentSearchVaultClient(SpecialFolderMelnotroAllUserApplicationData, info.ServerUrl, info.SearchServiceUrl, info.Id, info.Name,
                info.UserGuid, internalOptions.IsBackgroundCachingEnabled, internalOptions.BackgroundCachingThreads, ConnectionInfo, new Melnotro.Edp.Search.Common.X2.Logger())
            {
                ExpirationTimeout = TimeSpan.FromDays(1)
            };

            // ProjectsClient is created only for a well-formed absolute URL; an empty or relative
            // value leaves it unset by this constructor.
            if (Uri.IsWellFormedUriString(info.ProjectsServiceUrl, UriKind.Absolute))
            {
                ProjectsClient = new ProjectsClient(info.ProjectsServiceUrl);
            }
        }


        public void ClearMemoryCache()
        {
            VaultClient.ClearMemoryCache();
        }

        public void Reset()
        {
            VaultClient.InvalidateCache();
        }

        public void OnServerFoldersUpdated(List<string>? guids)
        {
            VaultClient.OnServerFoldersUpdated(guids);
        }

        public override void RetrieveLifeCycleStates()
        {
            VaultClient.RetrieveLifeCycleStates();
        }
        public override bool IsComponentEditingAllowed()
        {
            // A server that doesn't report the permission-check feature is treated as allowing
            // editing.
            if (!ConnectionInfo.IsFeatureSupported(FeatureCheckPermissions))
            {
                return true;
            }

            try
            {
                // Editing is allowed only when the returned operations include Release; a null
                // result from the guard gives false.
                return RequestErrorGuard.Run(() => VaultClient.GetActionPermissions(EntityTypeComponent), true)?.Contains(OperationRelease) ?? false;
            }
            catch (Exception e)
            {
                // We are here here because we are using a outdated search engine version.
                // Falling back to standard behavior for such engine versions.
                if(e.Message.Contains("Invalid Entity Type: \"AluComponent\""))
                {
                    return true;
                }
                // Any other failure propagates; throw without an operand keeps the original stack.
                throw;
            }

        }


        /// <summary>
        /// Every search variant builds the same enumerator type, passing this source and the given
        /// clients; only the kind of request differs.
        /// </summary>
        protected override ISearchResultEnumerator SearchInternal(VaultClient vailtClient, ProjectsClient projectsClient, SearchRequest request)
        {
            return new SearchServiceRestResultEnumerator(RuleProcessor, this, ServerRelatedDetails, vailtClient, projectsClient, request, Dispatcher);
        }

        protected override ISearchResultEnumerator SearchRevisionInternal(VaultClient vaultClient, ProjectsClient projectsClient, RevisionSearchRequest request)
        {
            return new SearchServiceRestResultEnumerator(RuleProcessor, this, ServerRelatedDetails, vaultClient, projectsClient, request, Dispatcher);
        }
        protected override ISearchResultEnumerator SearchFootPrintRevisionInternal(VaultClient? vaultClient, ProjectsClient? projectsClient, FootPrintRevisionSearchRequest request)
        {
            return new SearchServiceRestResultEnumerator(RuleProcessor, this, ServerRelatedDetails, vaultClient, projectsClient, request, Dispatcher);
        }
    }
}
