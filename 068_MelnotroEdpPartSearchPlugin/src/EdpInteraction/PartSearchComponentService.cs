/*
 * Resolves Parts Search component descriptors to vault revisions, then fetches their details,
 * models and placement data through one shared static AFS component service; a helper class
 * batches supply-chain lookups for schematic components. GetDetailsAsync, GetModelsAsync and
 * GetPlacementInfoAsync each first turn the descriptor into a vault GUID and a revision GUID
 * (directly for revisions, through the vault helper for items), then look up the vault client in
 * Config.Vaults. GetPlacementInfoAsync starts the revision, child-link, folder and model-preload
 * fetches together and awaits them as one group. The helper groups schematic components by vault
 * GUID, so each vault gets a single batch supply-chain request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Edp.Classes.ComponentService;
using Melnotro.Edp.Interfaces.ComponentService;
using Melnotro.Edp.Interfaces.ComponentService.Data;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction.ComponentPlacement;
using Melnotro.Edp.PartSearch.Engine.Interfaces.Exceptions;
using Melnotro.Edp.PartSearch.Engine.Interfaces;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction;
using Melnotro.Edp.Search.Common.AFS;
using Melnotro.Edp.Search.Common.Extensions;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component.Previews;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Units;
using static Melnotro.Edp.Search.Common.X2.Extensions;
using Melnotro.Edp.SupplyChain.Afs;
using Melnotro.Edp.SupplyChain.Afs.Wrappers;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;
using Melnotro.Edp.Search.Common.X2.SimModelSupport;
using DevExpress.Data.Extensions;
using static Melnotro.Edp.Search.Common.X2.SimModelSupport.SimCompGenerator;
using ComponentDetails = Melnotro.Edp.Search.Common.Interfaces.Dto.Component.ComponentDetails;

#region class Area Melnotro.Edp.PartSearch.Plugin.EdpInteraction

namespace Melnotro.Edp.PartSearch.Plugin.EdpInteraction
{
    public class PartSearchComponentService : IPartSearchComponentService
    {
        /// <summary>
        /// Static readonly, so one instance is created for the type and shared by every call on
        /// every PartSearchComponentService.
        /// </summary>
        private static readonly IAfsComponentService AfsComponentService = new AfsComponentService(new Melnotro.Edp.Search.Common.X2.SpecialFolderProvider());
        /// <summary>
        /// Captured once when the type initializes; if SupplyChainEntry.Instance.VaultHelper
        /// changes later, this field still holds the earlier value.
        /// </summary>
        private static readonly IVaultHelper VaultHelper = SupplyChainEntry.Instance.VaultHelper;

        /// <summary>
        /// Unlike GetModelsAsync, this throws PartSearchComponentDetailsException rather than
        /// returning null when the revision or the vault client cannot be resolved.
        /// </summary>
        public async Task<ComponentDetails?> GetDetailsAsync(ComponentDescriptor component)
        {
            var (vaultGuid, revisionGuid) = await GetVaultAndRevisionGuidsAsync(component).ConfigureAwait(false);

            if (string.IsNullOrEmpty(vaultGuid) || string.IsNullOrEmpty(revisionGuid))
            {
                throw new PartSearchComponentDetailsException("Cannot get component revision.");
            }

            // An unknown vault gives null here, and the ?. then makes vaultClient null, which the
            // check below turns into an exception.
            var vault = Config.Vaults.GetVault(VaultId.FromGuid(vaultGuid));
            var vaultClient = vault?.VaultClient.WrappedClient;

            if (vaultClient == null)
            {
                throw new PartSearchComponentDetailsException("Cannot get Vault client.");
            }

            var details = await AfsComponentService.GetRevisionDetailsAsync(vaultClient, revisionGuid);

            // In case symbol is not present we may want to generate it on the fly from simulation model
            if (SimCompGenerator.MakeAlways || details.Symbols.Count == 0)
            {
                if (details.Simulations.Count != 0)
                {
                    // After this Clear, a failed generation leaves Symbols empty, even if symbols
                    // were present before.
                    details.Symbols.Clear();
                    // We can generate symbol from first sim model only. This assumption is made to return from method as early as possible
                    var filePath = details.Simulations.First().FilePath.Value.Result;
                    bool bOk = SimCompGenerator.MakeComponentPreview(filePath, out var schlibFileName, out var modelName);
                    if (bOk)
                    {
                        // The known file name and model name are wrapped in already-completed lazy
                        // tasks, so callers read this preview the same way as previews whose paths
                        // load on demand.
                        details.Symbols.Add(new SchPreview
                        {
                            FilePath = new Lazy<Task<string>>(() => Task.FromResult(schlibFileName)),
                            Pattern = new Lazy<Task<string>>(() => Task.FromResult(modelName))
                        });
                    }
                }
            }

            return details;
        }

        /// <summary>
        /// Returns null when the vault GUID maps to no vault or the revision is not found.
        /// Otherwise it combines the raw revision with details fetched by a separate
        /// ComponentService.
        /// </summary>
        public async Task<IRevisionInfo?> GetItemRevisionInfo(string componentGuid, string vaultGuid)
        {
            var vaultClient = Config.Vaults.GetVault(VaultId.FromGuid(vaultGuid))?.VaultClient;
            if (vaultClient == null)
            {
                return null;
            }

            // Task.Run moves the synchronous vault call off the calling thread. The NoCaching
            // option is passed with the request.
            var revision = await Task.Run(() => vaultClient.GetItemRevisionByGuid(componentGuid, new VaultRequestOptions(new[] { VaultRequestOption.NoCaching })));
            if (revision == null)
            {
                return null;
            }

            var componentService = new ComponentService();
            // The revision's own GUID is used for the detail lookup, not the componentGuid
            // argument.
            var component = new SpecificationVaultComponent(vaultGuid, revision.GUID);

            var componentDetails = await componentService.GetComponentDetailAsync(component);

            return new RevisionInfo(revision, componentDetails);
        }

        /// <summary>
        /// Returns null instead of throwing when the revision or vault client cannot be resolved.
        /// Callers such as GetPlacementInfoAsync rely on that null.
        /// </summary>
        public async Task<ComponentModels?> GetModelsAsync(ComponentDescriptor component)
        {
            var (vaultGuid, revisionGuid) = await GetVaultAndRevisionGuidsAsync(component).ConfigureAwait(false);

            if (string.IsNullOrEmpty(vaultGuid) || string.IsNullOrEmpty(revisionGuid))
            {
                return null;
            }

            var vaultClient = Config.Vaults.GetVault(VaultId.FromGuid(vaultGuid))?.VaultClient.WrappedClient;
            if (vaultClient == null)
            {
                return null;
            }

            // Lifecycle states are fetched once and passed to all four model getters.
            var lifecycleStates = await AfsComponentService.GetLifecycleStatesAsync(vaultClient).ConfigureAwait(false);

            // Each tuple pairs a child link (Item1) with its child revision (Item2).
            var linksToRevisions = await AfsComponentService.GetChildRevisionLinksWithRevisionsAsync(vaultClient, revisionGuid).ConfigureAwait(false);
            var childRevisions = linksToRevisions.Select(t => t.Item2).ToList();
            // Only the footprint getter receives the link Data paired with each child revision;
            // the other getters receive the revisions alone.
            var partGuidAssociatedRefDes = linksToRevisions.Select(t => (t.Item2, t.Item1.Data)).ToList();

            return new ComponentModels
            {
                Footprints = AfsComponentService.GetFootprints(vaultClient, partGuidAssociatedRefDes, lifecycleStates),
                Symbols = AfsComponentService.GetSymbols(vaultClient, childRevisions, lifecycleStates),
                Simulations = AfsComponentService.GetSimulations(vaultClient, childRevisions, lifecycleStates),
                Other = AfsComponentService.GetOtherPreviews(vaultClient, childRevisions, lifecycleStates)
            };
        }

        /// <summary>
        /// Returns null if the models or the vault client cannot be resolved. The symbol is always
        /// the first one, and the footprint is the one whose Guid matches SelectedFootprintGuid.
        /// </summary>
        public async Task<ServerPlacementInfo?> GetPlacementInfoAsync(PlacementDescriptor component)
        {
            var models = await GetModelsAsync(component).ConfigureAwait(false);
            if (models == null)
            {
                return null;
            }

            var symbolToPlace = models!.Symbols.FirstOrDefault();
            var footprintGuid = component.SelectedFootprintGuid;
            // The symbol part index is passed through unchanged, beside the chosen symbol, rather
            // than being used to pick a symbol.
            int symbolPartIndex = component.SelectedSymbolIndex;

            // Null when no footprint matches, for example when nothing was selected.
            var footprint = models.Footprints.FirstOrDefault(fp => fp.Guid == footprintGuid);

            // The vault comes from the descriptor's own VaultGuid, not from the GUIDs resolved
            // inside GetModelsAsync.
            var vaultClient = Config.Vaults.GetVault(VaultId.FromGuid(component.VaultGuid))?.VaultClient.WrappedClient;
            if (vaultClient == null)
            {
                return null;
            }

            // Revision descriptors fetch that exact revision. Item descriptors treat
            // component.Guid as an item GUID and fetch its effective revision.
            var revision = component.Type == ComponentDescriptor.ComponentType.Revision
                ? AfsComponentService.GetRevisionAsync(vaultClient, component.Guid)
                : AfsComponentService.GetItemEffectiveRevisionAsync(vaultClient, component.Guid);

            // OnlyOnRanToCompletion means a faulted or canceled revision fetch cancels this
            // continuation, so Unwrap yields a canceled task. The awaited WhenAll then throws
            // before any .Result below is read.
            var childLinksAndRevisions = revision.ContinueWith(
                    getRevisionAsync => AfsComponentService.GetChildRevisionLinksWithRevisionsAsync(vaultClient, revision.Result!.GUID),
                    TaskContinuationOptions.OnlyOnRanToCompletion)
                .Unwrap();

            var folder = revision.ContinueWith(
                    getRevisionAsync => AfsComponentService.GetFolderForPlacementAsync(vaultClient, revision.Result!.FolderGUID),
                    TaskContinuationOptions.OnlyOnRanToCompletion)
                .Unwrap();

            // The preload starts alongside the other fetches. Its result is unused, but it is
            // awaited so placement data is returned only after model files are loaded.
            var preloadComponents = PreLoadModelsForPlacement(component);

            // Every task has finished once this await returns, so the .Result reads below do not
            // block.
            await Task.WhenAll(revision, childLinksAndRevisions, folder, preloadComponents).ConfigureAwait(false);

            // Child links and child revisions are projected from the same list, so the two
            // sequences stay aligned by position.
            return new ServerPlacementInfo(
                vaultClient.Guid!,
                vaultClient.VaultInfo!.HRID!,
                component.Hrid,
                revision.Result!.ItemGUID,
                revision.Result.GUID,
                symbolToPlace,
                symbolPartIndex,
                footprint,
                revision.Result,
                childLinksAndRevisions.Result?.Select(t => t.Item1),
                childLinksAndRevisions.Result?.Select(t => t.Item2),
                folder.Result,
                false,
                component.PlaceStartTime);
        }

        /// <summary>
        /// Revision descriptors are returned as-is. For item descriptors, both values stay null
        /// when the vault helper finds no revision. Any other type throws
        /// ArgumentOutOfRangeException with the parameter name "Type".
        /// </summary>
        private async Task<(string? VaultGuid, string? RevisionGuid)> GetVaultAndRevisionGuidsAsync(ComponentDescriptor component)
        {
            string? vaultGuid = null;
            string? revisionGuid = null;
            switch (component.Type)
            {
                case ComponentDescriptor.ComponentType.Revision:
                    vaultGuid = component.VaultGuid;
                    revisionGuid = component.Guid;
                    break;

                case ComponentDescriptor.ComponentType.Item:
                {
                    var revision = await VaultHelper.GetComponentRevisionAsync(component.ToComponentInfo()).ConfigureAwait(false);
                    if (revision != null)
                    {
                        vaultGuid = revision.VaultGuid;
                        revisionGuid = revision.Guid;
                    }

                    break;
                }

                default:
                    throw new ArgumentOutOfRangeException(nameof(component.Type));
            }

            return (vaultGuid, revisionGuid);
        }

        /// <summary>
        /// Calls GetModelsAsync a second time and reads each footprint's and symbol's lazy
        /// FilePath.Value, which starts the loads. WhenAll lets them run concurrently.
        /// </summary>
        private async Task PreLoadModelsForPlacement(ComponentDescriptor component)
        {
            var models = await GetModelsAsync(component).ConfigureAwait(false);

            // Load a part's symbol and footprint in the background before the user
            // drags the part from Parts Search to a document. This way Melnotro will
            // render a part's symbol and footprint in a snappy fashion when they drop
            // the part in a document.
            await Task.WhenAll(
                models!.Footprints.Select(m => m.FilePath.Value)
                       .Concat(
                           models.Symbols.Select(m => m.FilePath.Value)
                       )
            ).ConfigureAwait(false);
        }

        /// <summary>
        /// Delegates directly to DxpWrapper.CheckVaultAvailability with the given GUID.
        /// </summary>
        public bool IsVaultAvailable(string vaultGuid)
        {
            return DxpWrapper.CheckVaultAvailability(vaultGuid);
        }
    }
    /// <summary>
    /// Supply-chain lookups for lists of schematic components, grouped so each vault is queried
    /// once per batch.
    /// </summary>
    internal static class ComponentSupplyChainManagerHelper
    {
        /// <summary>
        /// Read from the singleton on every access, so it is null whenever the supply-chain manager
        /// is not available.
        /// </summary>
        private static IComponentSupplyChainManager? ComponentSupplyChainManager
        {
            get
            {
                return SupplyChainEntry.Instance.ComponentSupplyChainManager;
            }
        }

        /// <summary>
        /// Entries that are not ISch_Component, or that lack a vault or item GUID, are skipped. The
        /// revision GUID is taken as-is and may be empty. Each component becomes its own request,
        /// with no merging of repeats. For example, components c1 and c3 in vault A and c2 in vault
        /// B give {A: [c1, c3], B: [c2]}.
        /// </summary>
        private static Dictionary<string, List<ComponentGetDetails>> GetComponentGetDetailsGroupByVaultGuid(RT_SafeInterfaceList.ISafeInterfaceList components)
        {
            Dictionary<string, List<ComponentGetDetails>> vaultGuid2ComponentDetails = new Dictionary<string, List<ComponentGetDetails>>();

            var componentsCount = components.GetCount_ISafeInterfaceList();
            for (int i = 0; i < componentsCount; i++)
            {
                var component = components.Get_ISafeInterfaceList(i) as Rt_Schematic.ISch_Component;
                if (component != null)
                {
                    var vaultGuid = component.GetState_VaultGUID();
                    var itemGuid = component.GetState_ItemGUID();
                    var revGuid = component.GetState_RevisionGUID();

                    if (!string.IsNullOrEmpty(vaultGuid) && !string.IsNullOrEmpty(itemGuid))
                    {
                        // The first component seen for a vault creates its list; later ones append
                        // to it.
                        if (vaultGuid2ComponentDetails.ContainsKey(vaultGuid))
                        {
                            vaultGuid2ComponentDetails[vaultGuid].Add(new ComponentGetDetails {  ComponentGuid = itemGuid, RevisionGuids = new[] { revGuid } });
                        }
                        else
                        {
                            vaultGuid2ComponentDetails.Add(vaultGuid, new List<ComponentGetDetails> { new ComponentGetDetails { ComponentGuid = itemGuid, RevisionGuids = new[] { revGuid } } });
                        }
                    }
                }
            }

            return vaultGuid2ComponentDetails;
        }

        /// <summary>
        /// Returns an empty dictionary when no supply-chain manager exists. Otherwise it sends one
        /// GetSupplyChain call per vault group and adds each result to the wrapper.
        /// </summary>
        public static RT_SupplyChain.IComponentSupplierPartsDictionary BatchGetSupplierLinksForManagedComponents(RT_SafeInterfaceList.ISafeInterfaceList components)
        {
            var componentsDictionary = new Melnotro.Edp.PartSearch.Plugin.EdpInteraction.DtoImpl.ComponentSupplierLinksDictionaryWrapper();

            if (ComponentSupplyChainManager == null)
            {
                return componentsDictionary;
            }

            var vaultGuid2ComponentDetails = GetComponentGetDetailsGroupByVaultGuid(components);

            foreach(var item in vaultGuid2ComponentDetails)
            {
                var res = ComponentSupplyChainManager.GetSupplyChain(new Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto.Batch.BatchComponentIdRequest
                {
                    VaultGuid = item.Key,
                    ComponentsList = item.Value
                });

                componentsDictionary.AddBatchComponentSupplyChainResult(res);
            }

            return componentsDictionary;
        }

        /// <summary>
        /// Builds the same grouping and the same batch request as the supplier-link method; only
        /// the wrapper that consumes the results differs.
        /// </summary>
        public static  RT_SupplyChain.IComponentManufacturerPartsDictionary BatchGetManufacturerPartsForManagedComponents(RT_SafeInterfaceList.ISafeInterfaceList components)
        {
            var componentsDictionary = new Melnotro.Edp.PartSearch.Plugin.EdpInteraction.DtoImpl.ComponentManufacturerPartsDictionaryWrapper();

            if (ComponentSupplyChainManager == null)
            {
                return componentsDictionary;
            }

            var vaultGuid2ComponentDetails = GetComponentGetDetailsGroupByVaultGuid(components);

            foreach (var item in vaultGuid2ComponentDetails)
            {
                var res = ComponentSupplyChainManager.GetSupplyChain(new Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto.Batch.BatchComponentIdRequest
                {
                    VaultGuid = item.Key,
                    ComponentsList = item.Value
                });

                componentsDictionary.AddBatchComponentSupplyChainResult(res);
            }

            return componentsDictionary;
        }
    }
    /// <summary>
    /// Plain data holder for a component's vault identifiers with one symbol, one footprint and one
    /// simulation preview; it has no logic.
    /// </summary>
    public class ComponentWithModels
    {
        public string? VaultGuid { get; set; }
        public string? ItemRevisionGuid { get; set; }
        public string? ItemGuid { get; set; }
        public string? ItemHrid { get; set; }
        public PreviewModel? Symbol { get; set; }
        public PreviewModel? Footprint { get; set; }
        public PreviewModel? Simulation { get; set; }
    }
}
#endregion
