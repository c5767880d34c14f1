using System.Collections.Generic;

namespace Melnotro.Infrastructure.Collections
{
    /// <summary>
    /// A read-only collection whose items are also found by a key each item carries.
    /// </summary>
    public interface IReadOnlyHashedCollection<TKey, TItem> : IReadOnlyCollection<TItem>
    {
        /// <summary>
        /// The items by key.
        /// </summary>
        IReadOnlyDictionary<TKey, TItem> Dictionary { get; }

        bool ContainsKey(TKey key);

        /// <summary>
        /// Throws KeyNotFoundException when no item has the key.
        /// </summary>
        TItem GetByKey(TKey key);

        bool TryGetByKey(TKey key, out TItem item);
    }
}
