namespace System.Collections.Generic
{
    /// <summary>
    /// The deconstruction of a dictionary entry into key and value, which net48's KeyValuePair lacks.
    /// </summary>
    internal static class KeyValuePairExtensions
    {
        public static void Deconstruct<TKey, TValue>(this KeyValuePair<TKey, TValue> entry, out TKey key, out TValue value)
        {
            key = entry.Key;
            value = entry.Value;
        }
    }
}
