/*
 * Shared helpers for the part search views: text filtering, picking a search keyword from
 * component parameters, reading the user name on the UI thread, and converting part choice info.
 * They also decide whether and how custom supplier offers merge into a part's supplier list. The
 * merge check combines the enterprise vault's feature support with the part manager's setting, and
 * GetAllSupplierParts depends on both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Melnotro.Edp.Classes.Vault;
using Melnotro.Edp.PartSearch.Engine.Interfaces;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;
using Rt_EDMS;

namespace Melnotro.Edp.PartSearch.Views.Common
{
    public static class Utils
    {
        /// <summary>
        /// IsMergeCustomOffersFeatureSupported returns false for this vault GUID before any vault
        /// lookup.
        /// </summary>
        public const string ContentVaultGuid = "B7D15EC3-160A-466F-A46C-7801FE6295A7";

        /// <summary>
        /// Resolved from the service factory on every access.
        /// </summary>
        private static IDxpHelper DxpHelper => ServiceFactory.Instance.GetDxpHelper();

        /// <summary>
        /// A null or empty filter matches everything. Otherwise it is a case-insensitive substring
        /// test, so "sist" matches "Resistor".
        /// </summary>
        public static bool Filter(string source, string filter)
        {
            if (string.IsNullOrEmpty(filter))
            {
                return true;
            }

            return source.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        public static string GetSearchKeywordFromComponentParameters(IDictionary<string, string> componentParameters)
        {
            if (componentParameters == null || !DxpHelper.IsServiceAvailable())
                return string.Empty;

            // Suggested parameter names are tried in their given order, and the first one with a
            // non-blank value wins. With names Value then Comment and parameters {comment: 10k},
            // the result is 10k. An unmatched name yields a default pair whose null value is
            // skipped.
            foreach (var suggestedKeywordParameter in DxpHelper.GetSuggestedKeywordParameters())
            {
                var paramValue = componentParameters.FirstOrDefault(param => suggestedKeywordParameter.Equals(param.Key, StringComparison.OrdinalIgnoreCase)).Value;
                if (!string.IsNullOrWhiteSpace(paramValue))
                    return paramValue;
            }
            return string.Empty;
        }

        public static string GetUserName()
        {
            string userName = null;

            // Invoke runs synchronously on the UI dispatcher, so the caller blocks until the name
            // is read and can call this from any thread.
            Application.Current.Dispatcher.Invoke(() => { userName = DxpHelper.GetUserName(); });

            return userName;
        }

        public static bool IsMergeCustomOffersFeatureSupported(string vaultGuid)
        {
            if (string.IsNullOrEmpty(vaultGuid))
            {
                return false;
            }

            if (string.Equals(vaultGuid, ContentVaultGuid, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            // The vault must be found, must be non-null and must report the
            // MergeCustomOffersSupport feature.
            return VaultUtils.TryGetVaultByGuid(vaultGuid, out IEDMS_Vault vault, out _)
                && vault != null
                && vault.IsFeatureSupported("MergeCustomOffersSupport");
        }
        
        /// <summary>
        /// A missing rank becomes 0, and custom supplier parts with a non-empty part choice GUID
        /// become sub-record GUIDs.
        /// </summary>
        public static Engine.Interfaces.PartChoice.PartChoice ConvertToPartChoice(ManufacturerPartWithPartChoiceInfo partChoiceInfo)
        {
            var partChoice = new Engine.Interfaces.PartChoice.PartChoice
            {
                RelatedPart = null,
                RecordGuid = partChoiceInfo.PartChoiceGuid,
                ManagedPartGuid = partChoiceInfo.ManagedPartGuid,
                PartSourceGuid = partChoiceInfo.ProviderInfo?.Guid,
                PartId = partChoiceInfo.Id,
                Manufacturer = partChoiceInfo.Manufacturer,
                PartNumber = partChoiceInfo.PartNumber,
                Description = partChoiceInfo.Description,
                Rank = partChoiceInfo.Rank ?? 0
            };

            if (partChoiceInfo.CustomSupplierParts?.Any() == true)
            {
                 var subRecordGuids = partChoiceInfo
                    .CustomSupplierParts.Select(i => i.PartChoiceGuid)
                    .Where(j => !string.IsNullOrEmpty(j));
                partChoice.SubRecordGuids.AddRange(subRecordGuids);          
            }
            return partChoice;
        }

        public static bool IsMergeCustomOffersFeatureSupported()
        {
            // A null anywhere along the server manager, vault or GUID chain reaches the overload
            // as null and gives false.
            return IsMergeCustomOffersFeatureSupported(EDP.Utils.GetDXPServerManager()?.GetEnterpriseVault()?.GetVaultGUID());
        }

        public static bool IsMergeCustomOffersEnabled()
        {
            return SupplyChainEntry.Instance.PartManager?.IsCustomOffersMergeEnabled ?? false;
        }

        public static List<SupplierPart> GetAllSupplierParts(this ManufacturerPart part)
        {
            var allSupplierParts = new List<SupplierPart>();
            // Merging needs both the vault feature and the part manager's setting; a missing part
            // manager counts as disabled.
            bool mergeCustomOffersEnabled = IsMergeCustomOffersFeatureSupported() && IsMergeCustomOffersEnabled();

            var supplierParts = part.SupplierLinks?.ToList() ?? new List<SupplierPart>();

            if (!mergeCustomOffersEnabled)
            {
                return supplierParts;
            }

            var customParts = new List<SupplierPart>();
            var parts = new List<SupplierPart>();

            // Stub entries are dropped. Entries from the fixed part source GUID are kept apart in
            // parts and end up in the unsorted tail in both branches.
            foreach (var customCatalogPart in part.CustomSupplierParts)
            {
                if (!customCatalogPart.IsStub)
                {
                    if (string.Equals(customCatalogPart.PartSourceGuid, "7A819525-F41E-4ADC-9CD0-9D9FA8B5FCE8", StringComparison.OrdinalIgnoreCase))
                        parts.Add(customCatalogPart);
                    else
                        customParts.Add(customCatalogPart);
                }
            }

            IEnumerable<SupplierPart> first;
            IEnumerable<SupplierPart> second;

            // For custom catalog or Melnotro parts the custom offers lead; otherwise the part's
            // own links lead, followed by the custom ones.
            if (part.PartSourceType == PartSourceType.CustomCatalog || part.ProviderInfo.SourceType == PartProviderType.Melnotro)
            {
                first = customParts;
                second = supplierParts.Concat(parts);
            }
            else // We always add <Melnotro> entries as second
            {  
                first = supplierParts.Concat(customParts);
                second = parts;
            }

            // Only the first group is sorted by supplier name, and OrderBy is stable. For a
            // regular part with links [B, A], custom offer [C] and fixed-source entry [D], the
            // first group sorts to [A, B, C], giving [A, B, C, D]. A custom catalog part with the
            // same input gives [C, B, A, D].
            allSupplierParts.AddRange(first.OrderBy(sp => sp.SupplierName));
            allSupplierParts.AddRange(second);

            return allSupplierParts;
        }
    }
}
