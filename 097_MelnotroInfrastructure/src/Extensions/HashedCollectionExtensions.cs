using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Infrastructure.Collections;

namespace Melnotro.Infrastructure.Extensions
{
    public static class HashedCollectionExtensions
    {
        /// <summary>
        /// Puts the item in place of the one with its key, or adds it.
        /// </summary>
        public static void AddOrReplace<TKey, TItem>(this HashedCollection<TKey, TItem> collection, TItem item)
        {
            collection.RemoveByKey(collection.GetKey(item));
            collection.Add(item);
        }

        /// <summary>
        /// Makes the collection hold the source's values: items of keys the source lacks or holds
        /// another item under are removed, the missing ones added.
        /// </summary>
        public static void SynchronizeWith<TKey, TItem>(this HashedCollection<TKey, TItem> collection, IReadOnlyDictionary<TKey, TItem> source)
        {
            foreach (var item in collection.ToList())
                if (!source.TryGetValue(collection.GetKey(item), out var kept) || !EqualityComparer<TItem>.Default.Equals(kept, item))
                    collection.Remove(item);
            foreach (var pair in source)
                if (!collection.ContainsKey(pair.Key))
                    collection.Add(pair.Value);
        }

        /// <summary>
        /// The item with the key, or defaultValue when no item has it.
        /// </summary>
        public static TItem GetOrDefault<TKey, TItem>(this IReadOnlyHashedCollection<TKey, TItem> collection, TKey key,
            TItem defaultValue = default)
        {
            return collection.TryGetByKey(key, out var item) ? item : defaultValue;
        }

        /// <summary>
        /// The position of the item with the key, or -1.
        /// </summary>
        public static int IndexByKey<TKey, TItem>(this IReadOnlyHashedList<TKey, TItem> list, TKey key)
        {
            return list.TryGetByKey(key, out var item) ? list.IndexOf(item) : -1;
        }

        /// <summary>
        /// A live read-only view of the list whose items are seen as TResult, a base type or
        /// interface of TItem.
        /// </summary>
        public static IReadOnlyHashedList<TKey, TResult> AsGeneralizedReadOnlyHashedList<TKey, TItem, TResult>(
            this IReadOnlyHashedList<TKey, TItem> list) where TItem : TResult
        {
            return new GeneralizedHashedList<TKey, TItem, TResult>(list);
        }

        /// <summary>
        /// A live read-only view of the collection whose items are seen as TResult, a base type or
        /// interface of TItem.
        /// </summary>
        public static IReadOnlyHashedCollection<TKey, TResult> AsGeneralizedReadOnlyHashedCollection<TKey, TItem, TResult>(
            this IReadOnlyHashedCollection<TKey, TItem> collection) where TItem : TResult
        {
            return new GeneralizedHashedCollection<TKey, TItem, TResult>(collection);
        }

        private class GeneralizedHashedCollection<TKey, TItem, TResult> : IReadOnlyHashedCollection<TKey, TResult>
            where TItem : TResult
        {
            protected readonly IReadOnlyHashedCollection<TKey, TItem> Source;

            public GeneralizedHashedCollection(IReadOnlyHashedCollection<TKey, TItem> source)
            {
                Source = source;
                Dictionary = new GeneralizedDictionary(source.Dictionary);
            }

            public IReadOnlyDictionary<TKey, TResult> Dictionary { get; }

            public int Count => Source.Count;

            public bool ContainsKey(TKey key) => Source.ContainsKey(key);

            public TResult GetByKey(TKey key) => Source.GetByKey(key);

            public bool TryGetByKey(TKey key, out TResult item)
            {
                var found = Source.TryGetByKey(key, out var sourceItem);
                item = found ? sourceItem : default;
                return found;
            }

            public IEnumerator<TResult> GetEnumerator() => Source.Select(i => (TResult)i).GetEnumerator();

            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

            private class GeneralizedDictionary : IReadOnlyDictionary<TKey, TResult>
            {
                private readonly IReadOnlyDictionary<TKey, TItem> source;

                public GeneralizedDictionary(IReadOnlyDictionary<TKey, TItem> source)
                {
                    this.source = source;
                }

                public TResult this[TKey key] => source[key];
                public IEnumerable<TKey> Keys => source.Keys;
                public IEnumerable<TResult> Values => source.Values.Select(v => (TResult)v);
                public int Count => source.Count;
                public bool ContainsKey(TKey key) => source.ContainsKey(key);

                public bool TryGetValue(TKey key, out TResult value)
                {
                    var found = source.TryGetValue(key, out var sourceValue);
                    value = found ? sourceValue : default;
                    return found;
                }

                public IEnumerator<KeyValuePair<TKey, TResult>> GetEnumerator() =>
                    source.Select(p => new KeyValuePair<TKey, TResult>(p.Key, p.Value)).GetEnumerator();

                IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
            }
        }

        private class GeneralizedHashedList<TKey, TItem, TResult> : GeneralizedHashedCollection<TKey, TItem, TResult>,
            IReadOnlyHashedList<TKey, TResult> where TItem : TResult
        {
            public GeneralizedHashedList(IReadOnlyHashedList<TKey, TItem> source) : base(source)
            {
            }

            public TResult this[int index] => ((IReadOnlyHashedList<TKey, TItem>)Source)[index];

            public int IndexOf(TResult item) => item is TItem sourceItem ? ((IReadOnlyHashedList<TKey, TItem>)Source).IndexOf(sourceItem) : -1;
        }
    }
}
