using Melnotro.Sch.Base.Collections.Interfaces;
using Melnotro.Sch.Base.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.Base.Collections
{
    /// <summary>
    /// Map of keys to lists of values. Remove drops a key as soon as its list is empty.
    /// </summary>
    public class MultiMap<TKey, T> : IReadOnlyMultiMap<TKey, T>
    {
        private readonly Dictionary<TKey, List<T>> map;
        public MultiMap()
        {
            map = new Dictionary<TKey, List<T>>();
        }

        public MultiMap(IEqualityComparer<TKey> comparer)
        {
            map = new Dictionary<TKey, List<T>>(comparer);
        }
        /// <summary>
        /// Initializes copy of MultiMap class with new order of keys
        /// </summary>
        public MultiMap(MultiMap<TKey, T> multiMap)
        {
            // Only the comparer is taken; each list is copied, so the two maps never share lists.
            map = new Dictionary<TKey, List<T>>(multiMap.map.Comparer);
            Copy(multiMap);
        }
        public void Add(TKey key, T value)
        {
            if (map.TryGetValue(key, out var list))
            {
                list.Add(value);
            }
            else
            {
                map[key] = new List<T> { value };
            }
        }

        /// <summary>
        /// Search for the value in the list. If it doesn't exist then the value is added to the list. Method has O(N) complexity
        /// </summary>
        /// <param name="indexOfExistingValue">If value already exist holds an index of existing value.
        /// If there is a different existing value the return value is false and <paramref name="indexOfExistingValue"/> contains the index of existing value</param>
        /// <returns>Return true if value doesn't exist and was added. <b>False</b> if value already exist.</returns>
        public bool AddIfNotExists(TKey key, T value, out int indexOfExistingValue)
        {
            if (!map.TryGetValue(key, out var list))
            {
                // Uses Add, not the indexer: the key is known to be absent here.
                map.Add(key, list = new List<T>());
            }

            // Linear scan using the default equality of T.
            indexOfExistingValue = list.IndexOf(value);
            if (indexOfExistingValue == -1)
            {
                list.Add(value);
                return true;
            }
            return false;
        }
        public void AddRange(TKey key, IEnumerable<T> values)
        {
            if (!map.TryGetValue(key, out var list))
            {
                map[key] = list = new List<T>();
            }
            list.AddRange(values);
        }

        /// <summary>
        /// These are live dictionary views: they reflect later changes, and adding a key while
        /// enumerating them throws.
        /// </summary>
        public IEnumerable<TKey> Keys => map.Keys;
        public IEnumerable<IReadOnlyList<T>> Values => map.Values;

        /// <summary>
        /// Gets values by key
        /// </summary>
        public IReadOnlyList<T> this[TKey key] => map[key];

        /// <summary>
        /// Gets count of keys of this structure
        /// </summary>
        public int Count => map.Count;


        public bool Remove(TKey key, T value)
        {
            if (!map.TryGetValue(key, out var list))
            {
                return false;
            }
            var removeSuccess = list.Remove(value);
            // The key is dropped whenever its list is empty, whether or not this call removed
            // anything.
            if (list.Count == 0)
            {
                map.Remove(key);
            }
            return removeSuccess;
        }
        public bool TryRemove(TKey key, out IReadOnlyList<T>? values)
        {
            // values is null exactly when the key was absent, so its null check doubles as the
            // result.
            values = !(map.TryGetValue(key, out List<T>? arr) && map.Remove(key)) ? null : arr;
            return values != null;
        }

        public bool ContainsKey(TKey key) => map.ContainsKey(key);
        public bool ContainsValue(TKey key, T value)
        {
            return map.TryGetValue(key, out var list) && list.Contains(value);
        }

        public bool TryGetValue(TKey key, out IReadOnlyList<T>? values)
        {
            var found = map.TryGetValue(key, out var list);
            // On a miss the dictionary sets list to null, so values is null too.
            values = list;
            return found;
        }

        /// <summary>
        /// Removes all keys of this structure
        /// </summary>
        public void Clear()
        {
            // Lists are dropped, not pooled; lists handed out earlier keep their contents.
            map.Clear();
        }

        private void Copy(MultiMap<TKey, T> multiMap)
        {
            foreach (var keyValuePair in multiMap.map)
            {
                map[keyValuePair.Key] = new List<T>(keyValuePair.Value);
            }
        }
    }

    /// <summary>
    /// Each key has separate 'list' instance where every value is stored directly in memory instead of list, improves performance for keys with small number of values
    /// </summary>
    public class MultiMapFast<TKey, T> : IEnumerable<KeyValuePair<TKey, IEnumerable<T>>>,
        IReadOnlyMultiMapFast<TKey, T>
    {
        /// <summary>
        /// A key is in exactly one of map or mapSingle. mapSingle holds keys added once through
        /// Add, and map holds keys stored as lists.
        /// </summary>
        private readonly Dictionary<TKey, List<T>> map;
        private readonly Dictionary<TKey, T> mapSingle;

        public MultiMapFast()
        {
            map = new Dictionary<TKey, List<T>>();
            mapSingle = new Dictionary<TKey, T>();
        }

        public MultiMapFast(IEqualityComparer<TKey> comparer)
        {
            map = new Dictionary<TKey, List<T>>(comparer);
            mapSingle = new Dictionary<TKey, T>(comparer);
        }

        /// <summary>
        /// Initializes copy of MultiMap class with new order of keys
        /// </summary>
        public MultiMapFast(MultiMapFast<TKey, T> multiMap)
        {
            map = new Dictionary<TKey, List<T>>(multiMap.map.Comparer);
            // mapSingle uses the source map's comparer; the source's two dictionaries were always
            // built with the same one.
            mapSingle = new Dictionary<TKey, T>(multiMap.map.Comparer);
            Copy(multiMap);
        }
        public void Add(TKey key, T value)
        {
            if (map.TryGetValue(key, out var list))
            {
                list.Add(value);
                return;
            }

            // A second value for a key moves it out of mapSingle into a list, with the earlier
            // value first.
            if (mapSingle.TryGetValue(key, out var currentValue))
            {
                mapSingle.Remove(key);
                map[key] = new List<T> { currentValue, value };
            }
            else
            {
                mapSingle[key] = value;
            }
        }

        public void AddRange(TKey key, IEnumerable<T> values)
        {
            // Any single value goes into the list before the new ones, so insertion order is kept.
            if (!map.TryGetValue(key, out var list))
            {
                map[key] = list = new List<T>();
            }
            if (mapSingle.TryGetValue(key, out var currentValue))
            {
                mapSingle.Remove(key);
                list.Add(currentValue);
            }

            list.AddRange(values);
        }

        /// <summary>
        /// Keys with one value come first, then keys with lists, so this is not overall insertion
        /// order.
        /// </summary>
        public IEnumerable<TKey> Keys => mapSingle.Keys.Concat(map.Keys);
        public IEnumerable<T> Values => mapSingle.Values.Concat(map.Values.SelectMany(i => (IEnumerable<T>)i));

        public IEnumerable<T> this[TKey key] => TryGetValue(key, out var values)
            ? values!
            : throw new KeyNotFoundException($"Key={key} not found");

        /// <summary>
        /// Counts keys, not values.
        /// </summary>
        public int Count => mapSingle.Count + map.Count;

        public bool Remove(TKey key, T value)
        {
            // Values are compared with the default equality of T, not the key comparer.
            if (mapSingle.TryGetValue(key, out var currentValue) && EqualityComparer<T>.Default.Equals(currentValue, value))
            {
                mapSingle.Remove(key);
                return true;
            }
            // A list left with one value stays in map and is not moved back to mapSingle, so
            // ContainsMultiple can be true for a key with one value.
            if (map.TryGetValue(key, out var list) && list.Remove(value))
            {
                if (list.Count == 0)
                {
                    map.Remove(key);
                }
                return true;
            }

            return false;
        }

        public bool Contains(TKey key)
        {
            return mapSingle.ContainsKey(key) || map.ContainsKey(key);
        }
        /// <summary>
        /// Returns <b>true</b> if the key has multiple values
        /// </summary>
        public bool ContainsMultiple(TKey key) => map.ContainsKey(key);
        public bool ContainsValue(TKey key, T value)
        {
            return mapSingle.TryGetValue(key, out var currentValue) && EqualityComparer<T>.Default.Equals(currentValue, value) ||
                   map.TryGetValue(key, out var list) && list.Contains(value);
        }

        public bool TryGetValue(TKey key, out IEnumerable<T>? values)
        {
            if (mapSingle.TryGetValue(key, out var currentValue))
            {
                values = currentValue.ToSingleItemSequence();
                return true;
            }
            if (map.TryGetValue(key, out var list))
            {
                values = list;
                return true;
            }

            // Returns an empty sequence rather than null, so callers can enumerate values even on
            // a miss.
            values = Enumerable.Empty<T>();
            return false;
        }

        private void Copy(MultiMapFast<TKey, T> multiMap)
        {
            foreach (var keyValuePair in multiMap.map)
            {
                map[keyValuePair.Key] = new List<T>(keyValuePair.Value);
            }
            foreach (var keyValuePair in multiMap.mapSingle)
            {
                mapSingle[keyValuePair.Key] = keyValuePair.Value;
            }
        }

        /// <summary>
        /// Removes all keys of this structure
        /// </summary>
        public void Clear()
        {
            map.Clear();
            mapSingle.Clear();
        }

        public IEnumerator<KeyValuePair<TKey, IEnumerable<T>>> GetEnumerator()
        {
            foreach (var key in Keys)
            {
                // Each key is looked up again through the indexer. Adding a key during enumeration
                // throws.
                yield return new KeyValuePair<TKey, IEnumerable<T>>(key, this[key]);
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
