/*
 * Holds string-keyed pairs and allows repeated keys. The list does not sort itself: callers sort
 * it with one of the two static comparers, which compare only keys, either ordinally or ordinally
 * ignoring case.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.Core
{
    public class SortedListWithDuplicates<T> : List<KeyValuePair<string, T>>
	{
        private class KeyComparer : Comparer<KeyValuePair<string, T>>
        {
            public override int Compare(KeyValuePair<string, T> left, KeyValuePair<string, T> right)
            {
                // List.Sort is unstable, so pairs with equal keys can end up in any relative
                // order.
                return StringComparer.Ordinal.Compare(left.Key, right.Key);
            }
        }

        private class KeyComparerIgnoreCase : Comparer<KeyValuePair<string, T>>
        {
            public override int Compare(KeyValuePair<string, T> left, KeyValuePair<string, T> right)
            {
                return StringComparer.OrdinalIgnoreCase.Compare(left.Key, right.Key);
            }
        }

        public static IComparer<KeyValuePair<string, T>> Comparer
        {
            get
            {
                // Each read creates a fresh comparer, and neither comparer holds state.
                return new KeyComparer();
            }
        }

        public static IComparer<KeyValuePair<string, T>> ComparerIgnoreCase
        {
            get
            {
                return new KeyComparerIgnoreCase();
            }
        }

        public SortedListWithDuplicates() : base() { }

		public SortedListWithDuplicates(int capacity) : base(capacity) { }
	}
}
