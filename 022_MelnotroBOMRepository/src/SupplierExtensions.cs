/*
 * Copies supply-chain part data onto a BOM part choice, and reads name/value parameters from vault
 * items and item revisions. The three-argument SetData fills the manufacturer fields first and the
 * supplier fields second. It then recomputes SupplierSource from both parts, because the
 * manufacturer-only pass had computed it with no supplier. Lifecycle status ids are mapped through
 * a fixed table, and anything not in the table becomes Unknown. A guard throws when the supply
 * chain has no part manager or no part providers.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.BOM.Catalog;
using Melnotro.Dxp.Classes;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch;
using Rt_EDMS;
using PartLifecycle = Melnotro.Edp.SupplyChain.Contracts.Dto.PartLifecycle;

namespace Melnotro.BOM.Repository
{
    internal static class SupplierExtensions
    {
        /// <summary>
        /// Pairs each parameter name with its value and drops pairs whose name is null, empty or
        /// whitespace, so callers never get a blank key.
        /// </summary>
        public static IEnumerable<KeyValuePair<string, string>> Parameters(this IULB_Item item)
            => item.GetParameterCount().GetEnumerable(i => new KeyValuePair<string, string>(item.GetParameterName(i), item.GetParameterValue(i)))
            .Where(p => !string.IsNullOrWhiteSpace(p.Key));

        /// <summary>
        /// Same as the item overload, but reads the parameters of a revision.
        /// </summary>
        public static IEnumerable<KeyValuePair<string, string>> Parameters(this IULB_ItemRevision revision)
            => revision.GetParameterCount().GetEnumerable(i => new KeyValuePair<string, string>(revision.GetParameterName(i), revision.GetParameterValue(i)))
            .Where(p => !string.IsNullOrWhiteSpace(p.Key));

        /// <summary>
        /// One entry per manufacturer status that has a BOM counterpart; ToBomLifecycleStatusId
        /// falls back to Unknown for anything missing here.
        /// </summary>
        private static readonly Dictionary<ManufacturerLifecycleStatusId, BomLifecycleStatusId> SupplyChainLifecycleStatusIdDict = new()
        {
            [ManufacturerLifecycleStatusId.Unknown] = BomLifecycleStatusId.Unknown,
            [ManufacturerLifecycleStatusId.Active] = BomLifecycleStatusId.Active,
            [ManufacturerLifecycleStatusId.Nrnd] = BomLifecycleStatusId.Nrnd,
            [ManufacturerLifecycleStatusId.Obsolete] = BomLifecycleStatusId.Obsolete,
            [ManufacturerLifecycleStatusId.Preview] = BomLifecycleStatusId.Preview,
            [ManufacturerLifecycleStatusId.Discontinued] = BomLifecycleStatusId.Discontinued
        };

        /// <summary>
        /// Any status value not in the table, such as a value added to the enum later, maps to
        /// BomLifecycleStatusId.Unknown instead of throwing.
        /// </summary>
        public static BomLifecycleStatusId ToBomLifecycleStatusId(this ManufacturerLifecycleStatusId lifecycleStatusId) =>
            SupplyChainLifecycleStatusIdDict.TryGetValue(lifecycleStatusId, out var statusId)
                ? statusId
                : BomLifecycleStatusId.Unknown;

        private static ILifecycleIds ToLifecycles(this IEnumerable<PartLifecycle> partLifecycles)
        {
            // When the part has no lifecycle list, the null-conditional passes null to
            // LifecycleIds rather than an empty sequence.
            return new LifecycleIds(partLifecycles?.Select(lc => new LifecycleId(lc.ProviderId, lc.LifecycleId)));
        }

        public static void SetData(this IBomPartChoice partChoice, ManufacturerPart manufacturerPart, bool includeParameters)
        {
            partChoice.Manufacturer = manufacturerPart.Manufacturer;
            // Null aliases become an empty sequence, so readers of ManufacturerAliases need no
            // null check; the datasheet list below follows the same rule.
            partChoice.ManufacturerAliases = manufacturerPart.ManufacturerAliases?.InternItems() ?? Enumerable.Empty<string>();
            partChoice.ManufacturerPartNo = manufacturerPart.PartNumber;
            // Computed here with no supplier part; the overload that also takes a SupplierPart
            // overwrites this value.
            partChoice.SupplierSource = PartUtils.GetSupplierSource(manufacturerPart, null);
            partChoice.PartSourceType = SupplierDataProvider.ToBomPartSourceType(manufacturerPart.PartSourceType);
            partChoice.Description = manufacturerPart.Description;
            partChoice.ProviderName = manufacturerPart.ProviderInfo?.Name;
            partChoice.ProviderGuid = manufacturerPart.ProviderInfo?.Guid;
            partChoice.LifecycleStatusId = manufacturerPart.LifecycleStatusId.ToBomLifecycleStatusId();
            partChoice.LifecycleStatus = manufacturerPart.LifecycleStatusName;
            partChoice.Lifecycles = manufacturerPart.Lifecycles.ToLifecycles();
            partChoice.ProductPhotoUrl = manufacturerPart.ImageUrl;
            // Packaging entries are joined with "; ", so ["Tape", "Reel"] becomes "Tape; Reel"; a
            // null list leaves the field null.
            partChoice.ManufacturerPackaging = JoinStringList(manufacturerPart.Packaging);
            partChoice.VaultRank = manufacturerPart.Rank;
            partChoice.Datasheets = (manufacturerPart.DatasheetUrls?.InternItems()) ?? Enumerable.Empty<string>();
            // Only native provider parts set AlnevioId; for other providers the existing value is
            // left unchanged.
            if (manufacturerPart.ProviderInfo?.SourceType == PartProviderType.Native)
            {
                // Parts from the native part provider also get their id assigned
                partChoice.AlnevioId = manufacturerPart.Id;
            }
            if (includeParameters)
            {
                // Grouping by name and keeping the first entry stops ToDictionary from throwing on
                // duplicate names: two "Voltage" entries keep only the first value. A null
                // parameter list yields an empty dictionary.
                var parameters = manufacturerPart.Parameters?
                    .GroupBy(i => i.Name)
                    .Select(group => group.First())
                    .ToDictionary(p => p.Name, p => p.Value) ?? new Dictionary<string, string>();
                partChoice.Parameters.SetParameters(parameters, true);
            }
        }

        public static void SetData(this IBomPartChoice partChoice, ManufacturerPart manufacturerPart, SupplierPart supplierPart, bool includeParameters)
        {
            // The manufacturer pass must run first. The supplier pass and the two assignments
            // after it then overwrite or add to what it set.
            partChoice.SetData(manufacturerPart, includeParameters);
            partChoice.SetData(supplierPart);
            // Recomputed now that the supplier part is known, replacing the value the
            // manufacturer-only pass derived from null.
            partChoice.SupplierSource = PartUtils.GetSupplierSource(manufacturerPart, supplierPart);
            partChoice.PartSourceType = SupplierDataProvider.ToBomPartSourceType(manufacturerPart.PartSourceType);
        }

        public static void SetData(this IBomPartChoice partChoice, SupplierPart supplierPart)
        {
            partChoice.Supplier = supplierPart.SupplierName;
            partChoice.SupplierPartNo = supplierPart.SupplierPartNumber;
            // The position is always reset to 0, whatever the part choice held before.
            partChoice.SupplierPosition = 0;
            partChoice.AvailableQuantity = supplierPart.AvailableQuantity;
            partChoice.Currency = supplierPart.Currency;
            // Both currency fields start as the supplier's currency.
            partChoice.OriginalCurrency = supplierPart.Currency;
            partChoice.SupplierUrl = supplierPart.SupplierUrl;
            partChoice.SupplierPackaging = JoinStringList(supplierPart.Packaging);
            partChoice.LastUpdatedAt = supplierPart.LastUpdatedAt;
            partChoice.LastUpdated = supplierPart.LastUpdated;
            partChoice.OfferId = supplierPart.OfferId;

            // With no price breaks, the scalar fields above are still set and the existing
            // PriceBreak collection is left as it is.
            if (supplierPart.PriceBreaks == null) return;
            // Breaks are appended in ascending quantity, so quantities 100, 1 and 10 are added as
            // 1, 10 and 100. The collection is not cleared first.
            foreach (var priceBreak in supplierPart.PriceBreaks.OrderBy(pb => pb.Quantity))
            {
                var pb = BomCatalog.Factory.CreatePriceBreak(priceBreak.Quantity, System.Convert.ToDouble(priceBreak.Price), priceBreak.Location);
                partChoice.PriceBreak.Add(pb);
            }
        }

        public static void ThrowIfNoSuppliersInstalled(this Edp.SupplyChain.Contracts.ISupplyChain supplyChain)
        {
            // Throws NoSuppliersInstalledException when there is no part manager, or when
            // NullOrNothing reports its provider list.
            if (supplyChain.PartManager == null || supplyChain.PartManager.PartProviders.NullOrNothing())
            {
                throw new NoSuppliersInstalledException();
            }
        }

        /// <summary>
        /// Returns null, not an empty string, for a null list, so callers can tell "no data" apart
        /// from "no entries".
        /// </summary>
        private static string JoinStringList(IEnumerable<string> source) => source != null
            ? string.Join("; ", source)
            : null;
    }
}
