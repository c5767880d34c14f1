/*
 * An immutable hash builder: GetHash starts from one value, and each Combine returns a new
 * HashCode that mixes in another.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.BOM
{
    public struct HashCode
    {
        public int Hash { get; }

        private HashCode(int hash)
        {
            Hash = hash;
        }

        private static int CombineHashCodes(int h1, int h2)
        {
            // (h1 << 5) - h1 equals h1 * 31, then XOR h2: h1 = 1, h2 = 2 gives 31 ^ 2 = 29.
            return (((h1 << 5) - h1) ^ h2);
        }

        private static int GetHashCode<T>(T value)
        {
            return EqualityComparer<T>.Default.GetHashCode(value);
        }

        public static HashCode GetHash<T>(T value)
        {
            return new HashCode(GetHashCode(value));
        }

        public HashCode Combine<T>(T value)
        {
            return new HashCode(CombineHashCodes(Hash, GetHashCode(value)));
        }
    }
}
