/*
 * Holds string-keyed pairs in a plain List, so equal keys may sit side by side. It does not keep
 * itself sorted: callers order or search it with the Comparer or ComparerIgnoreCase properties,
 * which compare only the key. Values never take part in ordering.
 */
using System.Collections.Generic;

namespace DXP
{
    public class SortedListWithDuplicates<T> : List<KeyValuePair<string, T>>
    {
        public SortedListWithDuplicates() : base()
        {
        }

        public SortedListWithDuplicates(int capacity) : base(capacity)
        {
        }

        public static IComparer<KeyValuePair<string, T>> Comparer
        {
            // Each read builds a new comparer, so a caller that sorts or searches repeatedly can
            // keep one instance.
            get { return new KeyComparer(); }
        }

        public static IComparer<KeyValuePair<string, T>> ComparerIgnoreCase
        {
            get { return new KeyComparerIgnoreCase(); }
        }

        private class KeyComparer : Comparer<KeyValuePair<string, T>>
        {
            public KeyComparer() : base()
            {
            }

            public override int Compare(KeyValuePair<string, T> left, KeyValuePair<string, T> right)
            {
                // Ordinal comparison orders by character code, so "B" sorts before "a". Pairs with
                // equal keys compare as 0, and List<T>.Sort may reorder them relative to each
                // other.
                return System.StringComparer.Ordinal.Compare(left.Key, right.Key);
            }

        }

        private class KeyComparerIgnoreCase : Comparer<KeyValuePair<string, T>>
        {
            public KeyComparerIgnoreCase() : base()
            {
            }

            public override int Compare(KeyValuePair<string, T> left, KeyValuePair<string, T> right)
            {
                // Same as KeyComparer, but keys that differ only in letter case compare as equal.
                return System.StringComparer.OrdinalIgnoreCase.Compare(left.Key, right.Key);
            }

        }

    }
}
