/*
 * Holds a part name template that may contain "$GlobalIndex" markers, splits it once, and builds
 * concrete names by putting an index plus suffix at every marker. It also remembers the last index
 * it used. Equality and hashing use only the template and suffix, so a changing RecentGlobalIndex
 * never affects identity.
 */
using System;

namespace Melnotro.Sch.Annotation.PhysicalAnnotation
{
    internal class PhysicalPartNameCandidate : IEquatable<PhysicalPartNameCandidate>
    {
        private readonly string partName;
        private readonly string globalIndexSuffix;
        private readonly string[] parts;

        public int RecentGlobalIndex { get; private set; }

        public static bool operator ==(PhysicalPartNameCandidate left, PhysicalPartNameCandidate right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(PhysicalPartNameCandidate left, PhysicalPartNameCandidate right)
        {
            return !Equals(left, right);
        }

        public PhysicalPartNameCandidate(string partName, string globalIndexSuffix, int startingIndex)
        {
            this.partName = partName;
            this.globalIndexSuffix = globalIndexSuffix;
            RecentGlobalIndex = startingIndex;
            // With StringSplitOptions.None, a marker at the start or end still leaves an empty
            // piece to join around.
            parts = partName.Split(new[] { "$GlobalIndex" }, StringSplitOptions.None);
        }

        /// <summary>
        /// True when the template holds at least one marker.
        /// </summary>
        public bool HasGlobalIndex => parts.Length > 1;

        public string GetNameWithGlobalIndex(int index)
        {
            RecentGlobalIndex = index;
            // Template "U$GlobalIndex" with suffix "A" and index 3 gives "U3A". Without a marker,
            // parts has one element and the template comes back unchanged.
            return string.Join(index + globalIndexSuffix, parts);
        }

        public bool Equals(PhysicalPartNameCandidate other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return partName == other.partName && globalIndexSuffix == other.globalIndexSuffix;
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Requires the exact runtime type, so a subclass instance never equals a base
            // instance.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((PhysicalPartNameCandidate)obj);
        }

        public override int GetHashCode()
        {
            return ((partName != null ? partName.GetHashCode() : 0) * 397) 
                   ^ (globalIndexSuffix != null ? globalIndexSuffix.GetHashCode() : 0);
        }
    }
}
