/*
 * Keeps (key, value) pairs ordered by key under invariant-culture, case-insensitive comparison,
 * and allows or resolves duplicate keys as set at construction. Add and IndexOfKey binary-search
 * with comparers that never report equality, so each search ends at an insertion point: after
 * equal keys for Add, before them for IndexOfKey. Values enumerate in key order.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Importers.Allegro.Utils
{
    /// <summary>
    /// Sorted List of string to objects.
    /// Note: We do not use a dictionary as duplicate keys are contained in the list
    /// </summary>
    public class SortedStringList<T> : IEnumerable<T>
    {
        List<(string, T)> list;
        OnDuplicateAction onDuplicate = OnDuplicateAction.Allow;
        public SortedStringList()
        {
            list = new List<(string, T)>();
        }

        /// <summary>
        /// A list whose Add meets a key already held as the action says: Allow adds it beside
        /// the others, Ignore keeps the held entry, Overwrite replaces its value, Error throws.
        /// </summary>
        public SortedStringList(OnDuplicateAction onDuplicate) : this()
        {
            this.onDuplicate = onDuplicate;
        }
        /// <summary>
        /// Both index by sorted position, not by insertion order.
        /// </summary>
        public T this[int index] => list[index].Item2;

        public T GetObject(int index) => list[index].Item2;

        public int Count => list.Count;
        public void Add(string key, T value)
        {
            var item = (key, value);
            if (onDuplicate != OnDuplicateAction.Allow)
            {
                // Duplicates are found through IndexOfKey, so Overwrite replaces the first equal
                // entry, key spelling included; the order stays valid because the keys compare
                // equal.
                var held = IndexOfKey(key);
                if (held >= 0)
                {
                    if (onDuplicate == OnDuplicateAction.Error)
                        throw new InvalidOperationException("Duplicate key: " + key);
                    if (onDuplicate == OnDuplicateAction.Overwrite)
                        list[held] = item;
                    return;
                }
            }
            // UpperComparer ranks an equal held key below the new one, so the complement of the
            // miss is the slot after the last equal key; e.g. adding B to [a, B, b, c] inserts at
            // 3, keeping insertion order among duplicates.
            var index = ~list.BinarySearch(0, list.Count, item, UpperComparer.Instance);
            list.Insert(index, item);
        }

        public int IndexOfKey(string key)
        {
            var item = (key, default(T));
            // LowerComparer ranks equal keys above, so the search lands on the first equal key and
            // the check below confirms it; e.g. b in [a, B, b, c] gives 1, while z gives 4, fails
            // the bound test and returns -1.
            var index = ~list.BinarySearch(0, list.Count, item, LowerComparer.Instance);

            if (index < list.Count && Comparer.Instance.Compare(list[index], item) == 0)
                return index;
            else
                return -1;
        }

        public string GetKey(int index)
        {
            return list[index].Item1;
        }

        public IEnumerator<T> GetEnumerator()
        {
            return list.Select(item => item.Item2).GetEnumerator();
        }

        public void Clear()
        {
            list.Clear();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        class Comparer : IComparer<(string, T)>
        {
            public static readonly Comparer Instance = new Comparer();

            public int Compare((string, T) x, (string, T) y)
            {
                return StringComparer.InvariantCultureIgnoreCase.Compare(x.Item1, y.Item1);
            }
        }

        class UpperComparer : IComparer<(string, T)>
        {
            public static readonly UpperComparer Instance = new UpperComparer();

            public int Compare((string, T) x, (string, T) y)
            {
                var comparison = StringComparer.InvariantCultureIgnoreCase.Compare(x.Item1, y.Item1);
                if (comparison == 0)
                    comparison = -1;
                return comparison;
            }
        }

        class LowerComparer : IComparer<(string, T)>
        {
            public static readonly LowerComparer Instance = new LowerComparer();

            public int Compare((string, T) x, (string, T) y)
            {
                var comparison = StringComparer.InvariantCultureIgnoreCase.Compare(x.Item1, y.Item1);
                if (comparison == 0)
                    comparison = 1;
                return comparison;
            }
        }
    }
}
