// What the newer runtime this part was written for has and net48 lacks: a pair's deconstruction,
// a dictionary's add-if-missing and the reference-equality comparer.
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace SDKImporter.KiCad
{
    internal static class NetFrameworkGaps
    {
        public static void Deconstruct<TKey, TValue>(this KeyValuePair<TKey, TValue> pair, out TKey key, out TValue value)
        {
            key = pair.Key;
            value = pair.Value;
        }

        public static bool TryAdd<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            if (dictionary.ContainsKey(key))
                return false;
            dictionary.Add(key, value);
            return true;
        }
    }

    /// <summary>
    /// Compares objects by reference.
    /// </summary>
    internal sealed class ReferenceEqualityComparer : IEqualityComparer<object>
    {
        public static ReferenceEqualityComparer Instance { get; } = new ReferenceEqualityComparer();

        public new bool Equals(object x, object y) => ReferenceEquals(x, y);

        public int GetHashCode(object obj) => RuntimeHelpers.GetHashCode(obj);
    }

    /// <summary>
    /// Separators of the KiCad files' texts: a sheet path's ("/uuid/uuid").
    /// </summary>
    internal static class FormatConsts
    {
        public static readonly char[] PathSeparatorArr = { '/' };
    }
}
