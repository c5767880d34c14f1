using System.Collections.Generic;

namespace Melnotro.Infrastructure
{
    /// <summary>
    /// A dictionary whose indexer reads the default value (null) for a key it does not hold,
    /// instead of throwing; writing through the indexer adds or replaces as usual.
    /// </summary>
    public class NullSafeDict<TKey, TValue> : Dictionary<TKey, TValue>
    {
        public new TValue this[TKey key]
        {
            get => TryGetValue(key, out var value) ? value : default;
            set => base[key] = value;
        }
    }
}
