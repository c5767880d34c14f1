namespace System.Collections.Generic
{
    /// <summary>
    /// net48 lacks KeyValuePair's Deconstruct, which the rules translator's foreach loops use.
    /// </summary>
    internal static class KeyValuePairDeconstruct
    {
        public static void Deconstruct<TKey, TValue>(this KeyValuePair<TKey, TValue> pair, out TKey key, out TValue value)
        {
            key = pair.Key;
            value = pair.Value;
        }
    }
}
