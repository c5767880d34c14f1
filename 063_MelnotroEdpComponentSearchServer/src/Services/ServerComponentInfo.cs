/*
 * Represents one component revision found on a server vault. It is built from the flat parameter
 * list of a search hit, and it fetches revision, lifecycle, child-link and folder data from the
 * vault through the component service on demand. The constructor fills the displayed parameters
 * and creates four AsyncLazy loaders. Revision info, model previews, replacement and placement all
 * await these same loader instances. Placement and drag-and-drop gather previews, the revision,
 * its child links, its target folder and preloaded model files into a ServerPlacementInfo for the
 * placer. A vault session ID of "-1" marks offline mode, where placement also requires at least
 * one footprint or symbol model.
 */
using Melnotro.Common.Wpf;
using Melnotro.Dxp.Classes;
using Melnotro.Edp.Classes.Vault;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.Dto;
using Melnotro.Edp.ComponentSearch.ServerWrapper.Utils;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.Interfaces.Analytics;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component.Previews;
using Melnotro.Edp.Search.Common.Interfaces.Dto.ServerObjects;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;
using Melnotro.WhereUsed;
using Melnotro.WhereUsed.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Services
{
    // implementation of enterprise component that is searched in server
    internal class ServerComponentInfo : AbstractComponentInfo, IServerComponentInfo
    {
        /// <summary>
        /// Display key filled with the revision HRID when the displayed parameters lack one.
        /// </summary>
        private const string RevisionHridParameterName = "Revision ID";
        /// <summary>
        /// Display key filled with the vault HRID (SourceName) when the displayed parameters lack
        /// one.
        /// </summary>
        private const string ServerParameterName = "Server";

        /// <summary>
        /// Static, so every instance reports drag-drop timing through one monitor.
        /// </summary>
        private static readonly IAnalyticsMonitor analyticsMonitor = ServiceFactory.Instance.GetAnalyticsMonitor();

        private readonly ServerRelatedDetails serverRelatedDetails;
        private readonly VaultClient vaultClient;
        private readonly ProjectsClient projectsClient;

        /// <summary>
        /// Shared by GetRevisionInfoAsync, GetRevisionForReplace, GetFolderForPlacementAsync and
        /// GetPlacementInfo.
        /// </summary>
        private readonly AsyncLazy<ALU_ItemRevision> getRevisionAsync;
        private readonly AsyncLazy<_ALU_LifeCycleStateList> getLifecycleStatesAsync;
        private readonly AsyncLazy<List<(ALU_ItemRevisionLink, ALU_ItemRevision)>> getChildRevisionLinksWithRevisionsAsync;
        /// <summary>
        /// Depends on getRevisionAsync, because the folder is looked up from the revision's
        /// FolderGUID.
        /// </summary>
        private readonly AsyncLazy<ALU_Folder> getFolderForPlacementAsync;
        /// <summary>
        /// Lifecycle state from the search result; GetRevisionInfoAsync writes it onto the fetched
        /// revision.
        /// </summary>
        private readonly string lifecycleStateGuid;
        private readonly bool isHarnessFeatureAvailable;

        /// <summary>
        /// Case-insensitive, so "componenttype" and "COMPONENTTYPE" both return true.
        /// </summary>
        internal static bool IsCategoryParameter(string name)
        {
            return string.Equals("ComponentType", name, StringComparison.OrdinalIgnoreCase);
        }

        internal ServerComponentInfo(
            ServerRelatedDetails serverRelatedDetails,
            VaultClient vaultClient,
            ProjectsClient projectsClient,
            string revisionGuid,
            string revisionHrid,
            string itemGuid,
            string name,
            string category,
            string lifecycleStateGuid,
            bool isHarnessFeatureAvailable,
            IEnumerable<ComponentParameter> parameters)
            : base(revisionGuid, name, category)
        {
            this.vaultClient = vaultClient;
            this.projectsClient = projectsClient;
            this.serverRelatedDetails = serverRelatedDetails;
            this.lifecycleStateGuid = lifecycleStateGuid;
            this.isHarnessFeatureAvailable = isHarnessFeatureAvailable;

            SourceName = vaultClient.VaultInfo.HRID;
            SourceGuid = vaultClient.VaultInfo.GUID;
            ItemGuid = itemGuid;
            RevisionHrid = revisionHrid;
            // Every later lookup by raw parameter name, such as Description or LifeCycleStateGUID,
            // goes through this dictionary.
            AllParametersByName = parameters.ToDictionarySkipDuplicates(p => p.Name, p => p);
            // Keys here are display names after GetDisplayName, not raw parameter names; only
            // parameters whose raw name passes IsDisplayed are kept.
            var displayedParameters = AllParametersByName.Values
                .Where(param => param.Name.IsDisplayed())
                .Select(p => p.GetDisplayName())
                .ToDictionarySkipDuplicates(p => p.Name, p => p.Value);

            SourceType = SearchSourceType.SubServer;
            Description = AllParametersByName.TryGetValue("Description", out var desc)
                ? desc.Value
                : string.Empty;
            // A server-supplied parameter that already maps to this display name wins over the
            // constructor argument.
            if (!displayedParameters.ContainsKey(RevisionHridParameterName))
            {
                displayedParameters[RevisionHridParameterName] = revisionHrid;
            }

            if (!displayedParameters.ContainsKey(ServerParameterName))
            {
                displayedParameters[ServerParameterName] = SourceName;
            }

            // DisplayedParameters below is rebuilt from the same filter, so unlike the dictionary
            // passed here it does not contain the injected Revision ID or Server entries.
            SetDisplayedParametersValues(displayedParameters);
            DisplayedParameters = AllParametersByName
                .Values
                .Where(m => m.Name.IsDisplayed())
                .Select(p => p.GetDisplayName())
                .ToList();

            // Each loader captures the vault client and revision GUID given at construction.
            getRevisionAsync = new AsyncLazy<ALU_ItemRevision>(
                () => serverRelatedDetails.ComponentService.GetRevisionAsync(vaultClient, RevisionGuid));
            getLifecycleStatesAsync = new AsyncLazy<_ALU_LifeCycleStateList>(
                () => serverRelatedDetails.ComponentService.GetLifecycleStatesAsync(vaultClient));
            getChildRevisionLinksWithRevisionsAsync = new AsyncLazy<List<(ALU_ItemRevisionLink, ALU_ItemRevision)>>(
                () => serverRelatedDetails.ComponentService.GetChildRevisionLinksWithRevisionsAsync(vaultClient, RevisionGuid));
            getFolderForPlacementAsync = new AsyncLazy<ALU_Folder>(
                GetFolderForPlacementAsync);
        }

        /// <summary>
        /// The revision GUID is the Guid passed to the base constructor.
        /// </summary>
        private string RevisionGuid => Guid;

        private IDictionary<string, ComponentParameter> AllParametersByName { get; }

        public String VaultGuid => vaultClient.Guid;

        public override bool IsPlacementAvailable => this.CanPlace();

        public override bool IsDragDropAvailable => this.CanDragDrop();

        public override bool CanEditSymbol
        {
            get => false;
        }

        public override bool CanEditFootprint
        {
            get => false;
        }

        public override bool CanCreateOrEditPCL
        {
            get => true;
        }

        public override void EditSymbol()
        {
            throw new NotImplementedException();
        }

        public override void EditFootprint(string guid)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns 0 when the search hit has no LifeCycleStateGUID parameter. Otherwise it fetches
        /// the lifecycle states synchronously and resolves the colour from the parameter value, not
        /// from the lifecycleStateGuid field.
        /// </summary>
        public override uint GetRevisionStateColor()
        {
            if (!AllParametersByName.TryGetValue("LifeCycleStateGUID", out var ss))
            {
                return 0;
            }
            var lifecycleState = serverRelatedDetails.ComponentService.GetLifecycleStates(vaultClient);
            return serverRelatedDetails.ComponentService.GetRevisionLifecycleStateColor(lifecycleState, ss.Value);
        }

        public override async Task<RevisionInfoDto> GetRevisionInfoAsync()
        {
            var revision = await getRevisionAsync;
            // The revision's state is replaced with the search-result state before the info is
            // built, so the info reflects the state seen in search.
            revision.LifeCycleStateGUID = lifecycleStateGuid;
            var lifecycle = await getLifecycleStatesAsync;

            var result = serverRelatedDetails.ComponentService.GetRevisionInfo(vaultClient, revision, lifecycle);
            return result;
        }

        public override async Task<ComponentModels> GetModelsAsync()
        {
            var lifecycleStates = await getLifecycleStatesAsync;
            var childLinksAndRevisions = await getChildRevisionLinksWithRevisionsAsync;
            // Symbols, simulations, harness data and other previews take only the child revisions.
            var revisions = childLinksAndRevisions.Select(t => t.Item2).ToList();
            // Footprints also need each link's Data, so they receive (revision, link data) pairs.
            var dataObjects = childLinksAndRevisions.Select(t => (t.Item2, t.Item1.Data)).ToList();
            var components = new ComponentModels
            {
                Footprints = serverRelatedDetails.ComponentService.GetFootprints(vaultClient, dataObjects, lifecycleStates),
                Symbols = serverRelatedDetails.ComponentService.GetSymbols(vaultClient, revisions, lifecycleStates),
                Simulations = serverRelatedDetails.ComponentService.GetSimulations(vaultClient, revisions, lifecycleStates),
                HarnessLayouts = new List<Preview>(),
                Other = serverRelatedDetails.ComponentService.GetOtherPreviews(vaultClient, revisions, lifecycleStates)
            };

            // With the harness feature off, HarnessLayouts stays the empty list created above.
            if (isHarnessFeatureAvailable)
            {
                // Harness connectivities stand in for symbols only when no ordinary symbol was
                // found.
                if (components.Symbols.Count == 0)
                {
                    components.Symbols = serverRelatedDetails.ComponentService.GetHarnessConnectivities(vaultClient, revisions, lifecycleStates);
                }
                components.HarnessLayouts = serverRelatedDetails.ComponentService.GetHarnessLayouts(vaultClient, revisions, lifecycleStates);
            }

            return components;
        }

        public override async Task<List<ItemLinkDto>> GetItemLinks()
        {
            var itemLinks = await serverRelatedDetails.ComponentService.GetItemLinksAsync(vaultClient, ItemGuid)
                .ConfigureAwait(false);

            // LinkGuid and LinkName both take the link's HRID.
            return itemLinks.Select(c => new ItemLinkDto
            {
                LinkGuid = c.HRID,
                СhildItemGuid = c.ChildItemGUID,
                LinkName = c.HRID,
                LinkType = c.LinkTypeGUID,
                Parameters = c.LinkParameters.Select(p => new ItemLinkParameterDto { Name = p.HRID, Value = p.ParameterValue }).ToArray()
            }).ToList();
        }

        public override async Task<string> GetDataSheetPathAsync(string itemGuid, string fileName)
        {
            return await serverRelatedDetails
                .ComponentService
                .GetDataSheetPathAsync(vaultClient, itemGuid, fileName)
                .ConfigureAwait(false);
        }

        public override async Task PlaceAsync(SchPreview? schPreview, int symbolPartIndex, PcbPreview? pcbPreview, SimPreview? simPreview, DateTime startTime)
        {
            // ConfigureAwait(true) resumes on the captured context before the placer is called.
            var placementInfo = await GetPlacementInfo(schPreview, symbolPartIndex, pcbPreview, startTime).ConfigureAwait(true);
            await serverRelatedDetails
                .Placer
                .PlaceAsync(placementInfo)
                .ConfigureAwait(false);
        }

        public override async Task DragAndDropAsync(DragAndDropDetails dragAndDropDetails, DateTime startTime)
        {
            // The task is passed to the placer without being awaited here, so the drag can start
            // while placement data is still loading.
            var serverPlacementInfoTask = GetPlacementInfo(dragAndDropDetails.SchPreview, dragAndDropDetails.SymbolPartIndex, dragAndDropDetails.PcbPreview, startTime);
            await serverRelatedDetails
                .Placer
                .StartDragAndDropAsync(serverPlacementInfoTask, dragAndDropDetails)
                .ConfigureAwait(false);
        }

        public override async Task<IEnumerable<Edp.SupplyChain.Contracts.Dto.ManufacturerPart>> GetSupplyChainAsync()
        {
            // Supply chain lookup cannot proceed without this manager, so its absence is an
            // exception rather than an empty result.
            var supplyChainManager = SupplyChainEntry.Instance.ComponentSupplyChainManager 
                ?? throw new Exception("Can't obtain Component SupplyChain Manager");
            var options = new SupplyChainRequestOptions
            {
                IncludeParameters = true,
            };

            var partExtraDataManager = SupplyChainEntry.Instance.PartExtraDataManager;
            if (partExtraDataManager is not null)
            {
                await partExtraDataManager.InitializeAsync(false).ConfigureAwait(false);
                var supportedExtraDataItemTypes = partExtraDataManager.GetSupportedExtraDataItemTypes();
                // Feature-type extra data is excluded from the requested IDs.
                var extraDataIds = partExtraDataManager.GetExtraDataIds(supportedExtraDataItemTypes?.Where(type => type != Edp.SupplyChain.Contracts.Dto.ExtraData.PartExtraDataItemType.Features), false, null);

                // If extraDataIds is null or empty the comparison is false, so extra parameters
                // are requested only with the capability and at least one ID.
                options.IncludeExtraParameters = partExtraDataManager.HasPartExtraParametersCapability
                    && extraDataIds?.Any() == true;
                options.SelectedPartExtraParameters = extraDataIds;
            }

            // This GUID comes from the enterprise vault of the server manager, not from this
            // component's vaultClient.
            var vaultGuid = EDP.Utils.GetDXPServerManager()?.GetEnterpriseVault()?.GetVaultGUID();
            // Custom suppliers are included only when that vault supports the merge feature and
            // the part manager has merging enabled.
            if (IsMergeCustomOffersFeatureSupported(vaultGuid) && SupplyChainEntry.Instance.PartManager?.IsCustomOffersMergeEnabled == true)
            {
                options.IncludeCustomSuppliers = true;
            }

            var id = new Edp.SupplyChain.Contracts.AfsInteraction.Dto.ComponentIdRequest(vaultClient.Guid, ItemGuid, RevisionGuid)
            {
                Options = options
            };

            var result = await supplyChainManager.GetSupplyChainAsync(id).ConfigureAwait(false);
            return result.ManufacturerPartsPartChoiceInfo.ToList();
        }

        /// <summary>
        /// Returns false for a null or empty GUID, a failed lookup, or a vault that does not report
        /// the feature.
        /// </summary>
        private bool IsMergeCustomOffersFeatureSupported(string vaultGuid)
        {
            if (string.IsNullOrEmpty(vaultGuid))
            {
                return false;
            }

            return VaultUtils.TryGetVaultByGuid(vaultGuid, out var vault, out _) && vault?.IsFeatureSupported("MergeCustomOffersSupport") == true;
        }

        public override async Task<IWhereUsedEntity> GetWhereUsedAsync()
        {
            var whereUsedManager = new WhereUsedManager();
            whereUsedManager.SetVaultClient(vaultClient);
            whereUsedManager.SetProjectsClient(projectsClient);
            return await whereUsedManager.GetWhereUsedAsync(ItemGuid, "-1").ConfigureAwait(false);
        }

        public override async Task<Revision> GetRevisionForReplace()
        {
            // Converts the shared loaded revision into the Revision DTO used for replacement.
            return (await getRevisionAsync).ToDto();
        }

        /// <summary>
        /// Only footprint and symbol file paths are awaited; simulations, harness layouts and other
        /// previews are not preloaded.
        /// </summary>
        public override async Task PreLoadModelsForPlacement()
        {
            var components = await GetModelsAsync().ConfigureAwait(false);
            var models = components.Footprints.Select(m => m.FilePath.Value)
                .Concat(components.Symbols.Select(m => m.FilePath.Value));

            await Task.WhenAll(models).ConfigureAwait(false);
        }

        /// <summary>
        /// Waits for the three preview tasks, builds the info from their results, then records the
        /// elapsed time under the drag-drop metric.
        /// </summary>
        private async Task<ServerPlacementInfo> GetPlacementInfo(Task<SchPreview?> schPreview, Task<int> symbolPartIndex, Task<PcbPreview?> pcbPreview, DateTime startTime)
        {
            // If any of the three tasks fails, Task.WhenAll rethrows and no placement info or
            // timing is produced.
            await Task.WhenAll(schPreview, symbolPartIndex, pcbPreview).ConfigureAwait(true);

            var serverPlacementInfo = await GetPlacementInfo(schPreview.Result, symbolPartIndex.Result, pcbPreview.Result, startTime).ConfigureAwait(true);

            CalcAnalyticDragDropTime(startTime);

            return serverPlacementInfo;
        }

        private async Task<ServerPlacementInfo> GetPlacementInfo(SchPreview? schPreview, int symbolPartIndex, PcbPreview? pcbPreview, DateTime startTime)
        {
            // The revision, child links, folder and model preloading run together, then all are
            // awaited at once.
            var revision = getRevisionAsync.Value;
            var childLinksAndRevisions = getChildRevisionLinksWithRevisionsAsync.Value;
            var folder = getFolderForPlacementAsync.Value;
            var preloadedModels = PreLoadModelsForPlacement();

            await Task.WhenAll(revision, childLinksAndRevisions, folder, preloadedModels).ConfigureAwait(false);

            return new ServerPlacementInfo
                ( 
                    vaultClient.Guid, 
                    vaultClient.VaultInfo.HRID, 
                    Name, 
                    ItemGuid, 
                    RevisionGuid, 
                    schPreview,
                    symbolPartIndex,
                    pcbPreview,
                    revision.Result, 
                    childLinksAndRevisions.Result?.Select(t => t.Item1), 
                    childLinksAndRevisions.Result?.Select(t => t.Item2),
                    folder.Result, 
                    IsOfflineMode(),
                    startTime
                );
        }
            
        private void CalcAnalyticDragDropTime(DateTime startTime)
        {
            // Uses local time, so startTime is expected in local time too; for example, a start of
            // 10:00:00.000 and a now of 10:00:01.250 track 1250.
            var elapsedMs = DateTime.Now.Subtract(startTime);

            analyticsMonitor.TrackValue("Placement.ComponentsPanel.SCH.DragDrop", (int)elapsedMs.TotalMilliseconds, "A365.Performance");
        }

        private async Task<ALU_Folder> GetFolderForPlacementAsync()
        {
            var revision = await getRevisionAsync;
            return await serverRelatedDetails.ComponentService
                .GetFolderForPlacementAsync(vaultClient, revision.FolderGUID)
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Session ID "-1" is the offline marker; IsOnline is its inverse.
        /// </summary>
        private bool IsOfflineMode()
        {
            return vaultClient.SessionID == "-1";
        }

        private bool CanPlace()
        {
            return serverRelatedDetails.Placer.IsPlacementPosible() && IsComponentDataCompleteForPlacement();
        }

        private bool CanDragDrop()
        {
            return this.CanPlace();
        }

        /// <summary>
        /// Online components always pass. Offline ones block on GetModelsAsync and pass only if at
        /// least one footprint or symbol exists; for example, 0 footprints and 0 symbols returns
        /// false. With the harness feature on, connectivities count as symbols.
        /// </summary>
        private bool IsComponentDataCompleteForPlacement()
        {
            if (!IsOfflineMode())
            {
                return true;
            }

            // On offline vault we cant drag and drop component that is not synced
            // UI will not enable to drag and drop on such component, but here we want more correct check
            var components = AsyncHelper.RunSync(GetModelsAsync);
            return (components.Footprints.Count + components.Symbols.Count) > 0;
        }

        public bool IsOnline => !IsOfflineMode();
    }
}
