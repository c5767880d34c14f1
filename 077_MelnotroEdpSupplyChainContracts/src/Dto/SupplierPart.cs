/*
 * A supplier's offer for a part: supplier identity, available quantity, price breaks, stock
 * locations and pricing status. Equality and hashing use only SupplierName, SupplierPartNumber and
 * OfferId, treating null and empty offer ids as the same. Offers that differ only in price, stock
 * or part source therefore compare equal.
 */
using System;
using System.Collections.Generic;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;

namespace Melnotro.Edp.SupplyChain.Contracts.Dto
{
    public class SupplierPart : IEquatable<SupplierPart>
    {
        public SupplierPart() { }

        /// <summary>
        /// The Globally Unique Identifier of SupplierPart. One part source is one supplier.
        /// Optional.
        /// </summary>
        public string PartSourceGuid { get; set; }

        /// <summary>
        /// For ALNEVIO it's distributorAccountName.
        /// </summary>
        public string SupplierName { get; set; }

        /// <summary>
        /// For ALNEVIO: seller's part number, e.g., "RG1005P-182-D-T1"
        /// </summary>
        public string SupplierPartNumber { get; set; }

        /// <summary>
        /// Nullable. Supplier's URL for this part, if known.
        /// </summary>
        public string SupplierUrl { get; set; }

        public int AvailableQuantity { get; set; }

        public IList<PriceBreak> PriceBreaks { get; set; }

        public DateTime? LastUpdatedAt { get; set; }

        public string LastUpdated { get; set; }

        public string Currency { get; set; }

        public IList<string> Packaging { get; set; }

        public IList<Stock> Stocks { get; set; }

        public CustomPricingStatus CustomPricingStatus { get; set; }

        /// <summary>
        /// Supplier's shopping cart ID.
        /// </summary>
        public string OfferId { get; set; }

        /// <summary>
        /// Null and empty both mean no offer id and match each other; any other pair is compared
        /// exactly. For example, (null, "") gives true and ("x", "X") gives false.
        /// </summary>
        private static bool IsOfferIdsEquals(string offerId1, string offerId2) =>
            string.IsNullOrEmpty(offerId1) && string.IsNullOrEmpty(offerId2)
                ? true
                : string.Equals(offerId1, offerId2);

        public bool Equals(SupplierPart other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Name and number are compared case-sensitively. PartSourceGuid is not part of
            // identity, so the same offer from two part sources is equal.
            return string.Equals(SupplierName, other.SupplierName) && string.Equals(SupplierPartNumber, other.SupplierPartNumber) && IsOfferIdsEquals(OfferId, other.OfferId);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Requires the same runtime type, so a CustomSupplierPart and a SupplierPart never
            // match through this overload; the typed overload skips this check.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((SupplierPart)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // An empty OfferId hashes to 0 like null, keeping the hash consistent with
                // IsOfferIdsEquals. Because * binds before ^, each of the first two hashes is
                // multiplied by 397 separately before all three are XORed.
                return (SupplierName?.GetHashCode() ?? 0) * 397 ^ (SupplierPartNumber?.GetHashCode() ?? 0) * 397 ^ (string.IsNullOrEmpty(OfferId) ? 0 : OfferId.GetHashCode());
            }
        }
    }
}
