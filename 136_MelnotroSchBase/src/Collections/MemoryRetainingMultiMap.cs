using Melnotro.Sch.Base.Collections.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.Base.Collections
{
    /// <summary>
    /// Multimap container when map and inner collections can be fully deleted. Instead of removing inner collections they are stored in a pool and reused
    /// Note: this structure doesn't enforce an order of objects
    /// </summary>
    public class MemoryRetainingMultiMap<TKey, TValue> : IReadOnlyMultiMap<TKey, TValue>
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="MemoryRetainingMultiMap{TKey,TValue}"/> class that is empty, has
        /// the default initial capacity, and uses the default equality comparer for the key type.
        /// </summary>
        public MemoryRetainingMultiMap()
            : this(0, 0, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MemoryRetainingMultiMap{TKey,TValue}"/> class that is empty, has
        /// specified initial capacity for inner collections, and uses the default equality comparer for the key type.
        /// </summary>
        public MemoryRetainingMultiMap(int valuesCollectionInitialCapacity)
            : this(0, valuesCollectionInitialCapacity, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MemoryRetainingMultiMap{TKey,TValue}"/> class that is empty, has
        /// the specified initial capacity for keys and inner collections, and uses the default equality comparer for the key
        /// type.
        /// </summary>
        public MemoryRetainingMultiMap(int mapCapacity, int valuesCollectionInitialCapacity)
            : this(mapCapacity, valuesCollectionInitialCapacity, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MemoryRetainingMultiMap{TKey,TValue}"/> class that is empty, has
        /// the default initial capacity, and uses the specified equality comparer for the key type.
        /// </summary>
        public MemoryRetainingMultiMap(IEqualityComparer<TKey> comparer)
            : this(0, 0, comparer)
        {
        }

        /// <summary>
        /// A list lives either in map or in freeLists, never both. RemoveValue and Clear move lists
        /// into the pool, and GetOrCreateList moves them back.
        /// </summary>
        private readonly Dictionary<TKey, List<TValue>> map;
        /// <summary>
        /// Pool of cleared lists. Nothing trims it, so every emptied list stays here until it is
        /// reused. The 10 is only the pool's own starting capacity.
        /// </summary>
        private readonly List<List<TValue>> freeLists = new List<List<TValue>>(10);
        /// <summary>
        /// Applies only when a list is freshly allocated. Pooled lists keep whatever capacity they
        /// grew to.
        /// </summary>
        private readonly int listInitialCapacity;

        /// <summary>
        /// Initializes a new instance of the <see cref="MemoryRetainingMultiMap{TKey,TValue}"/> class that is empty, has
        /// the specified initial capacity for keys and inner collections, and uses the specified equality comparer for the key
        /// type.
        /// </summary>
        public MemoryRetainingMultiMap(int mapCapacity, int valuesCollectionInitialCapacity, IEqualityComparer<TKey>? comparer)
        {
            // Checked here so the error names this argument. A negative list capacity would
            // otherwise fail only later, when the first new list is allocated.
            if (mapCapacity < 0)
                throw new ArgumentOutOfRangeException(nameof(mapCapacity), "Capacity cannot be negative");
            if (valuesCollectionInitialCapacity < 0)
                throw new ArgumentOutOfRangeException(nameof(valuesCollectionInitialCapacity), "Capacity cannot be negative");
            map = new Dictionary<TKey, List<TValue>>(mapCapacity, comparer);
            listInitialCapacity = valuesCollectionInitialCapacity;
        }

        /// <summary>
        /// Initializes copy of <see cref="MemoryRetainingMultiMap{TKey,TValue}"/> class
        /// </summary>
        public MemoryRetainingMultiMap(MemoryRetainingMultiMap<TKey, TValue> multiMap)
        {
            // The pool is not copied. The copy starts with an empty pool and its own lists, so
            // changes to either map never show in the other.
            map = new Dictionary<TKey, List<TValue>>(multiMap.map.Count, multiMap.map.Comparer);
            listInitialCapacity = multiMap.listInitialCapacity;
            CopyFrom(multiMap);
        }

        public void Add(TKey key, TValue value)
        {
            var list = GetOrAddValuesList(key);
            list.Add(value);
        }

        /// <summary>
        /// Search for the value in the list. If it doesn't exist then the value is added to the list. Method has O(N) complexity
        /// </summary>
        /// <param name="indexOfExistingValue">If value already exist holds an index of existing value.
        /// If there is a different existing value the return value is false and <paramref name="indexOfExistingValue"/> contains the index of existing value</param>
        /// <returns>Return true if value doesn't exist and was added. <b>False</b> if value already exist.</returns>
        public bool AddIfNotExists(TKey key, TValue value, out int indexOfExistingValue)
        {
            // The list is fetched first, so a new key always gets an empty list. IndexOf then
            // returns -1 and the value is added, so no empty list is left behind.
            var list = GetOrAddValuesList(key);
            // This is a linear scan with the default equality of TValue: a key with 1,000 values
            // costs up to 1,000 comparisons.
            indexOfExistingValue = list.IndexOf(value);
            if (indexOfExistingValue >= 0)
            {
                return false;
            }
            list.Add(value);
            return true;
        }
        public void AddRange(TKey key, IEnumerable<TValue> values)
        {
            var list = GetOrAddValuesList(key);
            list.AddRange(values);
        }

        public Enumerator GetEnumerator()
        {
            // Returns a struct enumerator over the dictionary, so foreach on this type does not
            // box. Adding a new key while iterating makes the next MoveNext throw.
            return new Enumerator(map.GetEnumerator());
        }

        /// <summary>
        /// Allocates a LINQ iterator on every call.
        /// </summary>
        public IEnumerable<TKey> Keys => map.Select(pair => pair.Key);
        /// <summary>
        /// The explicit implementation boxes the ValueCollection struct; reading Values through the
        /// concrete type avoids that.
        /// </summary>
        IEnumerable<IReadOnlyList<TValue>> IReadOnlyMultiMap<TKey, TValue>.Values => Values;
        /// <summary>
        /// Returns collection of values of this multimap
        /// </summary>
        /// <remarks>
        /// This method supports <c>foreach</c> statements since it returns an object with enumerable-like properties.
        /// Since its a struct, the object is guaranteed to be passed by value and not allocated anywhere. 
        /// </remarks>
        public ValueCollection Values => new ValueCollection(this);

        /// <summary>
        /// Gets values by key
        /// </summary>
        public IReadOnlyList<TValue> this[TKey key] => map[key];

        /// <summary>
        /// Gets count of keys of this structure
        /// </summary>
        public int Count => map.Count;

        /// <summary>
        /// Removes value from list of values associated with given key
        /// </summary>
        public bool RemoveValue(TKey key, TValue value)
        {
            if (!map.TryGetValue(key, out var list))
            {
                return false;
            }
            // Only the first equal occurrence is removed; duplicates added through Add stay.
            var removeSuccess = list.Remove(value);
            // The key keeps its list while other values remain, and a failed removal never pools
            // anything.
            if (!removeSuccess || list.Count != 0)
            {
                return removeSuccess;
            }
            //memory retention strategy. If a list becomes empty it will be put to pool of lists.
            //The list will be reused instead of memory allocation in case the list will be needed again for other or the same key 
            map.Remove(key);
            // A reference a caller still holds from this[key] or TryGetValue now points at a list
            // that may later be handed to another key.
            AddFreeList(list);
            return true;
        }
        public bool TryRemove(TKey key, out IReadOnlyList<TValue>? values)
        {
            // The list goes to the caller instead of the pool, because the caller keeps a
            // reference to it.
            if (map.TryGetValue(key, out var list) && map.Remove(key))
            {
                values = list;
                return true;
            }
            values = null;
            return false;
        }

        public bool ContainsKey(TKey key)
        {
            return map.TryGetValue(key, out _);
        }

        public bool ContainsValue(TKey key, TValue value)
        {
            return map.TryGetValue(key, out var list) && list.Contains(value);
        }

        public bool TryGetValue(TKey key, out IReadOnlyList<TValue>? values)
        {
            var found = map.TryGetValue(key, out var list);
            if (found)
            {
                values = list;
                return true;
            }
            values = null;
            return false;
        }

        /// <summary>
        /// Removes all keys of this structure
        /// </summary>
        public void Clear()
        {
            // Lists go into the pool before map.Clear. Clearing the dictionary first would lose
            // them, and clearing inside the foreach would break the enumeration.
            if (map.Count > 0)
            {
                //move all collections to pool of free lists to reuse these collections later without memory allocation
                foreach (var pair in map)
                {
                    AddFreeList(pair.Value);
                }
                map.Clear();
            }
        }

        /// <summary>
        /// Copies all keys into a <paramref name="buffer"/>
        /// </summary>
        public void CopyKeysTo(IList<TKey> buffer)
        {
            // Appends to buffer without clearing it, so items already in it are kept.
            foreach (var pair in map)
            {
                buffer.Add(pair.Key);
            }
        }

        /// <summary>
        /// Copies collections from <paramref name="multiMap"/> to this multimap
        /// </summary>
        private void CopyFrom(MemoryRetainingMultiMap<TKey, TValue> multiMap)
        {
            foreach (var keyValuePair in multiMap.map)
            {
                // Fresh lists sized to the source values, not taken from any pool.
                map[keyValuePair.Key] = new List<TValue>(keyValuePair.Value);
            }
        }

        private List<TValue> GetOrCreateList()
        {
            //check in pool of free lists. Take one to avoid memory allocation
            if (freeLists.Count > 0)
            {
                // Takes the last list so RemoveAt does not shift the remaining entries.
                var index = freeLists.Count - 1;
                var item = freeLists[index];
                freeLists.RemoveAt(index);
                return item;
            }
            return new List<TValue>(listInitialCapacity);
        }
        private List<TValue> GetOrAddValuesList(TKey key)
        {
            if (!map.TryGetValue(key, out var list))
            {
                // A pooled list is already empty because AddFreeList cleared it.
                map[key] = list = GetOrCreateList();
            }
            return list;
        }
        private void AddFreeList(List<TValue> list)
        {
            // Clear keeps the capacity for reuse and drops references to the old values so they
            // can be collected.
            list.Clear();
            freeLists.Add(list);
        }

        /// <summary>
        /// Iterator of this multimap
        /// </summary>
        /// <remarks>
        /// This structure is not thread safe for parallel read only operations because it has dependency on the map data structure which is not thread safe for both write and read only operations
        /// </remarks>
        public struct Enumerator
        {
            private Dictionary<TKey, List<TValue>>.Enumerator mapEnumerator;

            internal Enumerator(Dictionary<TKey, List<TValue>>.Enumerator mapEnumerator)
            {
                this.mapEnumerator = mapEnumerator;
            }

            /// <summary>
            /// Advance to the next item of this structure
            /// </summary>
            /// <returns><c>false</c> when no other items in this structure</returns>
            public bool MoveNext() => mapEnumerator.MoveNext();

            /// <summary>
            /// Gets current iterator of this structure
            /// </summary>
            /// <remarks>
            /// In case the structure is empty the behavior is unspecified
            /// </remarks>
            public KeyValuePair<TKey, IReadOnlyList<TValue>> Current => new KeyValuePair<TKey, IReadOnlyList<TValue>>(mapEnumerator.Current.Key, mapEnumerator.Current.Value);

            /// <summary>
            /// Releases the enumerator.
            /// </summary>
            public void Dispose() => mapEnumerator.Dispose();
        }

        /// <summary>
        /// Represents the <see cref="MemoryRetainingMultiMap{TKey,TValue}"/> value collections
        /// </summary>
        /// <remarks>
        /// This structure is not thread safe for parallel read only operations because it has dependency on the map data structure which is not thread safe for both write and read only operations
        /// </remarks>
        public readonly struct ValueCollection : IEnumerable<IReadOnlyList<TValue>>
        {
            private readonly MemoryRetainingMultiMap<TKey, TValue> map;

            internal ValueCollection(MemoryRetainingMultiMap<TKey, TValue> map)
            {
                this.map = map;
            }

            /// <summary>
            /// Returns <see cref="ValuesEnumerator"/>
            /// </summary>
            public ValuesEnumerator GetEnumerator() => new ValuesEnumerator(map);

            /// <summary>
            /// The interface versions box the struct enumerator; only foreach on ValueCollection
            /// itself avoids that.
            /// </summary>
            IEnumerator<IReadOnlyList<TValue>> IEnumerable<IReadOnlyList<TValue>>.GetEnumerator() => GetEnumerator();
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

            /// <summary>
            /// Represents enumerator of <see cref="MemoryRetainingMultiMap{TKey,TValue}"/> collections
            /// </summary>
            /// <remarks>
            /// This structure is not thread safe for parallel read only operations because it has dependency on the map data structure which is not thread safe for both write and read only operations
            /// </remarks>
            public struct ValuesEnumerator : IEnumerator<IReadOnlyList<TValue>>
            {
                private readonly MemoryRetainingMultiMap<TKey, TValue> map;
                private MemoryRetainingMultiMap<TKey, TValue>.Enumerator mapEnumerator;

                internal ValuesEnumerator(MemoryRetainingMultiMap<TKey, TValue> map)
                {
                    this.map = map;
                    // Starts a new dictionary enumeration; Reset repeats this rather than
                    // rewinding the old one.
                    mapEnumerator = map.GetEnumerator();
                }

                /// <summary>
                /// Advance to the next item of this structure
                /// </summary>
                /// <returns><c>false</c> when no other items in this structure</returns>
                public bool MoveNext() => mapEnumerator.MoveNext();

                /// <summary>
                /// Resets this structure
                /// </summary>
                public void Reset() => mapEnumerator = map.GetEnumerator();

                /// <summary>
                /// Get current value of this multimap
                /// </summary>
                /// <remarks>
                /// In case the structure is empty the behavior is unspecified
                /// </remarks>
                public IReadOnlyList<TValue> Current => mapEnumerator.Current.Value;
                object System.Collections.IEnumerator.Current => Current;

                /// <summary>
                /// Releases the enumerator.
                /// </summary>
                public void Dispose() => mapEnumerator.Dispose();
            }
        }
    }
}
