using System;
using System.Collections.Generic;

namespace Melnotro.Designer.Mechatronic
{
    /// <summary>
    /// Compares strings through another comparer with a null string taken as the empty one, so
    /// that a property missing on one side equals an empty value on the other.
    /// </summary>
    internal class NullStringComparer : IEqualityComparer<string>
    {
        private readonly IEqualityComparer<string> comparer;

        public NullStringComparer(IEqualityComparer<string> comparer)
        {
            this.comparer = comparer;
        }

        public bool Equals(string x, string y)
        {
            return comparer.Equals(x ?? string.Empty, y ?? string.Empty);
        }

        public int GetHashCode(string obj)
        {
            return comparer.GetHashCode(obj ?? string.Empty);
        }
    }
}
