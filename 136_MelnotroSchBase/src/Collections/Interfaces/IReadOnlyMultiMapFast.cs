/*
 * Read-only multi-map that exposes values as flat sequences rather than lists, with a non-nullable
 * TryGetValue output.
 */
using System.Collections.Generic;

namespace Melnotro.Sch.Base.Collections.Interfaces
{
    public interface IReadOnlyMultiMapFast<TKey, T>
    {
        IEnumerable<TKey> Keys { get; }
        IEnumerable<T> Values { get; }

        bool Contains(TKey key);

        bool ContainsValue(TKey key, T value);

        bool TryGetValue(TKey key, out IEnumerable<T> values);
    }
}
