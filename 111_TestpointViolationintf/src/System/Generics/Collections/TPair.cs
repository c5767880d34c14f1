/*
 * Defines a mutable value type that holds one key and one value.
 */
namespace System.Generics.Collections {
    public struct TPair<TKey, TValue> {
        public TKey Key;
        public TValue Value;
    }
}
