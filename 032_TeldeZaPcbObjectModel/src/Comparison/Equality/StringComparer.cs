/*
 * Compares strings under invariant-culture rules. Whether case counts depends on a flag that can
 * be changed after construction.
 */
using RT_Comparison.Interfaces;
using System.Collections.Generic;

namespace TeldeZa.PcbObjectModel.Comparison.Equality
{
    internal class StringComparer : IEqualityComparer<string>
    {
        public bool CaseInsensitive { get; set; }

        public StringComparer(bool caseInsensitive)
        {
            CaseInsensitive = caseInsensitive;
        }

        public bool Equals(string s1, string s2)
        {
            var comparison = CaseInsensitive ? System.StringComparison.InvariantCultureIgnoreCase : System.StringComparison.InvariantCulture;

            // If both strings are null they compare equal; if only one is null they do not.
            return string.Equals(s1, s2, comparison);
        }

        /// <summary>
        /// Hashes with the framework comparer that matches the current flag, so equal strings share
        /// a hash. Flipping CaseInsensitive while strings are stored in a set or dictionary breaks
        /// that pairing.
        /// </summary>
        public int GetHashCode(string s) =>
            (CaseInsensitive ? System.StringComparer.InvariantCultureIgnoreCase : System.StringComparer.InvariantCulture).GetHashCode(s);
    }
}
