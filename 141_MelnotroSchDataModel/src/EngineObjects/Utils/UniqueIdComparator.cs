/*
 * Orders and equates identified objects by their unique id text with ordinal case-insensitive
 * comparison. Equality and hashing use that same comparison, so sorted and hash-based collections
 * see the same matches.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils
{
    public class UniqueIdComparator : IComparer<SchIdentifiedObject>, IEqualityComparer<SchIdentifiedObject>
    {
        public static UniqueIdComparator Instance { get; } = new UniqueIdComparator();

        public int Compare(SchIdentifiedObject x, SchIdentifiedObject y)
        {
            // Reference equality is checked first, so two nulls are equal and null sorts before
            // any object.
            if (x == y) return 0;
            if (x is null) return -1;
            if (y is null) return 1;
            return string.Compare(x.GetState_UniqueId(), y.GetState_UniqueId(), StringComparison.OrdinalIgnoreCase);
        }

        public bool Equals(SchIdentifiedObject x, SchIdentifiedObject y)
        {
            return Compare(x, y) == 0;
        }

        /// <summary>
        /// Null objects throw, and a null id hashes like an empty string.
        /// </summary>
        public int GetHashCode(SchIdentifiedObject obj)
        {
            if (obj is null)
            {
                throw new ArgumentNullException();
            }

            return StringComparer.OrdinalIgnoreCase.GetHashCode(obj.GetState_UniqueId() ?? string.Empty);
        }
    }
}
