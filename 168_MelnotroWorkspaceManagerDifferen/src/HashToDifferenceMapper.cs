/*
 * Static, process-wide lookup from a difference's hash code back to the difference. Adding a
 * difference whose hash matches an existing key replaces that entry, unknown keys return null, and
 * Clear empties the lookup for every caller.
 */
using EDPI = Melnotro.Edp.Interfaces.V1;
using EDP = Melnotro.Edp.Classes.V1;
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.Differences
{
    static class HashToDifferenceMapper
    {
        #region Ctor
        static HashToDifferenceMapper()
        {
            differences = new Dictionary<int,Difference>();
        }
        #endregion

        #region Methods

        public static void Clear()
        {
            differences.Clear();
        }
        public static void AddDifference(Difference difference)
        {
            int hash = difference.GetHashCode();
            differences[hash] = difference;
        }

        public static Difference GetDifference(int hash)
        {
            Difference value;
            if (!differences.TryGetValue(hash, out value))
                value = null;
            return value;
        }
        #endregion


        #region Fields
        static Dictionary<int, Difference> differences;
        #endregion
    }
}
