/*
 * Wraps one model revision held on a server vault as a search result: its parameters, lifecycle
 * colour, model previews, where-used data and placement. The constructor builds the displayed
 * parameter table from the supplied parameters and adds the revision ID and server name when they
 * are missing. Revision and lifecycle-state lookups are stored as lazy tasks that start only when
 * first awaited, and revision info, model listing and placement all share them. For simulation
 * models, resolving the symbol file path also sets simulationHasSymbol, which IsPlacementAvailable
 * reads. Placement and drag-and-drop gather the chosen preview, the revision and the preloaded
 * model files into a ServerModelPlacementInfo and hand it to ModelPlacer.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Common.Wpf;
using Melnotro.Dxp.Classes;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.Dto;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;
using Melnotro.Edp.ComponentSearch.ServerWrapper.Utils;
using Melnotro.Edp.Search.Common.AFS;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component.Previews;
using Melnotro.Edp.Search.Common.Interfaces.Dto.ServerObjects;
using Melnotro.Edp.Search.Common.Interfaces.Gui;
using Melnotro.Edp.Search.Common.X2;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;
using Melnotro.WhereUsed;
using Melnotro.WhereUsed.Interfaces;
using RT_LibraryInterface;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Services
{
    internal class ServerModelItemInfo : AbstractComponentInfo, IServerModelItem
    {
        /// <summary>
        /// Keys added to the displayed parameters by the constructor when the supplied parameters
        /// lack them.
        /// </summary>
        private const string RevisionHridParameterName = "Revision ID";
        private const string ServerParameterName = "Server";

        private readonly ServerRelatedDetails serverRelatedDetails;
        private readonly VaultClient vaultClient;
        /// <summary>
        /// Cast back to Lazy&lt;Task&lt;ALU_ItemRevision&gt;&gt; in GetPlacementInfo so the fetch
        /// can be started without awaiting it.
        /// </summary>
        private readonly AsyncLazy<ALU_ItemRevision> getRevisionAsync;
        private readonly AsyncLazy<_ALU_LifeCycleStateList> getLifecycleStatesAsync;
        /// <summary>
        /// Replaces the revision's own lifecycle state in GetRevisionInfoAsync.
        /// </summary>
        private readonly string lifecycleStateGuid;
        private readonly bool isHarnessFeatureAvailable;
        private readonly ModelKind kind;
        private readonly ProjectsClient projectsClient;
        private readonly IUiDispatcher dispatcher;

        /// <summary>
        /// This is the revisionGuid passed to the base constructor, so the component's identity is
        /// the revision, not the item.
        /// </summary>
        private string RevisionGuid => Guid;
        private IDictionary<string, ComponentParameter> AllParametersByName { get; }
        /// <summary>
        /// Holds "CmpLib" for every kind, plus "SCH" only for simulation models.
        /// </summary>
        private List<string> allowedDragDropDocumentTypes = new();
        /// <summary>
        /// Starts true, so placement is offered before the symbol path has been checked.
        /// GetSimModelFilePath updates it after a lookup.
        /// </summary>
        private bool simulationHasSymbol = true;

        internal ServerModelItemInfo(ServerRelatedDetails serverRelatedDetails, VaultClient vaultClient, ProjectsClient projectsClient, string revisionGuid, string revisionHrid,
            string itemGuid, string name, string category, string lifecycleStateGuid, bool isHarnessFeatureAvailable, IEnumerable<ComponentParameter> parameters, ModelKind kind, IUiDispatcher dispatcher)
            : base(revisionGuid, name, category)
        {
            this.vaultClient = vaultClient;
            this.projectsClient = projectsClient;
            this.serverRelatedDetails = serverRelatedDetails;
            this.lifecycleStateGuid = lifecycleStateGuid;
            this.isHarnessFeatureAvailable = isHarnessFeatureAvailable;
            this.kind = kind;
            this.dispatcher = dispatcher;

            SourceName = vaultClient.VaultInfo.HRID;
            SourceGuid = vaultClient.VaultInfo.GUID;
            ItemGuid = itemGuid;
            RevisionHrid = revisionHrid;
            
            allowedDragDropDocumentTypes.Add("CmpLib");
            if (kind == ModelKind.Simulations)
            {
                allowedDragDropDocumentTypes.Add("SCH");
            }

            // Keyed by parameter name. The "Description" and "LifeCycleStateGUID" lookups below
            // read from it.
            AllParametersByName = parameters.ToDictionarySkipDuplicates(p => p.Name, p => p);

            // This is a deferred LINQ query. It is run twice, once for the value table and once
            // for DisplayedParameters.
            var displayedParameters = AllParametersByName.Values
                .Where(param => ParameterUtils.IsDisplayed(param.Name))
                .Select(ParameterUtils.GetDisplayName);
            var displayedParametersValuesByName = displayedParameters.ToDictionarySkipDuplicates(p => p.Name, p => p.Value);

            SourceType = SearchSourceType.Server;
            Description = AllParametersByName.TryGetValue("Description", out var descriptionParameter) ? descriptionParameter.Value : string.Empty;

            // If no displayed parameter maps to "Revision ID", the revisionHrid argument fills it.
            // The server entry below falls back to the vault HRID in the same way.
            if (!displayedParametersValuesByName.ContainsKey(RevisionHridParameterName))
            {
                displayedParametersValuesByName[RevisionHridParameterName] = revisionHrid;
            }

            if (!displayedParametersValuesByName.ContainsKey(ServerParameterName))
            {
                displayedParametersValuesByName[ServerParameterName] = SourceName;
            }

            SetDisplayedParametersValues(displayedParametersValuesByName);
            DisplayedParameters = displayedParameters.ToList();

            // The lambdas only run when the lazy values are first awaited, so building many
            // results makes no server calls.
            getRevisionAsync = new AsyncLazy<ALU_ItemRevision>(() => serverRelatedDetails.ComponentService.GetRevisionAsync(vaultClient, RevisionGuid));
            getLifecycleStatesAsync = new AsyncLazy<_ALU_LifeCycleStateList>(() => serverRelatedDetails.ComponentService.GetLifecycleStatesAsync(vaultClient));
        }

        /// <summary>
        /// If there is no client, view or owner document, the kind comparison gets null and fails.
        /// Placement therefore needs an open schematic, a simulation model and a symbol file that
        /// has not been found missing.
        /// </summary>
        public override bool IsPlacementAvailable =>
            string.Equals(DXP.GlobalVars.Client?.GetCurrentView()?.GetOwnerDocument()?.GetKind(), "SCH", StringComparison.OrdinalIgnoreCase)
            && kind == ModelKind.Simulations
            && simulationHasSymbol;

        /// <summary>
        /// A footprint result lists only "CmpLib", so it can be dragged only while a CmpLib
        /// document is active. A simulation result can also be dragged into "SCH".
        /// </summary>
        public override bool IsDragDropAvailable => allowedDragDropDocumentTypes.Any(doc => string.Equals(DXP.GlobalVars.Client?.GetCurrentView()?.GetOwnerDocument()?.GetKind(), 
            doc, StringComparison.OrdinalIgnoreCase));
        
        public override bool CanEditSymbol => false;
        public override bool CanEditFootprint => false;
        public override bool CanCreateOrEditPCL => false;
        public override void EditSymbol() => throw new NotImplementedException();
        public override void EditFootprint(string guid) => throw new NotImplementedException();

        public override uint GetRevisionStateColor()
        {
            // Without a lifecycle parameter the colour is 0.
            if (!AllParametersByName.TryGetValue("LifeCycleStateGUID", out var lifecycleParam))
            {
                return 0;
            }

            // This uses the synchronous lifecycle lookup, not the cached getLifecycleStatesAsync.
            var lifecycleStates = serverRelatedDetails.ComponentService.GetLifecycleStates(vaultClient);
            return serverRelatedDetails.ComponentService.GetRevisionLifecycleStateColor(lifecycleStates, lifecycleParam.Value);
        }

        public override async Task<RevisionInfoDto> GetRevisionInfoAsync()
        {
            var revision = await getRevisionAsync;
            // The lifecycle state given at construction replaces the fetched revision's value
            // before the info is built.
            revision.LifeCycleStateGUID = lifecycleStateGuid;
            var lifecycleStates = await getLifecycleStatesAsync;
            return serverRelatedDetails.ComponentService.GetRevisionInfo(vaultClient, revision, lifecycleStates);
        }

        public override async Task<ComponentModels> GetModelsAsync()
        {
            // Every list starts empty, so kinds with nothing to show return non-null empty
            // collections.
            var result = new ComponentModels
            {
                Footprints = new List<PcbPreview>(0),
                Symbols = new List<SchPreview>(0),
                Simulations = new List<SimPreview>(0),
                HarnessLayouts = new List<Preview>(0),
                Other = new List<OtherModel>(0)
            };

            // Continues only for footprints, symbols and simulations, or for the two harness kinds
            // when the harness feature is on. For example, HarnessLayouts with the feature off
            // returns the empty result.
            if (kind != ModelKind.Footprints && kind != ModelKind.Symbols && kind != ModelKind.Simulations && (kind != ModelKind.HarnessConnectivity && kind != ModelKind.HarnessLayouts || !isHarnessFeatureAvailable))
            {
                return result;
            }

            // These awaits come after the kind filter, so unsupported kinds never contact the
            // server.
            var revision = await getRevisionAsync;
            var lifecycleStates = await getLifecycleStatesAsync;

            if (kind == ModelKind.Footprints)
            {
                // The footprint call takes pairs. Here the revision is paired with an empty
                // string.
                List<(ALU_ItemRevision, string)> footprintPlacementInfo = new()
                {
                    (revision, string.Empty)
                };
                result.Footprints = serverRelatedDetails.ComponentService.GetFootprints(vaultClient, footprintPlacementInfo, lifecycleStates);
            }
            else if (kind == ModelKind.Symbols)
            {
                List<ALU_ItemRevision> symbolRevision = new()
                {
                    revision
                };
                result.Symbols = serverRelatedDetails.ComponentService.GetSymbols(vaultClient, symbolRevision, lifecycleStates);
            }
            else if (kind == ModelKind.Simulations)
            {
                List<ALU_ItemRevision> simulationRevision = new()
                {
                    revision
                };
                result.Simulations = serverRelatedDetails.ComponentService.GetSimulations(vaultClient, simulationRevision, lifecycleStates);
                // The simulation's schematic symbol goes into the Symbols list that was created
                // empty above.
                var simModelSymbol = GetSimModelSymbolInfo(revision);
                if (simModelSymbol != null)
                {
                    result.Symbols.Add(simModelSymbol);
                }
            }
            else if (kind == ModelKind.HarnessConnectivity)
            {
                List<ALU_ItemRevision> symbolRevision = new()
                {
                    revision
                };
                // Harness connectivity previews are returned in the Symbols slot.
                result.Symbols = serverRelatedDetails.ComponentService.GetHarnessConnectivities(vaultClient, symbolRevision, lifecycleStates);
            }
            else if (kind == ModelKind.HarnessLayouts)
            {
                List<ALU_ItemRevision> layoutRevision = new()
                {
                    revision
                };
                result.HarnessLayouts = serverRelatedDetails.ComponentService.GetHarnessLayouts(vaultClient, layoutRevision, lifecycleStates);
            }

            return result;
        }

        private SchPreview GetSimModelSymbolInfo(ALU_ItemRevision simModelRevision)
        {
            // The path lookup is wrapped so it runs on the UI dispatcher. The lazy uses
            // PublicationOnly mode, so concurrent first reads may each start it, but only one
            // result is kept.
            var getSimModelFilePathTask = new SingleTaskMultipleAwaiters<string>(() => Task.FromResult(GetSimModelFilePath(simModelRevision)), false);
            var filePathLazy = new Lazy<Task<string>>(async () => await getSimModelFilePathTask.RunOnDispatcher(dispatcher), LazyThreadSafetyMode.PublicationOnly);
            // The pattern is the component's own Name, not the revision's HRID.
            var patternLazy = new Lazy<Task<string>>(() => Task.FromResult(Name));

            var simModelSchPreview = new SchPreview
            {
                Description = simModelRevision.Description,
                DisplayName = simModelRevision.HRID,
                FilePath = filePathLazy,
                Guid = simModelRevision.GUID,
                Name = simModelRevision.HRID,
                Pattern = patternLazy,
                RevisionInfo = new RevisionInfoDto
                {
                    RevisionGuid = simModelRevision.GUID,
                    RevisionId = simModelRevision.RevisionId,
                    FolderId = simModelRevision.FolderGUID
                }
            };

            return simModelSchPreview;
        }

        private string GetSimModelFilePath(ALU_ItemRevision simModelRevision)
        {
            // When no library interface is available the path is null and simulationHasSymbol is
            // left as it was.
            var libraryInterface = EDP.Utils.GetLibraryInterface();
            if (libraryInterface == null)
            {
                return null;
            }

            // This passes the vault GUID and HRID, the revision converted by ToUlb, the offline
            // flag and an empty trailing argument.
            var revisionState = libraryInterface.GetParametersForPlaceSimModelIntoSchematic(vaultClient.Guid, vaultClient.VaultInfo.HRID, simModelRevision.ToUlb(), IsOfflineMode(), string.Empty);
            // Only the "Library" entry of the returned state string is used. The key match ignores
            // case.
            ParseParametersStateString(revisionState).TryGetValue("Library", out var symbolPath);
            // A missing or nonexistent file sets the flag false, which turns IsPlacementAvailable
            // off.
            if (string.IsNullOrEmpty(symbolPath) || !File.Exists(symbolPath))
            {
                simulationHasSymbol = false;
                return null;
            }

            simulationHasSymbol = true;
            return symbolPath;
        }

        /// <summary>
        /// Splits on '|' and cuts each piece at its first '='. Keys are kept as written and values
        /// are trimmed. For example, "Library=a.SchLib|Mode= 1" gives Library → "a.SchLib" and Mode
        /// → "1". Pieces without '=' are skipped, and a key that repeats ignoring case makes Add
        /// throw.
        /// </summary>
        private static Dictionary<string, string> ParseParametersStateString(string parameters)
        {
            var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (string.IsNullOrEmpty(parameters))
            {
                return result;
            }
            var pairs = parameters.Split('|');
            
            foreach (var pair in pairs)
            {
                var index = pair.IndexOf('=');
                if (index != -1)
                {
                    var key = pair.Substring(0, index);
                    var value = pair.Substring(index + 1).Trim();
                    result.Add(key, value);
                }
            }
            return result;
        }

        public override async Task PlaceAsync(SchPreview schPreview, int symbolPartIndex, PcbPreview pcbPreview, SimPreview simPreview, DateTime startTime)
        {
            // The first non-null preview is chosen, in the order schematic, PCB, simulation.
            var modelPreview = schPreview ?? (Preview) pcbPreview ?? (Preview) simPreview;
            // ConfigureAwait(true) brings execution back to the calling context before the placer
            // runs.
            var placementInfo = await GetPlacementInfo(modelPreview, startTime).ConfigureAwait(true);
            await serverRelatedDetails.ModelPlacer.PlaceAsync(placementInfo).ConfigureAwait(false);
        }

        public override async Task DragAndDropAsync(DragAndDropDetails dragAndDropDetails, DateTime startTime)
        {
            // The placement info task is not awaited here. ModelPlacer receives it while it is
            // still running, so drag-and-drop can start at once.
            var placementInfoTask = GetPlacementInfo(dragAndDropDetails.SchPreview, dragAndDropDetails.SymbolPartIndex, dragAndDropDetails.PcbPreview,
                dragAndDropDetails.SimPreview, startTime);

            await serverRelatedDetails.ModelPlacer.StartDragAndDropAsync(placementInfoTask, dragAndDropDetails).ConfigureAwait(false);
        }

        public override Task<List<ItemLinkDto>> GetItemLinks() => Task.FromResult(new List<ItemLinkDto>(0));

        public override Task<string> GetDataSheetPathAsync(string itemGuid, string fileName) => throw new NotImplementedException();

        public override Task<IEnumerable<ManufacturerPart>> GetSupplyChainAsync() => Task.FromResult(Enumerable.Empty<ManufacturerPart>());

        public override async Task<IWhereUsedEntity> GetWhereUsedAsync()
        {
            // A new manager is built on each call and given this result's vault and projects
            // clients.
            var whereUsedManager = new WhereUsedManager();
            whereUsedManager.SetVaultClient(vaultClient);
            whereUsedManager.SetProjectsClient(projectsClient);

            // The lookup uses the item GUID, not the revision GUID.
            return await whereUsedManager.GetWhereUsedAsync(ItemGuid).ConfigureAwait(false);
        }

        /// <summary>
        /// This reuses the cached revision fetch.
        /// </summary>
        public override async Task<Revision> GetRevisionForReplace() => (await getRevisionAsync).ToDto();

        public override async Task PreLoadModelsForPlacement()
        {
            // Reading each FilePath.Value starts that preview's lazy path lookup. For simulations
            // this includes the symbol path resolved on the dispatcher.
            var models = await GetModelsAsync().ConfigureAwait(false);

            await Task.WhenAll(models.Footprints
                .Select(m => m.FilePath.Value)
                .Concat(models.Symbols.Select(m => m.FilePath.Value))
                .Concat(models.Simulations.Select(m => m.FilePath.Value))
                .Concat(models.HarnessLayouts.Select(m => m.FilePath.Value))).ConfigureAwait(false);
        }

        /// <summary>
        /// Waits for all four preview tasks, then applies the same schematic, PCB, simulation order
        /// as PlaceAsync.
        /// </summary>
        private async Task<ServerModelPlacementInfo> GetPlacementInfo(Task<SchPreview> schPreview, Task<int> symbolPartIndex, Task<PcbPreview> pcbPreview,
            Task<SimPreview> simPreview, DateTime startTime)
        {
            await Task.WhenAll(schPreview, symbolPartIndex, pcbPreview, simPreview).ConfigureAwait(true);
            var modelPreview = (Preview)schPreview.Result ?? (Preview)pcbPreview.Result ?? (Preview)simPreview.Result;
            return await GetPlacementInfo(modelPreview, startTime).ConfigureAwait(true);
        }

        private async Task<ServerModelPlacementInfo> GetPlacementInfo(Preview modelPreview, DateTime startTime)
        {
            // Takes the lazy's task without awaiting it, so the revision fetch and the model
            // preload run together.
            var revision = ((Lazy<Task<ALU_ItemRevision>>) getRevisionAsync).Value;
            // GetModelsAsync inside the preload awaits the same lazy revision task.
            var preloadModels = PreLoadModelsForPlacement();

            await Task.WhenAll(revision, preloadModels).ConfigureAwait(false);

            return new ServerModelPlacementInfo(vaultClient.Guid, vaultClient.VaultInfo.HRID, RevisionGuid, revision.Result, modelPreview, IsOfflineMode(),
                kind.ToString(), startTime);
        }

        private bool IsOfflineMode()
        {
            // A session ID of "-1" counts as offline. That flag is passed to the library interface
            // and to the placement info.
            return vaultClient.SessionID == "-1";
        }
    }
}
