using System;
using System.Collections.Generic;

namespace Melnotro.Sch.DataModel.Serialization
{
    /// <summary>
    /// Compares two strings ignoring the case. The hash code folds only the English letters a-z,
    /// so it is meant for strings that hold only English letters.
    /// (an analogue of <see cref="StringComparer.OrdinalIgnoreCase"/>)
    /// </summary>
    internal class FastOrdinalIgnoreCaseComparer : IEqualityComparer<string>
    {
        public bool Equals(string x, string y)
        {
            return string.Equals(x, y, System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// This is the djb2 scheme with xor. Only a-z are folded, so strings that are equal
        /// ignoring case but have non-ASCII letters in different case may hash differently.
        /// </summary>
        public int GetHashCode(string obj)
        {
            int hash = 5381;

            const int Caps = -33; // 0 in the 5-th bit

            for (int i = 0; i < obj.Length; i++)
            {
                int ch = obj[i];
                if (ch >= 'a' && ch <= 'z')
                {
                    // Clearing bit 5 maps 'a'..'z' onto 'A'..'Z'. For example, 'a' (97) & -33
                    // gives 'A' (65).
                    ch &= Caps; // переводим в верхний регистр
                }

                // Integer overflow wraps in the default unchecked context, which is expected for a
                // hash.
                hash = ((hash << 5) + hash) ^ ch;
            }

            return hash;
        }
    }
}
