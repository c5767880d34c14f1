/*
 * Loads dynamic supply-chain data (manufacturer parts with their supplier offers) for one
 * component or a batch from a vault, and maps it into the supply-chain contract results. Each
 * public GetSupplyChain overload sends its components to LoadComponentDynamicData, directly or
 * through the async wrapper. That method chooses between the part-choices client and the
 * part-catalog client based on the vault GUID. SingleResult and BatchResult then flatten the data
 * through Convert and CreateManufacturerPart, which call the supplier-part, custom-part,
 * price-break and stock mappers. The vault and live session id are read from Config on each use
 * rather than cached, and CanChangePartChoices answers access questions against the same vault.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Dxp.Classes;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto.Batch;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Services.PartCatalog.Contracts.Dto.DynamicData;
using CancellationToken = System.Threading.CancellationToken;
using ManufacturerPartWithPartChoiceInfo = Melnotro.Edp.SupplyChain.Contracts.Dto.ManufacturerPartWithPartChoiceInfo;
using SupplierPart = Melnotro.Edp.SupplyChain.Contracts.Dto.SupplierPart;
using CustomSupplierPart = Melnotro.Edp.SupplyChain.Contracts.Dto.CustomSupplierPart;
using ComponentGetDetails = Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto.ComponentGetDetails;

namespace Melnotro.Edp.SupplyChain.Afs
{
    /// <summary>
    /// Holds only the vault id as state, so instances carry no cached vault or session and pick up
    /// configuration changes between calls.
    /// </summary>
    public class VaultSupplyChainManager : IComponentSupplyChainManager, IHasVaultId
    {
        public VaultId VaultId { get; }

        /// <summary>
        /// Resolves the vault from configuration on every call and may yield null, which
        /// CanChangePartChoices treats as having no access.
        /// </summary>
        protected IVaultItem Vault()
        {
            return Config.Vaults.GetVault(VaultId);
        }

        /// <summary>
        /// Read from configuration on each access, so two uses within one load can see different
        /// values if the configuration changes in between.
        /// </summary>
        protected string LiveSessionId => Config.Vaults.LiveSessionId;
        
        public VaultSupplyChainManager(VaultId vaultId)
        {
            VaultId = vaultId;
        }

        /// <summary>
        /// Wraps the single component in a one-element array so the batch loader can be reused, and
        /// a null load result becomes an empty result object.
        /// </summary>
        public PartsWithPartChoiceInfoResult GetSupplyChain(ComponentIdRequest request)
        {
            var data = LoadComponentDynamicData(new[] { request.Component }, request.Options, request.Metadata);
            return data != null ? SingleResult(data) : PartsWithPartChoiceInfoResult.CreateEmpty();
        }

        /// <summary>
        /// ConfigureAwait(false) keeps the continuation from resuming on the caller's
        /// synchronization context, and the empty-versus-mapped choice matches the synchronous
        /// overload.
        /// </summary>
        public async Task<PartsWithPartChoiceInfoResult> GetSupplyChainAsync(ComponentIdRequest request)
        {
            var data = await LoadComponentDynamicDataAsync(new[] { request.Component }, request.Options, request.Metadata)
                .ConfigureAwait(false);
            return data == null ? PartsWithPartChoiceInfoResult.CreateEmpty() : SingleResult(data);
        }

        /// <summary>
        /// Loads all requested components in one call, then splits the returned data per component
        /// in BatchResult.
        /// </summary>
        public BatchComponentSupplyChainResult GetSupplyChain(BatchComponentIdRequest request)
        {
            var data = LoadComponentDynamicData(request.ComponentsList, request.Options, request.Metadata);
            return data != null ? BatchResult(data) : BatchComponentSupplyChainResult.CreateEmpty();
        }

        public async Task<BatchComponentSupplyChainResult> GetSupplyChainAsync(BatchComponentIdRequest request)
        {
            var data = await LoadComponentDynamicDataAsync(request.ComponentsList, request.Options, request.Metadata)
                .ConfigureAwait(false);
            return data == null ? BatchComponentSupplyChainResult.CreateEmpty() : BatchResult(data);
        }

        /// <summary>
        /// TotalFound counts the flattened manufacturer parts across every data item, so two items
        /// holding 3 and 2 parts give 5.
        /// </summary>
        private static PartsWithPartChoiceInfoResult SingleResult(IEnumerable<ComponentDynamicData> data)
        {
            var supplyChain = Convert(data);
            return new PartsWithPartChoiceInfoResult
            {
                ManufacturerPartsPartChoiceInfo = supplyChain,
                TotalFound = supplyChain.Count
            };
        }

        /// <summary>
        /// Items whose ManufacturerParts is null are skipped rather than failing, and the parts
        /// keep the order of their source items.
        /// </summary>
        private static IList<ManufacturerPartWithPartChoiceInfo> Convert(IEnumerable<ComponentDynamicData> source)
        {
            return source
                    .Where(item => item.ManufacturerParts != null)
                    .SelectMany(item => item.ManufacturerParts, (item, part) => CreateManufacturerPart(part))
                    .ToList();
        }

        /// <summary>
        /// Copies one catalog manufacturer part into the contract type, casting enum fields by
        /// numeric value. The supplierLinks list is assigned before it is filled, so the object and
        /// the local variable refer to the same list.
        /// </summary>
        private static ManufacturerPartWithPartChoiceInfo CreateManufacturerPart(
            Services.PartCatalog.Contracts.Dto.DynamicData.ManufacturerPartWithPartChoiceInfo manufacturerPart)
        {
            var supplierLinks = new List<SupplierPart>();
            var type = new ManufacturerPartWithPartChoiceInfo
            {
                ProviderInfo = GetProviderInfo(manufacturerPart),
                PartSourceName = manufacturerPart.PartSourceName,
                PartSourceType = (Contracts.PartProviders.PartSourceType)manufacturerPart.PartSourceType,
                ManagedPartGuid = manufacturerPart.ManagedPartGuid,

                Id = manufacturerPart.PartId,
                Manufacturer = manufacturerPart.ManufacturerName,
                PartNumber = manufacturerPart.Mpn,
                Description = manufacturerPart.Description,
                Category = Utils.GetCategory(manufacturerPart.Category, manufacturerPart.CategoryHierarchy),
                ImageUrl = manufacturerPart.ProductPhotoUrl,
                DatasheetUrls = manufacturerPart.SupportingDocuments?.ToList(),
                Parameters = Utils.GetParameters(manufacturerPart.Parameters),
                ExtraParameters = Utils.GetExtraParameters(manufacturerPart.ExtraParameters),
                Lifecycles = Utils.GetLifecycles(manufacturerPart.Lifecycles),
                LifecycleStatusId = GetLifecycleStatusId(manufacturerPart.LifeCycleStatusId),
                ManufacturerAliases = (IList<string>)manufacturerPart.ManufacturerAliases,
                Packaging = manufacturerPart.Packaging?.ToList(),
                Rank = manufacturerPart.Rank,
                SupplierLinks = supplierLinks,
                FailedDistributorApis = manufacturerPart.FailedDistributorApis?.ToList(),

                PartChoiceGuid = manufacturerPart.PartChoiceGuid,
                Type = (Contracts.PartProviders.PartChoiceType)manufacturerPart.Type,
                DetailsUrl = manufacturerPart.ProductUrl
            };
            // SupplierPartsCount is set only when supplier parts exist, so four supplier parts
            // give 4, and a null collection leaves the property at its default.
            if (manufacturerPart.SupplierParts != null)
            {
                supplierLinks.AddRange(manufacturerPart.SupplierParts.Select(GetSupplierPart));
                type.SupplierPartsCount = supplierLinks.Count;
            }
            if (manufacturerPart.CustomSupplierParts != null)
                type.CustomSupplierParts.AddRange(manufacturerPart.CustomSupplierParts.Select(GetSupplierCustomPart));
            type.SupplierLinks = supplierLinks;
            return type;
        }

        /// <summary>
        /// Looks up the provider through the shared SupplyChainEntry part manager by the part's
        /// source GUID.
        /// </summary>
        private static Contracts.PartProviders.PartProviderInfo GetProviderInfo(Services.PartCatalog.Contracts.Dto.DynamicData.ManufacturerPart manufacturerPart)
        {
            var partSourceGuid = manufacturerPart.PartSourceGuid;
            return Contracts.SupplyChainEntry.Instance.PartManager.GetPartProviderInfoByGuid(partSourceGuid);
        }
        
        /// <summary>
        /// The supplier's Sku becomes SupplierPartNumber, and price breaks and stocks are built by
        /// the helpers below, which turn null collections into empty arrays.
        /// </summary>
        private static SupplierPart GetSupplierPart(Services.PartCatalog.Contracts.Dto.DynamicData.SupplierPart supplierPart)
        {
            return new SupplierPart
            {
                SupplierName = supplierPart.SupplierName,
                SupplierPartNumber = supplierPart.Sku,
                PriceBreaks = GetPriceBreaks(supplierPart),
                AvailableQuantity = supplierPart.AvailableQuantity,
                SupplierUrl = supplierPart.SupplierUrl,
                Currency = supplierPart.Currency,
                LastUpdatedAt = supplierPart.LastUpdatedAt,
                LastUpdated = supplierPart.LastUpdated,
                Packaging = (IList<string>)supplierPart.Packaging,
                Stocks = GetStocks(supplierPart),
                OfferId = supplierPart.OfferId
            };
        }

        /// <summary>
        /// The custom part is accepted by the SupplierPart helpers, so prices and stocks map the
        /// same way. Unlike GetSupplierPart, it copies the part-choice and part-source GUIDs and no
        /// OfferId.
        /// </summary>
        private static CustomSupplierPart GetSupplierCustomPart(Services.PartCatalog.Contracts.Dto.DynamicData.CustomSupplierPart customSupplierPart)
        {
            return new CustomSupplierPart
            {
                SupplierName = customSupplierPart.SupplierName,
                SupplierPartNumber = customSupplierPart.Sku,
                PriceBreaks = GetPriceBreaks(customSupplierPart),
                AvailableQuantity = customSupplierPart.AvailableQuantity,
                SupplierUrl = customSupplierPart.SupplierUrl,
                Currency = customSupplierPart.Currency,
                LastUpdatedAt = customSupplierPart.LastUpdatedAt,
                LastUpdated = customSupplierPart.LastUpdated,
                Packaging = (IList<string>)customSupplierPart.Packaging,
                Stocks = GetStocks(customSupplierPart),

                PartChoiceGuid = customSupplierPart.PartChoiceGuid,
                PartSourceGuid = customSupplierPart.PartSourceGuid
            };
        }

        /// <summary>
        /// Null maps to Unknown, and any other value is cast without a range check, so a number
        /// with no named member passes through as an unnamed enum value.
        /// </summary>
        private static ManufacturerLifecycleStatusId GetLifecycleStatusId(int? source)
        {
            return source == null ? ManufacturerLifecycleStatusId.Unknown : (ManufacturerLifecycleStatusId)source.Value;
        }

        /// <summary>
        /// A null PriceItems gives a fixed-size empty array rather than a list, and each item's
        /// BreakQuantity becomes the break's Quantity.
        /// </summary>
        private static IList<PriceBreak> GetPriceBreaks(Services.PartCatalog.Contracts.Dto.DynamicData.SupplierPart supplierPart)
        {
            return supplierPart.PriceItems == null ? new PriceBreak[0] : 
                supplierPart.PriceItems.Select(item => new PriceBreak
                {
                    Quantity = item.BreakQuantity,
                    Price = item.Price,
                    Currency = item.Currency,
                    Location = item.Location
                }).ToList();
        }

        /// <summary>
        /// A null StockItems gives an empty array, and each stock takes its Location from the
        /// item's LocationName.
        /// </summary>
        private static IList<Stock> GetStocks(Services.PartCatalog.Contracts.Dto.DynamicData.SupplierPart supplierPart)
        {
            return supplierPart.StockItems == null ? new Stock[0] : 
                supplierPart.StockItems.Select(item => new Stock
                {
                    Quantity = item.Quantity,
                    Location = item.LocationName
                }).ToList();
        }

        /// <summary>
        /// Each data item becomes its own result, keyed by component and revision GUID. Running
        /// SingleResult on a one-element list makes TotalFound count only that component's parts.
        /// </summary>
        private BatchComponentSupplyChainResult BatchResult(IEnumerable<ComponentDynamicData> data)
        {
            ComponentSupplyChainResult DynamicDataToSupplyChainResult(ComponentDynamicData dynamicData) => 
                new ComponentSupplyChainResult(dynamicData.ComponentGuid, dynamicData.ComponentRevisionGuid,
                    SingleResult(new List<ComponentDynamicData> {dynamicData}));
                
            return new BatchComponentSupplyChainResult
            {
                Results = data.Select(DynamicDataToSupplyChainResult).ToList()
            };
        }

        /// <summary>
        /// Builds catalog options from the request options, metadata and live session id, then
        /// loads through one of two clients depending on the vault's GUID.
        /// </summary>
        private IEnumerable<ComponentDynamicData> LoadComponentDynamicData(IEnumerable<ComponentGetDetails> components,
            SupplyChainRequestOptions options,
            IDictionary<string, string> metadata)
        {
            var vault = Vault();
            var partCatalogOptions = PartCatalogOptions.ForComponentDynamicData(options, metadata, LiveSessionId);

            // In this branch the full component details are converted to DTOs and the async
            // part-choices call is blocked on through AsyncHelper.RunSync, with no cancellation.
            if (EDP.Utils.IsPCLControlSupported(VaultId.VaultGuid))
            {
                var componentsDto = components?.Select(Utils.ToDto);
                var results = AsyncHelper.RunSync(() =>
                        vault.PartChoicesClient.GetComponentDynamicDataAsync(
                            vault.SessionId, LiveSessionId, componentsDto, partCatalogOptions, CancellationToken.None)
                    )
                    .Results;
                return results;
            }
            else
            {
                // In this branch only component GUIDs are sent, and other details of
                // ComponentGetDetails are not passed to the catalog client.
                var guids = components.Select(item => item.ComponentGuid);
                // Without a session id an empty sequence is returned instead of null, so callers
                // build a result with zero parts rather than calling CreateEmpty.
                if (!string.IsNullOrEmpty(vault?.SessionId))
                {
                    var results = vault.PartCatalogClient.GetComponentDynamicData(guids, partCatalogOptions);
                    return results;
                }

                return Enumerable.Empty<ComponentDynamicData>();
            }
        }

        /// <summary>
        /// Queues the synchronous loader with Task.Factory.StartNew on the current task scheduler.
        /// It takes no cancellation token, so blocking in the loader occupies that worker thread.
        /// </summary>
        private Task<IEnumerable<ComponentDynamicData>> LoadComponentDynamicDataAsync(
            IEnumerable<ComponentGetDetails> components,
            SupplyChainRequestOptions options, IDictionary<string, string> metadata)
        {
            return Task.Factory.StartNew(() => LoadComponentDynamicData(components, options, metadata));
        }
        
        /// <summary>
        /// Asks the catalog client for access entries and requires every item GUID to have an entry
        /// with CanChange set. Entries are matched case-insensitively, so items A and B with only A
        /// changeable give false, and an empty item list gives true.
        /// </summary>
        public bool CanChangePartChoices(string vaultGuid, IEnumerable<string> itemGuids)
        {
            var vault = Vault();
            if (vault == null) return false;
            var accessList = vault.PartCatalogClient.CanChangePartChoices(itemGuids);
            return itemGuids.All(guid => accessList.Any(access => access.ComponentGuid.Equals(guid, StringComparison.OrdinalIgnoreCase) && access.CanChange));
        }
    }
}
