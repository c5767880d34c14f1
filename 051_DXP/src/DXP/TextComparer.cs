/*
 * Equality comparer using StringUtils.SameText for equality and case-insensitive ordinal hashing
 * for keys.
 */
using System;
using System.Collections.Generic;

namespace DXP
{
    public class TextComparer : EqualityComparer<string>
    {
        public override bool Equals(string s1, string s2) => StringUtils.SameText(s1, s2);

        public override int GetHashCode(string s) => StringComparer.OrdinalIgnoreCase.GetHashCode(s);
    }
}
