/*
 * Pairs a positive and a negative suffix for differential nets. Equality ignores case on both
 * suffixes, and the hash is built the same way, so instances behave consistently as dictionary or
 * set keys.
 */
using System;

namespace Melnotro.Sch.Data.Project.Project
{
    /// <summary>
    /// Represents differential net pair suffixes.
    /// </summary>
    public class DifferentialPairSuffix : IEquatable<DifferentialPairSuffix>
    {
        public string Positive { get; }
        public string Negative { get; }

        public DifferentialPairSuffix(string positive, string negative)
        {
            // Null is stored as empty, so Equals and GetHashCode never receive null.
            Positive = positive ?? string.Empty;
            Negative = negative ?? string.Empty;
        }

        public bool Equals(DifferentialPairSuffix other)
        {
            if (other == null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            return string.Equals(Positive, other.Positive, StringComparison.OrdinalIgnoreCase) &&
                   string.Equals(Negative, other.Negative, StringComparison.OrdinalIgnoreCase);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as DifferentialPairSuffix);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Both parts are hashed with the same case-insensitive comparer that Equals uses,
                // so equal pairs hash alike. Multiplying by 397 makes swapped suffixes, such as
                // ("P","N") versus ("N","P"), usually hash differently. Unchecked lets overflow
                // wrap.
                return (StringComparer.OrdinalIgnoreCase.GetHashCode(Positive) * 397) ^
                       StringComparer.OrdinalIgnoreCase.GetHashCode(Negative);
            }
        }
    }

}
