namespace System.Collections.Generic
{
    /// <summary>
    /// Lets a dictionary entry be taken apart in a foreach ((key, value) in ...) on net48, whose
    /// KeyValuePair lacks Deconstruct.
    /// </summary>
    internal static class KeyValuePairExtensions
    {
        public static void Deconstruct<TKey, TValue>(this KeyValuePair<TKey, TValue> pair, out TKey key, out TValue value)
        {
            key = pair.Key;
            value = pair.Value;
        }
    }
}
