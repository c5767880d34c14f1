/*
 * Extension helpers for catalog objects. They derive an item type for repository components, test
 * part choices and solutions for manufacturer or supplier data, and match part choices by
 * manufacturer and part number. Manufacturer matching works on name sets: GetManufacturerNames
 * widens one name to every name carried by part choices that share it. ForManufacturerMpn and
 * GroupByManufacturerMpn then compare such sets by overlap, together with a case-insensitive
 * normalized part number. The remaining helpers read or write vault GUIDs through the item's vault
 * supply info, or cast interfaces to their concrete classes.
 */
#region References

using Melnotro.BOM;
using Melnotro.BOM.Catalog;
using Melnotro.BOM.Repository;
using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace Melnotro.ActiveBOM.Catalog
{
    public static class Extensions
    {
        public static BomItemType GetItemType(this IBomRepositoryComponent component)
        {
            var itemType = component.ItemType.ToEnum(true, BomItemType.NotSet);

            // When the stored type yields NotSet, the type is inferred instead: vault-linked
            // components become Standard, and all others become Custom.
            if (itemType == BomItemType.NotSet)
                itemType = component.LinkedToVault() ? BomItemType.Standard : BomItemType.Custom;
            return itemType;
        }

        #region PartChoice

        /// <summary>
        /// Returns true if the part choice has a rank. A rank is typically an integer between 0 and 2.
        /// </summary>
        public static bool HasRank(this IActiveBomPartChoice partChoice)
        {
            // Only 0, 1 and 2 count as ranks, so -1 or 3 both return false.
            return partChoice.Rank >= 0 && partChoice.Rank <= 2;
        }

        #endregion

        #region Solution

        public static bool HasManufacturerData(this IActiveBomSolution solution)
        {
            // Both fields must be present, and a whitespace-only value counts as missing.
            return !string.IsNullOrWhiteSpace(solution.Manufacturer)
                && !string.IsNullOrWhiteSpace(solution.ManufacturerPartNo);
        }

        /// <summary>
        /// A part choice has manufacturer data as a solution has: manufacturer and part number.
        /// </summary>
        public static bool HasManufacturerData(this IActiveBomPartChoice partChoice)
        {
            return !string.IsNullOrWhiteSpace(partChoice.Manufacturer)
                && !string.IsNullOrWhiteSpace(partChoice.ManufacturerPartNo);
        }

        /// <summary>
        /// A part choice has supplier data when supplier and supplier part number are both set.
        /// </summary>
        public static bool HasSupplierData(this IActiveBomPartChoice partChoice)
        {
            return !string.IsNullOrWhiteSpace(partChoice.Supplier)
                && !string.IsNullOrWhiteSpace(partChoice.SupplierPartNo);
        }

        /// <summary>
        /// Whole days since the part choice's data was read; null when it was never read.
        /// </summary>
        public static int? AgeInDays(this IActiveBomPartChoice partChoice)
        {
            // Days is the truncated whole-day part of the span, so a read 36 hours ago gives 1.
            // The age is measured against local time.
            return partChoice.LastUpdatedAt.HasValue ? (DateTime.Now - partChoice.LastUpdatedAt.Value).Days : (int?)null;
        }

        #endregion
        #region IEnumerable<T>

        /// <summary>
        /// Returns the first item that satisfies the predicate, or the last item in the enumeration if there is no element that satisfies the predicate. If the enumeration has no items, then the default value is returned.
        /// </summary>
        public static T FirstOrAnyOrDefault<T>(this IEnumerable<T> partChoices, Func<T, bool> predicate)
        {
            var result = default(T);
            // A single pass returns on the first match without enumerating the rest. For example,
            // [a, b, c] with no match returns c, and an empty sequence returns default(T).
            foreach (var partChoice in partChoices)
            {
                if (predicate(partChoice))
                    return partChoice;

                result = partChoice;
            }

            return result;
        }
        #endregion

        #region IBomCatalogItem

        public static IBomManufacturerLink FindManufacturerLink(this IBomCatalogItem catalogItem, IActiveBomSolution solution)
        {
            // The manufacturer name and the part number must both match, ignoring case.
            return catalogItem.ManufacturerLinks.Find(ml =>
                string.Equals(ml.ManufacturerName, solution.Manufacturer, StringComparison.OrdinalIgnoreCase)
                && string.Equals(ml.ManufacturerPartNumber, solution.ManufacturerPartNo, StringComparison.OrdinalIgnoreCase));
        }
        #endregion
        #region IActiveBomPartChoiceCollection

        public static IEnumerable<IEnumerable<IActiveBomPartChoice>> GroupByManufacturerMpn(this IActiveBomPartChoiceCollection partChoices)
        {
            // The dictionary groups by ManufacturerMpnKey, whose Equals and GetHashCode decide
            // which part choices share a list.
            var groupedPartChoices = new Dictionary<ManufacturerMpnKey, List<IActiveBomPartChoice>>();
            foreach (var partChoice in partChoices)
            {
                // Part choices lacking a manufacturer or part number are left out of every group.
                if (!partChoice.HasManufacturerData())
                    continue;

                // The key's name set is widened through GetManufacturerNames, so choices spelled
                // differently can share a group when another choice in the collection lists both
                // names.
                var key = new ManufacturerMpnKey(partChoices.GetManufacturerNames(partChoice.Manufacturer), partChoice.ManufacturerPartNoNormalized);
                List<IActiveBomPartChoice> partChoicesForMpn;
                if (!groupedPartChoices.TryGetValue(key, out partChoicesForMpn))
                {
                    partChoicesForMpn = new List<IActiveBomPartChoice>();
                    groupedPartChoices[key] = partChoicesForMpn;
                }

                partChoicesForMpn.Add(partChoice);
            }

            return groupedPartChoices.Values;
        }

        /// <summary>
        /// Two keys are equal when their name sets share at least one name, ignoring case, and
        /// their normalized part numbers match, ignoring case.
        /// </summary>
        private class ManufacturerMpnKey : IEquatable<ManufacturerMpnKey>
        {
            private readonly HashSet<string> manufacturerNames;
            private readonly string manufacturerPartNoNormalized;

            public ManufacturerMpnKey(IEnumerable<string> manufacturerNames, string manufacturerPartNoNormalized)
            {
                this.manufacturerNames = new HashSet<string>(manufacturerNames, StringComparer.OrdinalIgnoreCase);
                this.manufacturerPartNoNormalized = manufacturerPartNoNormalized;
            }

            public bool Equals(ManufacturerMpnKey other)
            {
                if (other == null)
                    return false;

                return manufacturerNames.Overlaps(other.manufacturerNames) && string.Equals(manufacturerPartNoNormalized, other.manufacturerPartNoNormalized, StringComparison.OrdinalIgnoreCase);
            }

            public override bool Equals(object other)
            {
                return Equals((ManufacturerMpnKey)other);
            }
            public override int GetHashCode()
            {
                // Only the upper-cased part number feeds the hash, so keys that Equals treats as
                // equal always hash alike, whatever their name sets. A null part number hashes to
                // 0.
                return manufacturerPartNoNormalized?.ToUpperInvariant().GetHashCode() ?? 0;
            }
        }
        public static IEnumerable<IActiveBomPartChoice> ForManufacturerMpn(this IActiveBomPartChoiceCollection partChoices, string manufacturer, string manufacturerPartNo)
        {
            // The given name is widened to a name set first, so a match on any known spelling
            // counts.
            var manufacturerNames = partChoices.GetManufacturerNames(manufacturer);
            return partChoices.ForManufacturerMpn(manufacturerNames, manufacturerPartNo);
        }

        public static IEnumerable<IActiveBomPartChoice> ForManufacturerMpn(this IActiveBomPartChoiceCollection partChoices, ISet<string> manufacturerNames, string manufacturerPartNo)
        {
            // The input is normalized so it can be compared with each choice's stored normalized
            // part number.
            var manufacturerPartNoNormalized = NormalizationUtils.NormalizePartNumber(manufacturerPartNo).Intern();
            // Where is lazy, so the filter runs only when the result is enumerated and sees the
            // collection as it is at that time.
            return partChoices.Where(p => manufacturerNames.Overlaps(p.ManufacturerNames) && string.Equals(p.ManufacturerPartNoNormalized, manufacturerPartNoNormalized, StringComparison.OrdinalIgnoreCase));
        }

        public static ISet<string> GetManufacturerNames(this IActiveBomPartChoiceCollection partChoices, string manufacturer)
        {
            // An empty or whitespace manufacturer yields an empty set. That set overlaps nothing,
            // so ForManufacturerMpn then returns no choices.
            var manufacturerNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            if (!string.IsNullOrWhiteSpace(manufacturer))
            {
                // Both the raw and the normalized name are searched, and every name of each
                // matching choice is added. For example, if a choice lists {A, B} and A is
                // searched, the set becomes {A, B}. Only one level of widening happens.
                var addManufacturers = new[] { manufacturer, NormalizationUtils.NormalizeCompanyName(manufacturer).Intern() };
                manufacturerNames.AddRange(partChoices
                    .Where(p => p.HasManufacturerData() && p.ManufacturerNames.Overlaps(addManufacturers))
                    .SelectMany(p => p.ManufacturerNames));
            }
            return manufacturerNames;
        }
        #endregion
        #region IActiveBomCatalogItem

        public static void SetVaultGuids(this IActiveBomCatalogItem catalogItem, string vaultGuid, string itemGuid, string revisionGuid)
        {
            var vaultSupplyInfo = catalogItem.SupplyInfo.AsVaultSupplyInfo();
            vaultSupplyInfo.VaultGuid = vaultGuid;
            vaultSupplyInfo.ItemGuid = itemGuid;
            vaultSupplyInfo.RevisionGuid = revisionGuid;
        }

        public static void GetVaultGuids(this IActiveBomCatalogItem catalogItem, out string vaultGuid, out string itemGuid, out string revisionGuid)
        {
            var vaultSupplyInfo = catalogItem.SupplyInfo.AsVaultSupplyInfo();
            vaultGuid = vaultSupplyInfo.VaultGuid;
            itemGuid = vaultSupplyInfo.ItemGuid;
            revisionGuid = vaultSupplyInfo.RevisionGuid;
        }

        internal static ActiveBomCatalogItem AsObject(this IActiveBomCatalogItem catalogItem)
        {
            // This is a direct cast, so any implementation other than ActiveBomCatalogItem throws
            // InvalidCastException.
            return (ActiveBomCatalogItem)catalogItem;
        }

        #endregion
        #region IActiveBomSolution

        internal static ActiveBomSolution AsObject(this IActiveBomSolution solution)
        {
            return (ActiveBomSolution)solution;
        }

        #endregion
    }
}
