/*
 * Read-only map from each key to a list of values, with list lookup by key, key and key-value
 * membership tests, and a nullable TryGetValue.
 */
using System.Collections.Generic;

namespace Melnotro.Sch.Base.Collections.Interfaces
{
    public interface IReadOnlyMultiMap<TKey, T>
    {
        IReadOnlyList<T> this[TKey key] { get; }
        int Count { get; }
        IEnumerable<TKey> Keys { get; }
        IEnumerable<IReadOnlyList<T>> Values { get; }

        bool ContainsKey(TKey key);

        bool ContainsValue(TKey key, T value);

        bool TryGetValue(TKey key, out IReadOnlyList<T>? values);
    }
}
