/*
 * Answers BOM repository requests for vault revision details, part-catalog extra parameters and
 * part choices, looked up by supplier part number, by manufacturer part number or by vault
 * component. Each lookup checks the network activity monitor for its area, makes sure vaults are
 * initialized, sends a batch request through the supply chain entry point, and maps the response
 * into BOM part-choice objects keyed by the requested item. Supplier names from the server are
 * normalized through a process-wide alias table that is loaded lazily. An allowed-supplier set
 * built from the available part providers decides which supplier offers become part choices.
 * Several lookups return a failed result per item instead of throwing when the server or vault is
 * unavailable, and the synchronous members block on their async counterparts.
 */
using System;
using Melnotro.Dxp.Classes;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.BOM;
using Melnotro.BOM.Catalog;
using Melnotro.BOM.ExtendedOptions;
using Melnotro.BOM.PartExtraData;
using Melnotro.BOM.SupplyChain;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto.Batch;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;
using Melnotro.Edp.SupplyChain.Contracts.Dto.Suppliers;
using Melnotro.Edp.SupplyChain.Contracts.EdpInteraction;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Batch;
using Rt_EDMS;
using RT_NetworkActivityMonitor;
using RT_NetworkActivityMonitor.Common;
using ExpectedPartExtraParameterLevel = Melnotro.BOM.PartExtraData.PartExtraParameterPaidLevel;
using ExpectedPartExtraParameterLevelDto = Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData.PartExtraDataParameterPaidLevel;
using PartSourceInfo = Melnotro.BOM.SupplyChain.PartSourceInfo;
using DocumentReference = Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData.DocumentReference;
using INetworkActivityMonitor = RT_NetworkActivityMonitor.INetworkActivityMonitor;

namespace Melnotro.BOM.Repository
{
    /// <summary>
    /// Instances hold only the repository, which supplies the logger, the cloud-parameter option
    /// and the project id used as request metadata. All other state is static or is read from the
    /// supply chain entry point on each call.
    /// </summary>
    internal sealed class SupplierDataProvider : IBomSupplierDataProvider
    {
        /// <summary>
        /// Aliases are built once per process, on first successful access, and are never refreshed afterwards.
        /// A supplier alias added later is only seen after a restart.
        /// </summary>
        private static readonly Lazy<IDictionary<string, IContainsCollection<string>>> supplierAliases;

        /// <summary>
        /// Category passed to Repository.Logger.LogTiming around each server round trip; the second
        /// argument names the operation being timed.
        /// </summary>
        private const string LogBenchmark = "SupplyChain benchmark";

        /// <summary>
        /// Compared case-insensitively with the requested vault GUID. When they match, supplier
        /// offers are filtered by the allowed-supplier set and custom parts from extra data can be
        /// merged into the part choices.
        /// </summary>
        private const string EnterpriseContentVault = "B7D15EC3-160A-466F-A46C-7801FE6295A7";

        static SupplierDataProvider()
        {
            // With PublicationOnly, concurrent first readers may each run LoadSupplierAliases and
            // one result is kept; an exception is not cached, so the next read tries again.
            supplierAliases = new Lazy<IDictionary<string, IContainsCollection<string>>>(LoadSupplierAliases, LazyThreadSafetyMode.PublicationOnly);
            // Fetched once at type initialization and shared by every instance for the network
            // permission checks.
            NetworkActivityMonitor = DXP.GlobalVars.ClientApi.GetNetworkActivityMonitor();
        }

        public SupplierDataProvider(IBomRepository repository)
        {
            Repository = repository;
            // Runs on every construction, not once per process.
            EDP.Utils.InitializePartSearchServer();
        }

        private static INetworkActivityMonitor NetworkActivityMonitor { get; }

        /// <summary>
        /// Source of Logger, Options.IncludeCloudParameters and ProjectUniqueId for the methods
        /// below.
        /// </summary>
        private IBomRepository Repository { get; }

        #region IBomDataProvider

        /// <inheritdoc />
        public IDictionary<string, IResult<IVaultRevisionInfo>> GetVaultRevisionsInfo(string vaultGuid, IEnumerable<GetRevisionInfoGuids> guids, ISet<GetRevisionInfoOption> options)
        {
            // This blocks on the async version. It runs on the thread pool, so its continuations
            // do not need the calling thread's synchronization context.
            return Task.Run(() => GetVaultRevisionsInfoAsync(vaultGuid, guids, options)).Result;
        }

        /// <inheritdoc />
        public async Task<IDictionary<string, IResult<IVaultRevisionInfo>>> GetVaultRevisionsInfoAsync(string vaultGuid, IEnumerable<GetRevisionInfoGuids> guids, ISet<GetRevisionInfoOption> options)
        {
            // The permission check comes before the empty-input check, so even an empty request
            // throws when vault server activity is blocked.
            Extensions.ThrowIfActivityNotAllowed(NetworkActivityMonitor, TAllowedNetworkArea.PC_VLT_Server);

            var revisionResults = new Dictionary<string, IResult<IVaultRevisionInfo>>();
            // Materialized once because the GUIDs are enumerated several times below.
            var guidList = guids.ToList();
            if (guidList.Nothing())
            {
                return revisionResults;
            }

            // A missing vault manager is the one case here that throws; a missing or disabled
            // vault instead yields per-revision failures.
            var vaultManager = EdpUtils.VaultManager;
            if (vaultManager == null)
            {
                throw new VaultException("VaultManager is not available.");
            }

            var vault = vaultManager.GetInstalledVaultByGUID(vaultGuid);
            if (vault == null || !vault.GetEnabled())
            {
                // Results are keyed by revision GUID, and every requested revision gets the same
                // kind of not-available failure.
                return guidList.ToDictionary(g => g.RevisionGuid, g => Result<IVaultRevisionInfo>.Failed(new ItemSourceServerNotAvailableException()));
            }

            var vaultName = vault.GetHRID();

            var items = guidList.Select(g => g.ItemGuid).ToList();
            var revisionGuids = guidList.Select(g => g.RevisionGuid).ToList();

            // The three vault queries are started together and awaited as a group, so they overlap
            // instead of running one after another.
            var itemsWithLatestRevisionTask = vault.GetItemsWithLatestRevisionByItemGuidsAsync(items, true);
            var revisionsTask = vault.GetItemRevisionsByGuidAsync(revisionGuids, true);
            var revisionsStateChangesTask = vault.GetRevisionStateChangesByGuidAsync(revisionGuids, true);

            // ConfigureAwait(true) resumes on the captured context; the synchronous wrapper runs
            // this on the thread pool, where there is none to capture.
            await Task.WhenAll(revisionsTask, itemsWithLatestRevisionTask, revisionsStateChangesTask).ConfigureAwait(true);

            var vaultItems = itemsWithLatestRevisionTask.Result.Items().ToList();
            // The item query returns both the items and their current latest revisions, and a
            // requested revision counts as up to date only when its GUID appears among them.
            var latestItemRevisions = itemsWithLatestRevisionTask.Result.ItemRevisions().ToList();
            var revisionsWithAssemblies = revisionsTask.Result;
            // State changes are grouped by item revision GUID. The lookup is null when the
            // response has no state changes, and the null-conditional on the indexer below then
            // yields null.
            var lifeCycleStateChangesLookup = revisionsStateChangesTask.Result.GetLifeCycleStateChanges()?.GetEnumerable<IULB_LifeCycleStateChange>().ToLookup(change => change.GetItemRevisionGUID());

            var revisionInfoList = new List<VaultRevisionInfo>();

            // Iterates the requested revision GUIDs rather than the returned revisions, so each
            // request gets exactly one result entry.
            foreach (var revisionGuid in revisionGuids)
            {
                var revision = revisionsWithAssemblies.GetItemRevisionByGUID(revisionGuid);
                // The owning item is matched by the revision's item GUID using ordinal,
                // case-sensitive comparison.
                var vaultItem = revision != null ? vaultItems.Find(i => string.Equals(i.GetGUID(), revision.GetItemGUID())) : null;
                if (revision == null || vaultItem == null)
                {
                    // A revision the vault did not return, or one whose item is missing, fails
                    // with the vault's HRID in the exception.
                    revisionResults[revisionGuid] = Result<IVaultRevisionInfo>.Failed(new ItemNotFoundAtServerException(vaultName));
                    continue;
                }

                var isRevisionUpToDate = latestItemRevisions.Exists(r => string.Equals(r.GetGUID(), revisionGuid));
                var lifeCycleStateGuid = revision.GetLifeCycleStateGUID();
                // A lookup indexer returns an empty sequence for an unknown key, so a revision
                // with no recorded changes still gets a note computed from an empty set.
                var lifeCycleStateChange = lifeCycleStateChangesLookup?[revisionGuid];
                var revisionNote = DXP.Utils.GetRevisionNote(lifeCycleStateChange);

                // Only core fields are set here. ComponentType, Folder and the lifecycle-state
                // details are filled in afterwards by the optional enrichment tasks, which mutate
                // these same objects after they are stored in the result dictionary.
                var vaultRevisionInfo = new VaultRevisionInfo
                {
                    VaultName = vaultName,
                    ItemGuid = vaultItem.GetGUID(),
                    ItemHrid = vaultItem.GetHRID(),
                    RevisionId = revision.GetRevisionId(),
                    RevisionHrid = revision.GetHRID(),
                    RevisionDescription = revision.GetDescription(),
                    RevisionComment = revision.GetComment(),
                    RevisionNote = revisionNote,
                    IsRevisionUpToDate = isRevisionUpToDate,
                    FolderGuid = revision.GetFolderGUID(),
                    LifeCycleStateGuid = lifeCycleStateGuid,
                    ItemParameters = ParameterList.FromEnumerable(vaultItem.Parameters()),
                    RevisionParameters = ParameterList.FromEnumerable(revision.Parameters()),
                    IsActive = vaultItem.GetIsActive()
                };

                // The list holds the successful infos only, so the enrichment tasks never see
                // failed revisions.
                revisionInfoList.Add(vaultRevisionInfo);
                revisionResults[revisionGuid] = Result<IVaultRevisionInfo>.Succeeded(vaultRevisionInfo);
            }

            var vaultRequests = new List<Task>();

            // A null option set means no enrichment, and the three options can be combined freely.
            if (options?.Contains(GetRevisionInfoOption.LifecycleState) ?? false)
            {
                vaultRequests.Add(GetLifecycleStates(vault, revisionInfoList));
            }

            if (options?.Contains(GetRevisionInfoOption.ComponentFolders) ?? false)
            {
                vaultRequests.Add(GetRevisionFolders(vault, revisionInfoList));
            }

            if (options?.Contains(GetRevisionInfoOption.ComponentType) ?? false)
            {
                vaultRequests.Add(GetRevisionComponentTypes(vault, revisionInfoList));
            }

            if (vaultRequests.Count > 0)
            {
                // The enrichment tasks run concurrently over the same list, and each one writes
                // its own set of properties.
                await Task.WhenAll(vaultRequests).ConfigureAwait(false);
            }

            return revisionResults;
        }

        /// <inheritdoc />
        public IEnumerable<string> AvailableCurrencies => GetAvailableCurrencies();

        /// <inheritdoc />
        public IContainsCollection<string> AllowedSuppliers => GetAllowedSuppliers();

        /// <inheritdoc />
        public IDictionary<string, IContainsCollection<string>> SupplierAliases => supplierAliases.Value;

        /// <inheritdoc />
        public IContainsCollection<PartSourceInfo> GetPartSources(bool refreshFromServer)
        {
            return GetActivePartSources(refreshFromServer);
        }

        private async static Task GetRevisionComponentTypes(IEDMS_Vault vault, List<VaultRevisionInfo> revisions)
        {
            // All tags in the component-type family are loaded and indexed by tag GUID. Item tags
            // from other families are then ignored by the TryGetValue below.
            var componentTypeTagsResult = await vault.GetTagsForTagFamilyAsync(TagFamilyGuid.ComponentType, false).ConfigureAwait(true);
            var componentTypeTags = componentTypeTagsResult.AsEnumerable().ToDictionary(t => t.GetGUID(), t => t);
            // With no tags in the family, the per-item tag query is skipped and ComponentType
            // stays unset.
            if (componentTypeTags.Count == 0)
            {
                return;
            }

            // Item GUIDs are deduplicated because several revisions can belong to one item.
            var itemsTagsResult = await vault.GetItemTagsAsync(revisions.Select(r => r.ItemGuid).Distinct(), false).ConfigureAwait(true);
            foreach (var itemTag in itemsTagsResult.AsEnumerable())
            {
                if (!componentTypeTags.TryGetValue(itemTag.GetTagGUID(), out var tag))
                {
                    continue;
                }

                // Every revision of the tagged item gets the tag's HRID. If an item carries
                // several component-type tags, the last one processed wins.
                revisions.FindAll(r => string.Equals(r.ItemGuid, itemTag.GetItemGUID())).ForEach(r => { r.ComponentType = tag.GetHRID(); });
            }
        }

        private async static Task GetRevisionFolders(IEDMS_Vault vault, List<VaultRevisionInfo> revisions)
        {
            var folderGuids = revisions.Select(r => r.FolderGuid).Distinct();
            // Parents are included so that GetFullPath can build the complete folder path from
            // this one list.
            var folders = (await vault.GetFoldersWithParentsByGuidAsync(folderGuids, false, false).ConfigureAwait(true)).ToList();
            foreach (var folderGuid in folderGuids)
            {
                // Revisions are matched to folders case-insensitively here, unlike the ordinal
                // item matching used elsewhere in this region.
                var foldersToAssemblies = revisions.FindAll(r => string.Equals(r.FolderGuid, folderGuid, StringComparison.OrdinalIgnoreCase));
                if (!foldersToAssemblies.Any())
                {
                    continue;
                }

                var folder = folders.FirstOrDefault(item => string.Equals(item.GetGUID(), folderGuid, StringComparison.OrdinalIgnoreCase));
                var folderFullPath = folders.GetFullPath(folder);
                foldersToAssemblies.ForEach(r => { r.Folder = folderFullPath; });
            }
        }

        private async static Task GetLifecycleStates(IEDMS_Vault vault, List<VaultRevisionInfo> revisions)
        {
            // Lifecycle states are requested once per distinct state GUID, and each returned state
            // is then copied onto every revision that references it.
            var lifeCycleStatesResult = await vault.GetLifecycleStatesByGuidAsync(revisions.Select(r => r.LifeCycleStateGuid).Distinct(), false).ConfigureAwait(true);
            foreach (var lifecycleState in lifeCycleStatesResult.AsEnumerable())
            {
                foreach (var revision in revisions.FindAll(r => string.Equals(r.LifeCycleStateGuid, lifecycleState.GetGUID())))
                {
                    revision.LifeCycleStateHrid = lifecycleState.GetHRID();
                    revision.IsInitialLifeCycleState = lifecycleState.GetIsInitialState();
                    revision.IsApplicableLifeCycleState = lifecycleState.GetIsApplicable();
                    revision.LifeCycleStateColor = lifecycleState.GetTextColor();
                }
            }
        }

        #endregion

        #region IBomPartCatalogDataProvider

        /// <summary>
        /// Read again on every access, so availability can change between calls.
        /// </summary>
        private static IPartExtraDataManager ExtraDataManager => PartExtraData.Extensions.PartExtraDataManager;

        /// <inheritdoc />
        public IReadOnlyList<string> GetPartCatalogCurrentUserPermissions(string projectVaultGUID)
        {
            // Permissions are exposed only for the current enterprise vault; any other vault
            // yields null, not an empty list.
            if (ExtraDataManager != null && VaultIsCurrentEnterpriseVault(projectVaultGUID))
            {
                return ExtraDataManager.OperationPermissions;
            }

            return null;
        }

        /// <inheritdoc />
        public IReadOnlyList<string> GetPartCatalogCapabilities(string projectVaultGUID)
        {
            if (ExtraDataManager != null && VaultIsCurrentEnterpriseVault(projectVaultGUID))
            {
                return ExtraDataManager.PartCatalogCapabilities;
            }

            return null;
        }

        /// <summary>
        /// The same enterprise-vault gate as above; the null result propagates to
        /// GetAvailableParameterDefinitions.
        /// </summary>
        private IReadOnlyList<PartExtraDataProvider> GetAvailablePartExtraDataProviders(string vaultGuid)
        {
            if (ExtraDataManager != null && VaultIsCurrentEnterpriseVault(vaultGuid))
            {
                return ExtraDataManager.Providers;
            }

            return null;
        }

        public IReadOnlyList<IPartExtraParameterDefinition> GetAvailableParameterDefinitions(string vaultGuid)
        {
            // Returns null when the vault is not the enterprise vault or no extra-data manager is
            // available.
            var providers = GetAvailablePartExtraDataProviders(vaultGuid);
            return ToFlatParameterDefinitionList(providers);
        }

        public async Task<QueryExtraParametersResult> QueryExtraParametersAsync(
            IEnumerable<string> parameterIds,
            IEnumerable<IManufacturerPartKey> partKeys,
            bool getOnlyIfWasAlreadyRequested,
            string vaultGuid,
            CancellationToken cancellationToken)
        {
            // Returns null, not an empty result, when any precondition fails: no manager or
            // client, no parameter ids, no part keys, or a vault other than the enterprise vault.
            if (ExtraDataManager == null || !ExtraDataManager.IsPartExtraDataClientNotNull)
            {
                return null;
            }

            if (parameterIds.NullOrNothing())
            {
                return null;
            }

            if (partKeys.NullOrNothing())
            {
                return null;
            }

            if (!VaultIsCurrentEnterpriseVault(vaultGuid))
            {
                return null;
            }

            var options = new QueryPartExtraParametersOptions()
            {
                GetOnlyIfWasAlreadyRequested = getOnlyIfWasAlreadyRequested,
            };

            // Both inputs are enumerated once into lists here, after the emptiness checks above.
            var request = new QueryPartExtraParametersRequest
            {
                ParameterIds = parameterIds.ToList(),
                Parts = partKeys.Select(k => ToDto(k)).ToList(),
                Options = options,
            };

            var response = await ExtraDataManager.QueryExtraParametersAsync(request, cancellationToken).ConfigureAwait(false);
            // Parameters is null when the response carries no results.
            return new QueryExtraParametersResult
            {
                Parameters = response.Results?.Select(FromDto).ToList(),
            };
        }

        /// <summary>
        /// The FromDto overloads are chosen by argument type; this one converts one parameter value
        /// along with its metadata, its part key and any document references.
        /// </summary>
        private PartExtraParameterData FromDto(PartExtraParameterValueResult dto)
        {
            return new PartExtraParameterData()
            {
                Id = dto.ParameterMetadata.Id,
                Name = dto.ParameterMetadata.Name,
                ProviderId = dto.ParameterMetadata.ProviderId,
                PartKey = FromDto(dto.Part),
                StringValue = dto.Value.StringValue,
                DocumentReferences = dto.Value.DocumentReferences?.Select(FromDto).ToList<IDocumentReference>(),
            };
        }

        private IDocumentReference FromDto(DocumentReference dto)
        {
            // A missing Primary flag becomes false.
            return new PartExtraData.DocumentReference
            {
                Type = dto.Type,
                Url = dto.Url,
                FileType = dto.FileType,
                Primary = dto.Primary.GetValueOrDefault(),
            };
        }

        private IManufacturerPartKey FromDto(Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData.ManufacturerPartKey dto)
        {
            return PartExtraDataFactory.GetManufacturerPartKey(dto.ManufacturerName, dto.Mpn);
        }

        /// <summary>
        /// Each provider is converted to a BOM object once and shared by all its parameters. Only
        /// items of type Parameter become definitions; for example, a provider with three items,
        /// two of them parameters, adds two definitions.
        /// </summary>
        private List<IPartExtraParameterDefinition> ToFlatParameterDefinitionList(IEnumerable<PartExtraDataProvider> dtoProviders)
        {
            if (dtoProviders == null)
            {
                return null;
            }

            var parameters = new List<IPartExtraParameterDefinition>();

            foreach (var dtoProvider in dtoProviders)
            {
                var provider = ToBomObject(dtoProvider);
                var providerParameters = dtoProvider.Items.Where(i => i.Type == PartExtraDataItemType.Parameter).Select(i => FromDto(i, provider));
                parameters.AddRange(providerParameters);
            }

            return parameters;
        }

        private IPartExtraDataProvider ToBomObject(PartExtraDataProvider dtoObject)
        {
            return PartExtraDataFactory.GetPartExtraDataProvider(dtoObject.Id, dtoObject.Name, dtoObject.SvgIconUrl, dtoObject.PngIcon16x16Url, dtoObject.PngIcon32x32Url);
        }

        private IPartExtraParameterDefinition FromDto(PartExtraDataItem dto, IPartExtraDataProvider provider)
        {
            return PartExtraDataFactory.GetPartExtraParameterDefinition(dto.Id, dto.Name, provider, FromDto(dto.PaidLevel));
        }

        /// <summary>
        /// An unrecognized paid level throws NotImplementedException carrying the value's name, and
        /// that aborts building the whole definition list.
        /// </summary>
        private ExpectedPartExtraParameterLevel FromDto(ExpectedPartExtraParameterLevelDto dto)
        {
            switch (dto)
            {
                case ExpectedPartExtraParameterLevelDto.Free:
                    return ExpectedPartExtraParameterLevel.Free;
                case ExpectedPartExtraParameterLevelDto.Premium:
                    return ExpectedPartExtraParameterLevel.Premium;
                case ExpectedPartExtraParameterLevelDto.Enterprise:
                    return ExpectedPartExtraParameterLevel.Enterprise;
                default:
                    throw new NotImplementedException(dto.ToString());
            }
        }

        private Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData.ManufacturerPartKey ToDto(IManufacturerPartKey partKey)
        {
            return new Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData.ManufacturerPartKey(partKey.ManufacturerName, partKey.Mpn);
        }

        /// <summary>
        /// Returns false for an empty GUID or when no enterprise vault GUID can be read. Otherwise
        /// the two GUIDs are compared case-insensitively.
        /// </summary>
        private bool VaultIsCurrentEnterpriseVault(string projectVaultGUID)
        {
            if (string.IsNullOrEmpty(projectVaultGUID))
            {
                return false;
            }

            var enterpriseVaultGuid = DXP.Edms.GetDxpServerManager()?.GetEnterpriseVault()?.GetVaultGUID();
            if (string.IsNullOrEmpty(enterpriseVaultGuid))
            {
                return false;
            }

            return string.Equals(projectVaultGUID, enterpriseVaultGuid, StringComparison.OrdinalIgnoreCase);
        }

        #endregion

        #region IBomPartChoiceDataProvider

        public IDictionary<SpnItem, IResult<IBomPartChoice>> GetPartChoiceForSpn(IEnumerable<SpnItem> spnItems, Func<IBomPartChoice> partChoiceFactory)
        {
            // Blocks on the async version with no cancellation, and failures surface wrapped in an
            // AggregateException.
            return GetPartChoiceForSpnAsync(spnItems, partChoiceFactory, CancellationToken.None).Result;
        }

        public async Task<IDictionary<SpnItem, IResult<IBomPartChoice>>> GetPartChoiceForSpnAsync(IEnumerable<SpnItem> spnItems, Func<IBomPartChoice> partChoiceFactory, CancellationToken cancellationToken)
        {
            // Cancellation is checked before the network permission and argument checks.
            cancellationToken.ThrowIfCancellationRequested();

            Extensions.ThrowIfActivityNotAllowed(NetworkActivityMonitor, TAllowedNetworkArea.PC_PartSearch);

            if (spnItems == null)
            {
                throw new ArgumentNullException(nameof(spnItems));
            }

            // Duplicate items collapse according to SpnItem equality, so the result has one entry
            // per distinct item.
            var spnItemsList = spnItems.Distinct().ToList();
            // Vaults must be initialized before SupplyChainEntry.Instance is read.
            SupplyChainEntry.EnsureVaultsInitialized();
            if (SupplyChainEntry.Instance == null)
            {
                return spnItemsList.ToDictionary(i => i, i => Result<IBomPartChoice>.Failed(new ItemSourceServerNotAvailableException()));
            }

            SupplyChainEntry.Instance.ThrowIfNoSuppliersInstalled();

            // Each descriptor also serves as the key into response.Results, so matching relies on
            // descriptor equality.
            var descriptorsForSpn = spnItemsList.ToDictionary(item => item, item => new SupplierPartDescriptor(item.SupplierName, item.SupplierPartNumber));
            var request = new BatchGetBySpnRequest
            {
                Descriptors = descriptorsForSpn.Values.ToList(),
                Metadata = GetBomMetadata(),
            };

            BatchPartsBySpnResult response;
            try
            {
                using (Repository.Logger.LogTiming(LogBenchmark, "GetPartChoiceForSpn"))
                {
                    response = await SupplyChainEntry.Instance.PartManager.GetAsync(request, cancellationToken).ConfigureAwait(false);
                }
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception e)
            {
                // Any other failure becomes a SupplyChainException that carries only the original
                // message.
                throw new SupplyChainException(e.Message);
            }

            var result = new Dictionary<SpnItem, IResult<IBomPartChoice>>();
            foreach (var spnItem in spnItemsList)
            {
                var descriptor = descriptorsForSpn[spnItem];
                // A descriptor missing from the response leaves the result null, which
                // GetPartChoiceForSpnResult reports as server not available.
                response.Results.TryGetValue(descriptor, out var spnPartsResult);
                var bomResult = GetPartChoiceForSpnResult(spnPartsResult, descriptor, partChoiceFactory);
                result.Add(spnItem, bomResult);
            }

            return result;
        }

        public IDictionary<MpnItem, IResult<IEnumerable<IBomPartChoice>>> GetPartChoicesForMpn(IEnumerable<MpnItem> mpnItems, Func<IBomPartChoice> partChoiceFactory)
        {
            return GetPartChoicesForMpnAsync(mpnItems, partChoiceFactory, CancellationToken.None).Result;
        }

        public async Task<IDictionary<MpnItem, IResult<IEnumerable<IBomPartChoice>>>> GetPartChoicesForMpnAsync(IEnumerable<MpnItem> mpnItems, Func<IBomPartChoice> partChoiceFactory, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();

            Extensions.ThrowIfActivityNotAllowed(NetworkActivityMonitor, TAllowedNetworkArea.PC_PartSearch);

            if (mpnItems == null)
            {
                throw new ArgumentNullException(nameof(mpnItems));
            }

            var mpnItemsList = mpnItems.Distinct().ToList();
            SupplyChainEntry.EnsureVaultsInitialized();
            if (SupplyChainEntry.Instance == null)
            {
                return mpnItemsList.ToDictionary(i => i, i => Result<IEnumerable<IBomPartChoice>>.Failed(new ItemSourceServerNotAvailableException()));
            }

            SupplyChainEntry.Instance.ThrowIfNoSuppliersInstalled();

            var descriptorsForMpn = mpnItemsList.ToDictionary(item => item, item => new PartDescriptor(item.ManufacturerName, item.ManufacturerPartNumber));

            // Both tasks start before either is awaited, so the parts query and the lifecycle
            // query overlap.
            var getPartsTask = GetParts(descriptorsForMpn.Values, cancellationToken);
            var getPartsLifecyclesTask = GetPartsLifecycles(descriptorsForMpn.Values, cancellationToken);

            BatchPartsResult response;
            Dictionary<MpnItem, ILifecycleIds> partsLifecycles;
            try
            {
                using (Repository.Logger.LogTiming(LogBenchmark, "GetPartChoicesForMpn"))
                {
                    // After WhenAll both tasks have completed, so the awaits below only unwrap
                    // their results; WhenAll itself throws the first failure into the catch
                    // blocks.
                    await Task.WhenAll(getPartsTask, getPartsLifecyclesTask).ConfigureAwait(false);
                    response = await getPartsTask;
                    partsLifecycles = await getPartsLifecyclesTask;
                }
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new SupplyChainException(e.Message);
            }

            // Computed once per call and shared by all items.
            var allowedSuppliers = GetAllowedSuppliers();

            var result = new Dictionary<MpnItem, IResult<IEnumerable<IBomPartChoice>>>();
            foreach (var mpnItem in mpnItemsList)
            {
                ILifecycleIds itemLifecycles;
                var descriptor = descriptorsForMpn[mpnItem];
                response.Results.TryGetValue(descriptor, out var mpnPartsResult);
                var bomResult = GetPartChoicesForMpnResult(mpnPartsResult, allowedSuppliers, partChoiceFactory);
                // Extra-data lifecycles fill in only choices that have none. They are keyed by an
                // MpnItem rebuilt from the extra-data key, so a match depends on MpnItem equality
                // with the requested item.
                if (bomResult.Data != null &&
                    partsLifecycles != null &&
                    partsLifecycles.TryGetValue(mpnItem, out itemLifecycles))
                {
                    bomResult.Data.Where(partchoice => partchoice.Lifecycles.NullOrNothing()).ToList().ForEach(partchoice => partchoice.Lifecycles = itemLifecycles);
                }

                result.Add(mpnItem, bomResult);
            }

            return result;
        }

        public IReadOnlyList<GetPartChoicesResult> GetPartChoicesFromVault(string vaultGuid, IEnumerable<ComponentGetInfo> components, Func<IBomPartChoice> partChoiceFactory)
        {
            // Blocks on the async version, and exceptions surface wrapped in an
            // AggregateException.
            return GetPartChoicesFromVaultAsync(vaultGuid, components, partChoiceFactory).Result;
        }

        /// <summary>
        /// Builds placeholder results: one per revision GUID, or a single result carrying only the
        /// component GUID when the component lists no revisions.
        /// </summary>
        private static IEnumerable<GetPartChoicesResult> ToGetPartChoicesResult(ComponentGetInfo component)
        {
            if (!component.RevisionGuids.NullOrNothing())
            {
                return component.RevisionGuids.Select(r => new GetPartChoicesResult
                {
                    ComponentGuid = component.ComponentGuid,
                    ComponentRevisionGuid = r,
                });
            }

            return new[]
            {
                new GetPartChoicesResult { ComponentGuid = component.ComponentGuid },
            };
        }

        /// <summary>
        /// An empty name is never allowed, and a null set allows every named supplier. For example,
        /// "" gives false, while "X" with a null set gives true.
        /// </summary>
        private static bool IsSupplierAllowed(string supplierName, IContainsCollection<string> allowedSuppliers)
        {
            return !string.IsNullOrEmpty(supplierName) && (allowedSuppliers == null || allowedSuppliers.Contains(supplierName, StringComparer.OrdinalIgnoreCase));
        }

        /// <inheritdoc />
        public async Task<IReadOnlyList<GetPartChoicesResult>> GetPartChoicesFromVaultAsync(string vaultGuid, IEnumerable<ComponentGetInfo> components, Func<IBomPartChoice> partChoiceFactory)
        {
            Extensions.ThrowIfActivityNotAllowed(NetworkActivityMonitor, TAllowedNetworkArea.PC_VLT_Server);

            // A null or empty component list throws ArgumentOutOfRangeException rather than
            // returning an empty result.
            if (components.NullOrNothing())
            {
                throw new ArgumentOutOfRangeException(nameof(components));
            }

            SupplyChainEntry.EnsureVaultsInitialized();

            var vaultHelper = SupplyChainEntry.Instance?.VaultHelper;
            // When the vault is unusable, every placeholder shares the same failed result
            // instance.
            if (vaultHelper == null ||
                !vaultHelper.IsVaultEnabled(vaultGuid) ||
                !vaultHelper.HasPartCatalog(vaultGuid))
            {
                var result = components.SelectMany(ToGetPartChoicesResult).ToList();
                var failedResult = Result<IEnumerable<IBomPartChoice>>.Failed(new ItemSourceServerNotAvailableException());

                result.ForEach(r => r.PartChoices = failedResult);
                return result;
            }

            // Merging custom offers needs both the server feature on the enterprise vault and the
            // part manager's own flag.
            var mergeCustomOffers = IsMergeCustomOffersFeatureSupported() && (SupplyChainEntry.Instance.PartManager?.IsCustomOffersMergeEnabled ?? false);
            var request = await GetBatchComponentIdRequestAsync(vaultGuid, components, mergeCustomOffers).ConfigureAwait(false);
            var response = await GetBatchComponentSupplyChainResult(request).ConfigureAwait(false);

            var vaultName = vaultHelper.GetVaultName(vaultGuid);
            var isContentVault = EnterpriseContentVault.Equals(vaultGuid, StringComparison.InvariantCultureIgnoreCase);
            var allowedSuppliers = GetAllowedSuppliers();
            // True when every response result has a revision GUID, and then all keys are revision
            // GUIDs; otherwise they are component GUIDs. An empty response also gives true,
            // because All holds on an empty set.
            var items = response.Results.All(r => !string.IsNullOrEmpty(r.ComponentRevisionGuid));
            // Only the flag is needed here; the parameter ids were already sent in the request.
            var canGetExtraParameters = CanGetExtraParameters(out _);

            var itemsPartChoices = await GetItemsPartChoices(response, partChoiceFactory, isContentVault, allowedSuppliers, mergeCustomOffers, canGetExtraParameters, items).ConfigureAwait(false);
            // Adds null entries for components that exist in the vault but returned no part
            // choices, so they become empty successes instead of not-found failures.
            await FixForGuidsNoDynamicData(itemsPartChoices, vaultGuid, components, items, vaultHelper).ConfigureAwait(false);

            var results = new List<GetPartChoicesResult>();
            // Results follow the order of the request: one per revision GUID, or one per component
            // without revisions.
            foreach (var component in components)
            {
                if(component.RevisionGuids.NullOrNothing())
                {
                    StoreComponentResult(component.ComponentGuid, null);
                }
                else
                {
                    foreach (var revisionGuid in component.RevisionGuids)
                    {
                        StoreComponentResult(component.ComponentGuid, revisionGuid);
                    }
                }
            }

            return results;

            void StoreComponentResult(string componentGuid, string revisionGuid)
            {
                // Under revision keying, a component without revisions has a null key and is
                // reported as not found. Under component keying, every revision of a component
                // receives the same choice list.
                var key = items ? revisionGuid : componentGuid;

                IResult<IEnumerable<IBomPartChoice>> result;
                if (string.IsNullOrEmpty(key) || !itemsPartChoices.TryGetValue(key, out var partChoices))
                {
                    result = Result<IEnumerable<IBomPartChoice>>.Failed(new ItemNotFoundAtServerException(vaultName));
                }
                else
                {
                    IEnumerable<IBomPartChoice> choices = partChoices;
                    // An item doesn't give data for short information
                    result = Result<IEnumerable<IBomPartChoice>>.Succeeded(choices ?? Enumerable.Empty<IBomPartChoice>());
                }

                results.Add(new GetPartChoicesResult()
                {
                    ComponentGuid = componentGuid,
                    ComponentRevisionGuid = revisionGuid,
                    PartChoices = result,
                });
            }
        }

        /// <summary>
        /// For each expected key missing from the dictionary, asks the vault whether the component
        /// or revision exists, checking them one at a time. Existing ones get a null entry, which
        /// the caller turns into an empty success.
        /// </summary>
        private static async Task FixForGuidsNoDynamicData(
            Dictionary<string, List<IBomPartChoice>> itemsPartChoices,
            string vaultGuid,
            IEnumerable<ComponentGetInfo> components,
            bool items,
            IVaultHelper vaultHelper)
        {
            // The Where is evaluated lazily during the loop, so a key added by an earlier
            // iteration is skipped if it appears again.
            var keys = (items ? components.SelectMany(c => c.RevisionGuids) : components.Select(c => c.ComponentGuid)).Where(guid => !itemsPartChoices.ContainsKey(guid));
            foreach (var guid in keys)
            {
                try
                {
                    var reference = new ComponentInfo(items ? ComponentInfo.ComponentType.Revision : ComponentInfo.ComponentType.Item, guid, vaultGuid);
                    if (await vaultHelper.ComponentExistsAsync(reference).ConfigureAwait(false))
                    {
                        itemsPartChoices.Add(guid, null);
                    }
                }
                catch
                {
                    // ignored
                }
            }
        }

        /// <summary>
        /// Builds the choice list per item key. For each manufacturer part the order is:
        /// supplier-link choices, or one bare choice when there are no links; then custom supplier
        /// parts when merging; then custom parts from extra data in the content vault; and last,
        /// stubs for failed suppliers.
        /// </summary>
        private async Task<Dictionary<string, List<IBomPartChoice>>> GetItemsPartChoices(BatchComponentSupplyChainResult response, Func<IBomPartChoice> partChoiceFactory, bool isContentVault, IContainsCollection<string> allowedSuppliers, bool mergeCustomOffers, bool canGetExtraParameters, bool useRevisionGuids)
        {
            var itemsPartChoices = new Dictionary<string, List<IBomPartChoice>>();

            var batchPartKeys = await GetPartsDataForForPartCatalogComponents(response.Results, mergeCustomOffers, isContentVault).ConfigureAwait(false);
            foreach (var partChoiceResult in response.Results)
            {
                var itemKey = GetItemKey(partChoiceResult, useRevisionGuids);
                foreach (var manufacturerPart in partChoiceResult.PartsWithPartChoiceInfoResult.ManufacturerPartsPartChoiceInfo)
                {
                    // The entry is created before the provider check, so an item whose only parts
                    // come from unavailable providers ends up with an empty list, not a missing
                    // key.
                    if (!itemsPartChoices.TryGetValue(itemKey, out var partChoices))
                    {
                        partChoices = new List<IBomPartChoice>();
                        itemsPartChoices.Add(itemKey, partChoices);
                    }

                    var provider = SupplyChainEntry.Instance.PartManager.GetPartProvider(manufacturerPart.ProviderInfo);
                    // A null provider is still processed; only a provider that is known and
                    // reports itself unavailable is skipped.
                    if (provider != null && !provider.IsAvailable())
                    {
                        // Data from an inactive provider will be not used
                        continue;
                    }

                    PartData partData = null;
                    if (batchPartKeys != null && batchPartKeys.TryGetValue(manufacturerPart.GetPartKey(), out partData))
                    {
                        // Lifecycles from extra data replace whatever the part already carried.
                        manufacturerPart.Lifecycles = partData.Lifecycles;
                    }

                    if (manufacturerPart.SupplierLinks.NullOrNothing())
                    {
                        var partChoice = partChoiceFactory();
                        partChoice.SetData(manufacturerPart, includeParameters: true);
                        partChoices.Add(partChoice);
                    }
                    else
                    {
                        partChoices.AddRange(GetPartChoicesFromSupplierLinks(manufacturerPart, partChoiceFactory, isContentVault, allowedSuppliers));

                        if (mergeCustomOffers)
                        {
                            partChoices.AddRange(GetPartChoicesFromCustomSupplierParts(manufacturerPart, partChoiceFactory, isContentVault, allowedSuppliers));
                        }
                    }

                    // Custom parts from extra data are merged only for the content vault with
                    // merging enabled, and only when extra data was found for this part.
                    if (isContentVault && mergeCustomOffers && partData != null)
                    {
                        foreach (var customPart in partData.CustomPartsWithSupplierLinks)
                        {
                            partChoices.AddRange(GetPartChoicesFromSupplierLinks(customPart, partChoiceFactory, isContentVault, allowedSuppliers));
                        }
                    }

                    // Place at the end. Other distributors had higher priority
                    partChoices.AddRange(GetPartChoicesStubsForFailedCustomPricesSuppliersWithoutPartChoices(manufacturerPart, partChoiceFactory, partChoices, canGetExtraParameters));
                }
            }

            return itemsPartChoices;

            static string GetItemKey(ComponentSupplyChainResult r, bool items)
            {
                return items ? r.ComponentRevisionGuid : r.ComponentGuid;
            }
        }

        /// <summary>
        /// Returns null when there is no extra-data manager or no part key to query. Without custom
        /// merging, only parts lacking lifecycles are queried; with merging, every part is queried
        /// so that custom parts come back too.
        /// </summary>
        private async Task<Dictionary<Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData.ManufacturerPartKey, PartData>> GetPartsDataForForPartCatalogComponents(IList<ComponentSupplyChainResult> partChoiceResults, bool mergeCustomOffers, bool isContentVault)
        {
            if (SupplyChainEntry.Instance.PartExtraDataManager == null)
            {
                return null;
            }

            var includeCustomParts = isContentVault && mergeCustomOffers;
            var parts = includeCustomParts ? GetPartsFromPartChoiceResults(partChoiceResults) : GetPartsFromPartChoiceResults(partChoiceResults).Where(part => part.Lifecycles == null);
            var distinctPartKeys = GetDistinctPartKeys(parts).ToList();
            if (distinctPartKeys.Count > 0)
            {
                // The lookup runs with CancellationToken.None, so it cannot be cancelled.
                var partsData = await SupplyChainEntry.Instance.PartExtraDataManager.GetPartsData(distinctPartKeys, includeCustomParts, CancellationToken.None).ConfigureAwait(false);
                return partsData;
            }

            return null;
        }

        private IEnumerable<ManufacturerPartWithPartChoiceInfo> GetPartsFromPartChoiceResults(IList<ComponentSupplyChainResult> partChoiceResults)
        {
            return partChoiceResults.SelectMany(res => res.PartsWithPartChoiceInfoResult.ManufacturerPartsPartChoiceInfo);
        }

        private static IEnumerable<Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData.ManufacturerPartKey> GetDistinctPartKeys(IEnumerable<ManufacturerPartWithPartChoiceInfo> parts)
        {
            // Parts with an empty manufacturer or part number are left out, and duplicate keys are
            // removed by key equality.
            return parts.Where(p => !string.IsNullOrEmpty(p.Manufacturer) && !string.IsNullOrEmpty(p.PartNumber))
                .Select(p => p.GetPartKey()).Distinct();
        }

        /// <summary>
        /// Adds one stub for each failed distributor that has no choice yet with the same name,
        /// compared case-insensitively. For example, failed suppliers A and B with an existing
        /// choice for A yield one stub for B, whose Supplier and SupplierPartNo are both "B".
        /// </summary>
        private List<IBomPartChoice> GetPartChoicesStubsForFailedCustomPricesSuppliersWithoutPartChoices(ManufacturerPartWithPartChoiceInfo manufacturerPart, Func<IBomPartChoice> partChoiceFactory, List<IBomPartChoice> partChoices, bool canGetExtraParameters)
        {
            var noPartChoiceItems = new List<IBomPartChoice>();
            var noResponseItems = manufacturerPart.FailedDistributorApis?.Where(failedSupplier => !partChoices.Any(partChoice => string.Equals(failedSupplier, partChoice.Supplier, StringComparison.OrdinalIgnoreCase))) ?? new List<string>();
            foreach (var failedSupplier in noResponseItems)
            {
                var partChoice = partChoiceFactory();
                // Parameters are included when the repository option asks for cloud parameters or
                // when extra parameters are available.
                partChoice.SetData(manufacturerPart, includeParameters: this.Repository.Options.IncludeCloudParameters || canGetExtraParameters);

                partChoice.PartSourceType = ToBomPartSourceType(manufacturerPart.PartSourceType);
                partChoice.Supplier = failedSupplier;
                partChoice.SupplierPartNo = failedSupplier;
                partChoice.IsFailedGetCustomPrices = true;

                noPartChoiceItems.Add(partChoice);
            }

            return noPartChoiceItems;
        }

        /// <summary>
        /// Supplier names are normalized, and offers are filtered by the allowed set only in the
        /// content vault. Each choice is marked as a failed custom price when its supplier appears
        /// among the part's failed distributor APIs.
        /// </summary>
        private List<IBomPartChoice> GetPartChoicesFromSupplierLinks(ManufacturerPart manufacturerPart, Func<IBomPartChoice> partChoiceFactory, bool isContentVault, IContainsCollection<string> allowedSuppliers)
        {
            var partChoices = new List<IBomPartChoice>();
            foreach (var supplierPart in manufacturerPart.SupplierLinks)
            {
                // A null supplier name becomes empty, which IsSupplierAllowed rejects, so nameless
                // offers are dropped in the content vault.
                var supplierName = NormalizeSupplierName(supplierPart.SupplierName ?? "");
                if (isContentVault && !IsSupplierAllowed(supplierName, allowedSuppliers))
                {
                    continue;
                }

                var partChoice = partChoiceFactory();
                partChoice.SetData(manufacturerPart, supplierPart, includeParameters: true);
                partChoice.Supplier = supplierName;
                partChoice.IsFailedGetCustomPrices = !manufacturerPart.FailedDistributorApis.NullOrNothing() && manufacturerPart.FailedDistributorApis.Any(failedSupplier => string.Equals(failedSupplier, supplierName, StringComparison.OrdinalIgnoreCase));
                partChoices.Add(partChoice);
            }

            return partChoices;
        }

        /// <summary>
        /// Like the supplier-link path, but each choice also takes its source name, source type and
        /// provider from the part source GUID when these can be resolved.
        /// </summary>
        private List<IBomPartChoice> GetPartChoicesFromCustomSupplierParts(ManufacturerPart manufacturerPart, Func<IBomPartChoice> partChoiceFactory, bool isContentVault, IContainsCollection<string> allowedSuppliers)
        {
            var partChoices = new List<IBomPartChoice>();
            foreach (var supplierPart in manufacturerPart.CustomSupplierParts)
            {
                var supplierName = NormalizeSupplierName(supplierPart.SupplierName ?? "");
                if (isContentVault && !IsSupplierAllowed(supplierName, allowedSuppliers))
                {
                    continue;
                }

                var partChoice = partChoiceFactory();
                partChoice.SetData(manufacturerPart, supplierPart, includeParameters: true);

                // The source is matched by GUID case-insensitively, and without a match
                // SupplierSource and PartSourceType keep whatever SetData gave them.
                var source = SupplyChainEntry.Instance.PartManager.PartsSources.FirstOrDefault(partSource => string.Equals(partSource.Guid, supplierPart.PartSourceGuid, StringComparison.OrdinalIgnoreCase));
                if (source != null)
                {
                    partChoice.SupplierSource = source.Name;
                    partChoice.PartSourceType = ToBomPartSourceType(source.PartSourceType);
                }

                var providerInfo = SupplyChainEntry.Instance.PartManager.GetPartProviderInfoByGuid(supplierPart.PartSourceGuid);
                if (providerInfo != null)
                {
                    partChoice.ProviderGuid = providerInfo.Guid;
                    partChoice.ProviderName = providerInfo.Name;
                }

                partChoice.Supplier = supplierName;
                partChoice.IsFailedGetCustomPrices = !manufacturerPart.FailedDistributorApis.NullOrNothing() && manufacturerPart.FailedDistributorApis.Any(failedSupplier => string.Equals(failedSupplier, supplierName, StringComparison.OrdinalIgnoreCase));
                partChoices.Add(partChoice);
            }

            return partChoices;
        }

        #endregion

        #region IBomSupplierDataProvider

        /// <inheritdoc />
        public string NormalizeSupplierName(string nameOrAlias)
        {
            // A name that is already a main name comes back unchanged, and the key check is
            // case-insensitive because the alias dictionary uses OrdinalIgnoreCase.
            if (string.IsNullOrEmpty(nameOrAlias))
            {
                return nameOrAlias;
            }

            if (SupplierAliases.ContainsKey(nameOrAlias))
            {
                return nameOrAlias;
            }

            // An alias maps to the first main name whose alias set contains it, and an unknown
            // name comes back unchanged. For example, with main name "X" and alias "x1", "x1"
            // returns "X".
            return SupplierAliases.FirstOrDefault(item => item.Value.Contains(nameOrAlias)).Key ?? nameOrAlias;
        }

        /// <inheritdoc />
        public double ConvertCurrency(double amount, string fromCurrency, string toCurrency)
        {
            // Returns NaN for a blank currency code. Matching codes, ignoring case, return the
            // amount without any conversion.
            if (string.IsNullOrWhiteSpace(fromCurrency) || string.IsNullOrWhiteSpace(toCurrency))
            {
                return double.NaN;
            }
            else if (fromCurrency.Equals(toCurrency, StringComparison.OrdinalIgnoreCase))
            {
                return amount;
            }

            // Convert.ToDecimal throws OverflowException for NaN, infinity or out-of-range
            // amounts. A null from a missing instance or currency manager, or from Convert itself,
            // becomes NaN.
            var value = SupplyChainEntry.Instance?.CurrencyManager?.Convert(Convert.ToDecimal(amount), fromCurrency, toCurrency);
            return value != null ? Convert.ToDouble(value) : double.NaN;
        }

        private static IDictionary<string, IContainsCollection<string>> LoadSupplierAliases()
        {
            SupplyChainEntry.EnsureVaultsInitialized();

            var supplierManager = SupplyChainEntry.Instance.GetSupplierPartManager();
            if (supplierManager == null)
            {
                // With no supplier manager the empty table is returned and, being a successful
                // Lazy value, is kept for the rest of the process.
                return new Dictionary<string, IContainsCollection<string>>();
            }

            var aliases = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);
            foreach (var supplier in supplierManager.GetAllSuppliers())
            {
                var mainName = supplier.Name;
                var supplierAliases = supplier.Aliases;
                // A supplier without aliases is skipped entirely, so its name is not a key and
                // NormalizeSupplierName returns it unchanged.
                if (supplierAliases.NullOrNothing())
                {
                    continue;
                }

                // Suppliers whose names differ only in case are merged. For example, "X" with
                // alias a and "x" with alias b give one key "X" with aliases {a, b}.
                if (aliases.TryGetValue(mainName, out var toUnion))
                {
                    toUnion.UnionWith(supplierAliases);
                }
                else
                {
                    aliases.Add(mainName, new HashSet<string>(supplierAliases, StringComparer.OrdinalIgnoreCase));
                }
            }

            var result = aliases.ToDictionary(item => item.Key, item => ContainsCollection<string>.Create(item.Value), StringComparer.OrdinalIgnoreCase);
            return result;
        }

        #endregion

        #region Internal

        /// <summary>
        /// Appends four option flags that ask for supplier parts, prices, stocks and parameters,
        /// keeping any options already on the request.
        /// </summary>
        private static void ProcessMpnOptions(RequestBase request)
        {
            request.Options.AddRange(new[]
            {
                "IncludeSupplierParts",
                "IncludeSupplierPrices",
                "IncludeSupplierStocks",
                "IncludeSupplierParameters",
            });
        }

        private async Task<BatchComponentIdRequest> GetBatchComponentIdRequestAsync(string vaultGuid, IEnumerable<ComponentGetInfo> components, bool includeCustomSuppliers)
        {
            // The extra-data manager is initialized, without forcing, before the extra parameter
            // ids are read, so the request can list the selected parameters.
            if (SupplyChainEntry.Instance.PartExtraDataManager != null)
            {
                await SupplyChainEntry.Instance.PartExtraDataManager.InitializeAsync(forced: false).ConfigureAwait(false);
            }
            var canGetExtraParameters = CanGetExtraParameters(out var extraParameters);
            var request = new BatchComponentIdRequest
            {
                VaultGuid = vaultGuid,
                ComponentsList = components.Select(component => new ComponentGetDetails
                {
                    ComponentGuid = component.ComponentGuid,
                    RevisionGuids = new List<string>(component.RevisionGuids ?? Enumerable.Empty<string>())
                }),
                Options =
                {
                    IncludeCustomSuppliers = includeCustomSuppliers,
                    IncludeParameters = true,
                    IncludeExtraParameters = canGetExtraParameters,
                    SelectedPartExtraParameters = extraParameters
                },
                Metadata = GetBomMetadata(),
            };
            return request;
        }

        /// <summary>
        /// True only when an enterprise vault exists and reports the merge-custom-offers feature.
        /// </summary>
        private static bool IsMergeCustomOffersFeatureSupported()
        {
            var enterpriseVault = EDP.Utils.GetDXPServerManager()?.GetEnterpriseVault();
            return enterpriseVault != null && enterpriseVault.IsFeatureSupported("MergeCustomOffersSupport");
        }

        /// <summary>
        /// True only when the extra-parameters capability is present and at least one parameter id
        /// exists. The out list can be null when there is no manager.
        /// </summary>
        private bool CanGetExtraParameters(out IList<string> extraParameters)
        {
            extraParameters = SupplyChainEntry.Instance.PartExtraDataManager?.GetExtraDataIds(new[] { PartExtraDataItemType.Parameter });
            return SupplyChainEntry.Instance.PartExtraDataManager?.HasPartExtraParametersCapability == true && extraParameters?.Any() == true;
        }

        /// <summary>
        /// Failures are wrapped in a SupplyChainException that keeps the inner exception. The call
        /// takes no cancellation token.
        /// </summary>
        private async Task<BatchComponentSupplyChainResult> GetBatchComponentSupplyChainResult(BatchComponentIdRequest request)
        {
            try
            {
                using (Repository.Logger.LogTiming(LogBenchmark, "GetPartChoicesFromVault"))
                {
                    var response = await SupplyChainEntry.Instance.ComponentSupplyChainManager.GetSupplyChainAsync(request).ConfigureAwait(false);
                    return response;
                }
            }
            catch (Exception e)
            {
                throw new SupplyChainException(e.Message, e);
            }
        }

        /// <summary>
        /// The alternate path for AvailableCurrencies; it reads the instance and currency manager
        /// with no null checks.
        /// </summary>
        private IEnumerable<string> GetAvailableCurrencies()
        {
           return SupplyChainEntry.Instance.CurrencyManager.GetAvailableCurrencies();
        }

        /// <summary>
        /// Builds the allowed-supplier set from available providers that manage supplier parts:
        /// their selected suppliers, normalized, or the provider's own name when none are selected.
        /// A non-null empty selection adds nothing, and providers of other kinds contribute
        /// nothing.
        /// </summary>
        private IContainsCollection<string> GetAllowedSuppliers()
        {
            SupplyChainEntry.EnsureVaultsInitialized();

            var partManager = SupplyChainEntry.Instance.PartManager;
            if (partManager == null)
            {
                // Null here means "no filter": IsSupplierAllowed and the MPN path both let every
                // supplier through.
                return null;
            }

            var result = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var partProvider in partManager.PartProviders)
            {
                if (!partProvider.IsAvailable())
                {
                    continue;
                }

                if (partProvider is ISupplierPartManager supplierPartManager)
                {
                    var selectedSuppliers = supplierPartManager.GetSelectedSuppliers();
                    if (selectedSuppliers != null)
                    {
                        result.AddRange(selectedSuppliers.Select(supplier => NormalizeSupplierName(supplier.Name)));
                    }
                    else
                    {
                        var providerName = partProvider.ProviderInfo.Name;

                        //ODBC remove, cannot add during DXP logic would restart in DXP2406
                        if (!providerName.Equals("ODBC", StringComparison.OrdinalIgnoreCase))
                            result.Add(providerName);
                    }
                }
            }

            // Sorted with the default string comparer, while membership is case-insensitive.
            return ContainsCollection<string>.Create(result.OrderBy(s => s));
        }

        /// <summary>
        /// Returns only active sources, sorted by name, refreshing from the server first if asked
        /// to. Returns null when there is no part manager.
        /// </summary>
        private IContainsCollection<PartSourceInfo> GetActivePartSources(bool refreshFromServer)
        {
            SupplyChainEntry.EnsureVaultsInitialized();

            var partManager = SupplyChainEntry.Instance.PartManager;
            if (partManager == null)
            {
                return null;
            }

            if (refreshFromServer)
            {
                partManager.RefreshPartSources();
            }

            var result = new ContainsCollection<PartSourceInfo>(partManager.PartsSources.Where(partSource => partSource.IsActive).Select(partSource => new PartSourceInfo(partSource.Name, partSource.Guid, ToBomPartSourceType(partSource.PartSourceType))).OrderBy(partSource => partSource.Name));
            return result;
        }

        /// <summary>
        /// A null result means the server gave nothing for the descriptor. Otherwise only the first
        /// manufacturer part and its first supplier link are used; any others are ignored.
        /// </summary>
        private IResult<IBomPartChoice> GetPartChoiceForSpnResult(PartsResult result, SupplierPartDescriptor descriptor, Func<IBomPartChoice> partChoiceFactory)
        {
            if (result == null)
            {
                return Result<IBomPartChoice>.Failed(new ItemSourceServerNotAvailableException());
            }

            var manufacturerPart = result.ManufacturerParts?.FirstOrDefault();
            var supplierPart = manufacturerPart?.SupplierLinks?.FirstOrDefault();
            if (supplierPart == null)
            {
                return Result<IBomPartChoice>.Failed(new SupplierPartNotFoundException(descriptor.SupplierName, descriptor.SupplierPartNumber));
            }

            var partChoice = partChoiceFactory();
            // Parameters are included only when the repository option for cloud parameters is on.
            partChoice.SetData(manufacturerPart, supplierPart, this.Repository.Options.IncludeCloudParameters);
            partChoice.Supplier = NormalizeSupplierName(partChoice.Supplier);
            return Result<IBomPartChoice>.Succeeded(partChoice);
        }

        /// <summary>
        /// A null result fails as server not available, while an empty manufacturer list succeeds
        /// with no choices. A part without supplier links gives one bare choice.
        /// </summary>
        private IResult<IEnumerable<IBomPartChoice>> GetPartChoicesForMpnResult(PartsResult result, IContainsCollection<string> allowedSuppliers, Func<IBomPartChoice> partChoiceFactory)
        {
            if (result == null)
            {
                return Result<IEnumerable<IBomPartChoice>>.Failed(new ItemSourceServerNotAvailableException());
            }

            if (result.ManufacturerParts.NullOrNothing())
            {
                return Result<IEnumerable<IBomPartChoice>>.Succeeded(Enumerable.Empty<IBomPartChoice>());
            }

            var partChoices = new List<IBomPartChoice>();
            foreach (var manufacturerPart in result.ManufacturerParts)
            {
                if (manufacturerPart.SupplierLinks.NullOrNothing())
                {
                    var partChoice = partChoiceFactory();
                    partChoice.SetData(manufacturerPart, this.Repository.Options.IncludeCloudParameters);

                    partChoices.Add(partChoice);
                    continue;
                }

                foreach (var supplierPart in manufacturerPart.SupplierLinks)
                {
                    var supplierName = NormalizeSupplierName(supplierPart.SupplierName);
                    // An offer is skipped only when its normalized name is not blank, the part is
                    // not from a custom source, and a non-null allowed set lacks the name. For
                    // example, a blank name or a null set always keeps the offer.
                    if (!string.IsNullOrWhiteSpace(supplierName) && !manufacturerPart.PartSourceType.FromCustomPartSource() &&
                        allowedSuppliers?.Contains(supplierName, StringComparer.OrdinalIgnoreCase) == false)
                    {
                        continue;
                    }

                    var partChoice = partChoiceFactory();
                    partChoice.SetData(manufacturerPart, supplierPart, this.Repository.Options.IncludeCloudParameters);
                    partChoice.Supplier = supplierName;

                    partChoices.Add(partChoice);
                }
            }

            return Result<IEnumerable<IBomPartChoice>>.Succeeded(partChoices);
        }

        /// <summary>
        /// Returns null for a blank project id; otherwise a single Source entry tags the request
        /// with the project.
        /// </summary>
        private IDictionary<string, string> GetBomMetadata()
        {
            if (string.IsNullOrWhiteSpace(Repository.ProjectUniqueId))
            {
                return null;
            }

            return new Dictionary<string, string>
            {
                ["Source"] = Repository.ProjectUniqueId
            };
        }

        /// <summary>
        /// Values not listed map to Unknown, as Unknown itself does.
        /// </summary>
        internal static Catalog.PartSourceType ToBomPartSourceType(Melnotro.Edp.SupplyChain.Contracts.PartProviders.PartSourceType partSourceType)
        {
            switch (partSourceType)
            {
                case Melnotro.Edp.SupplyChain.Contracts.PartProviders.PartSourceType.Unknown:
                    return Catalog.PartSourceType.Unknown;
                case Melnotro.Edp.SupplyChain.Contracts.PartProviders.PartSourceType.Files:
                    return Catalog.PartSourceType.Files;
                case Melnotro.Edp.SupplyChain.Contracts.PartProviders.PartSourceType.Odbc:
                    return Catalog.PartSourceType.Odbc;
                case Melnotro.Edp.SupplyChain.Contracts.PartProviders.PartSourceType.Csv:
                    return Catalog.PartSourceType.Csv;
            }

            return Catalog.PartSourceType.Unknown;
        }

        /// <summary>
        /// Asks for manufacturer parts with supplier data, limited by the filter to file-based
        /// sources and the provider whose GUID equals the enterprise vault's.
        /// </summary>
        private async Task<BatchPartsResult> GetParts(IEnumerable<PartDescriptor> partDescriptors, CancellationToken cancellationToken)
        {
            var request = new BatchPartsRequest
            {
                Descriptors = partDescriptors.ToList(),
                Metadata = GetBomMetadata()
            };

            ProcessMpnOptions(request);

            // Read once before the filter is built, so the closure compares against this snapshot
            // using ordinal, case-sensitive equality.
            var enterpriseVaultGuid = DXP.Edms.GetDxpServerManager()?.GetEnterpriseVault()?.GetVaultGUID();
            request.ProviderFilter = new PartProviderFilter(partProvider => partProvider.PartSourceType == Melnotro.Edp.SupplyChain.Contracts.PartProviders.PartSourceType.Files || (!string.IsNullOrEmpty(enterpriseVaultGuid) && string.Equals(enterpriseVaultGuid, partProvider.ProviderInfo.Guid)));

            var result = await SupplyChainEntry.Instance.PartManager.GetAsync(request, cancellationToken).ConfigureAwait(false);
            return result;
        }

        /// <summary>
        /// Returns null when there is no extra-data manager. Parts whose data came back null are
        /// left out, so a missing entry means no lifecycle information.
        /// </summary>
        private async Task<Dictionary<MpnItem, ILifecycleIds>> GetPartsLifecycles(IEnumerable<PartDescriptor> partDescriptors, CancellationToken cancellationToken)
        {
            var extraDataManager = SupplyChainEntry.Instance.PartExtraDataManager;
            if (extraDataManager == null)
            {
                return null;
            }

            var partKeys = partDescriptors.Select(descriptor => new Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData.ManufacturerPartKey(descriptor.Manufacturer, descriptor.PartNumber)).ToList();
            var parts = await extraDataManager.GetPartsData(partKeys, forceIncludeSupplierData: false, cancellationToken).ConfigureAwait(false);
            var result = new Dictionary<MpnItem, ILifecycleIds>();
            foreach (var key in parts)
            {
                if (key.Value != null)
                {
                    var mpnItem = new MpnItem(key.Key.ManufacturerName, key.Key.Mpn);

                    // Each provider lifecycle pair becomes a LifecycleId; the result is keyed by
                    // an MpnItem built from the returned key.
                    var lifecycles = key.Value.Lifecycles.Select(l => new LifecycleId(l.ProviderId, l.LifecycleId));
                    result[mpnItem] = new LifecycleIds(lifecycles);
                }
            }

            return result;
        }
        #endregion

        /// <summary>
        /// Holds the fixed tag family GUID passed to the vault in GetRevisionComponentTypes.
        /// </summary>
        private static class TagFamilyGuid
        {
            public const string ComponentType = "4D9E8D0B-5C9B-43FD-8668-DD6BDD97C109";
        }
    }
}
