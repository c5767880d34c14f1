namespace System.Collections.Generic
{
    /// <summary>
    /// The collections' TryAdd and EnsureCapacity that newer frameworks have and net48 lacks.
    /// </summary>
    internal static class CollectionExtensions
    {
        /// <summary>
        /// Adds the value unless the key is there already; false then.
        /// </summary>
        public static bool TryAdd<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            if (dictionary.ContainsKey(key))
            {
                return false;
            }
            dictionary.Add(key, value);
            return true;
        }

        public static int EnsureCapacity<T>(this List<T> list, int capacity)
        {
            if (list.Capacity < capacity)
            {
                list.Capacity = capacity;
            }
            return list.Capacity;
        }

        /// <summary>
        /// net48's set and dictionary cannot be grown ahead; they grow as items come, so this only
        /// reports the count they hold.
        /// </summary>
        public static int EnsureCapacity<T>(this HashSet<T> set, int capacity) => set.Count;

        public static int EnsureCapacity<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, int capacity) => dictionary.Count;
    }
}
