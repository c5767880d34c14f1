namespace System.Collections.Generic
{
    /// <summary>
    /// Lets foreach take a dictionary entry apart (foreach (var (key, value) in map)) on net48,
    /// which lacks this method.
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
