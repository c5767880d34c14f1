/*
 * Wraps a Dictionary and raises ValueChanged with the affected key after each add, set or
 * successful remove, so handlers see the new state. Reads, lookups and enumeration go straight to
 * the inner dictionary and raise nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Melnotro.Dxp.Classes
{
    /// <summary>
    /// A dictionary that raises ValueChanged, with the key, whenever an entry is added, replaced or
    /// removed.
    /// </summary>
    public class ObservableDictionary<TKey, TValue> : IEnumerable<KeyValuePair<TKey, TValue>>
    {
        private readonly Dictionary<TKey, TValue> dictionary;

        public ObservableDictionary()
        {
            dictionary = new Dictionary<TKey, TValue>();
        }

        public ObservableDictionary(IEqualityComparer<TKey> comparer)
        {
            dictionary = new Dictionary<TKey, TValue>(comparer);
        }

        public event EventHandler<TKey> ValueChanged;

        public int Count => dictionary.Count;

        public IEnumerable<TKey> Keys => dictionary.Keys;

        public IEnumerable<TValue> Values => dictionary.Values;

        public TValue this[TKey key]
        {
            get => dictionary[key];
            set
            {
                // Raises the event even when the key is new or the value is unchanged, so handlers
                // can't tell an add from a replace.
                dictionary[key] = value;
                ValueChanged?.Invoke(this, key);
            }
        }

        public void Add(TKey key, TValue value)
        {
            // A duplicate key makes Add throw before the event, so nothing is raised.
            dictionary.Add(key, value);
            ValueChanged?.Invoke(this, key);
        }

        public bool Remove(TKey key)
        {
            // Removing a key that isn't present returns false and raises no event.
            if (!dictionary.Remove(key))
                return false;
            ValueChanged?.Invoke(this, key);
            return true;
        }

        public bool ContainsKey(TKey key) => dictionary.ContainsKey(key);

        public bool TryGetValue(TKey key, out TValue value) => dictionary.TryGetValue(key, out value);

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator() => dictionary.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
