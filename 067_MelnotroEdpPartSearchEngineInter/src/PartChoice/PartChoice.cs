/*
 * A part choice holds copies of a ManufacturerPart's identifying fields plus its own record guid,
 * rank and sub-record guids. Create builds one from a part, Clone copies one, and equality treats
 * two choices as the same part when source guid, part id, manufacturer and part number match
 * ignoring case, whatever their record guids or ranks.
 */
using System;
using System.Collections.Generic;
using Melnotro.Edp.SupplyChain.Contracts.Dto;

namespace Melnotro.Edp.PartSearch.Engine.Interfaces.PartChoice
{
    public class PartChoice : IEquatable<PartChoice>
    {
        public ManufacturerPart RelatedPart { get; set; }
        public string RecordGuid { get; set; }
        public string ManagedPartGuid { get; set; }
        public string PartSourceGuid { get; set; }
        public string PartId { get; set; }
        public string Manufacturer { get; set; }
        public string PartNumber { get; set; }
        public string Description { get; set; }
        public int Rank { get; set; }

        /// <summary>
        /// A null part throws NullReferenceException; a part without ProviderInfo yields a null
        /// PartSourceGuid. Each call makes a fresh RecordGuid, yet two choices from one part still
        /// compare Equal.
        /// </summary>
        public static PartChoice Create(ManufacturerPart part)
        {
            return new PartChoice
            {
                RelatedPart = part,
                RecordGuid = Guid.NewGuid().ToString(),
                ManagedPartGuid = part.ManagedPartGuid,
                PartSourceGuid = part.ProviderInfo?.Guid,
                PartId = part.Id,
                Manufacturer = part.Manufacturer,
                PartNumber = part.PartNumber,
                Description = part.Description,
                Rank = 0
            };
        }

        public PartChoice Clone()
        {
            var clone = new PartChoice
            {
                RelatedPart = this.RelatedPart,
                RecordGuid = this.RecordGuid,
                ManagedPartGuid = this.ManagedPartGuid,
                PartSourceGuid = this.PartSourceGuid,
                PartId = this.PartId,
                Manufacturer = this.Manufacturer,
                PartNumber = this.PartNumber,
                Description = this.Description,
                Rank = this.Rank
            };
            // Copying the guids into the clone's own list keeps later additions to either list out
            // of the other.
            clone.SubRecordGuids.AddRange(this.SubRecordGuids);
            return clone;
        }

        /// <summary>
        /// The initializer runs before any object initializer, so the list is never null and Clone
        /// can add to it.
        /// </summary>
        public List<string> SubRecordGuids { get; } = new List<string>();

        #region Comparisons

        public bool Equals(PartChoice other)
        {
            if (other == null)
                return false;

            // same object in memory
            if (this == other)
                return true;

            // RecordGuid, Rank, Description, ManagedPartGuid and SubRecordGuids play no part;
            // comparison uses invariant culture ignoring case, the same rule GetHashCode uses.
            return string.Equals(this.PartSourceGuid, other.PartSourceGuid, StringComparison.InvariantCultureIgnoreCase) &&
                   string.Equals(this.PartId, other.PartId, StringComparison.InvariantCultureIgnoreCase) &&
                   string.Equals(this.Manufacturer, other.Manufacturer, StringComparison.InvariantCultureIgnoreCase) &&
                   string.Equals(this.PartNumber, other.PartNumber, StringComparison.InvariantCultureIgnoreCase);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            // same object in memory
            if (this == obj)
                return true;

            if (obj.GetType() != this.GetType())
                return false;

            return Equals((PartChoice)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var comparer = StringComparer.InvariantCultureIgnoreCase;
                // Same fields and comparer as Equals, so choices differing only by case hash
                // alike; unchecked lets the *397 steps wrap on overflow instead of throwing.
                int hashCode = (PartSourceGuid != null ? comparer.GetHashCode(PartSourceGuid) : 0);
                hashCode = (hashCode * 397) ^ (PartId != null ? comparer.GetHashCode(PartId) : 0);
                hashCode = (hashCode * 397) ^ (Manufacturer != null ? comparer.GetHashCode(Manufacturer) : 0);
                hashCode = (hashCode * 397) ^ (PartNumber != null ? comparer.GetHashCode(PartNumber) : 0);
                return hashCode;
            }
        }

        #endregion
    }
}
