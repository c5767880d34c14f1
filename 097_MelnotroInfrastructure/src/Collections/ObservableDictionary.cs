/*
 * Wraps a plain Dictionary, and after each change to it raises notifications through Raise. Count
 * comes first, when the number of entries changed, then the indexer, then DictionaryChanged with
 * the action, key, old value and new value. Reads go straight to the inner dictionary and raise
 * nothing. Every path that changes the dictionary, including the ICollection-of-pairs forms, ends
 * in the indexer setter, Add, Remove or Clear.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace Melnotro.Infrastructure.Collections
{
    /// <summary>
    /// A dictionary that reports each add, replace, remove and clear through
    /// <see cref="INotifyDictionaryChanged"/>, and changes of Count and of the indexer through
    /// INotifyPropertyChanged. Setting a key to the value it already has reports nothing.
    /// </summary>
    public class ObservableDictionary<TKey, TValue> : IDictionary<TKey, TValue>, IReadOnlyDictionary<TKey, TValue>,
        INotifyDictionaryChanged, INotifyPropertyChanged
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

        /// <summary>
        /// Copies the given entries, so later changes to the source are not seen.
        /// </summary>
        public ObservableDictionary(IDictionary<TKey, TValue> items)
        {
            dictionary = new Dictionary<TKey, TValue>(items);
        }

        public event DictionaryChangedEventHandler DictionaryChanged;

        public event PropertyChangedEventHandler PropertyChanged;

        public TValue this[TKey key]
        {
            get => dictionary[key];
            set
            {
                // Reading first tells a replace from an add and gives the old value to report.
                if (dictionary.TryGetValue(key, out var old))
                {
                    // Values equal by the default comparer of TValue mean no change and no event.
                    if (EqualityComparer<TValue>.Default.Equals(old, value))
                        return;
                    dictionary[key] = value;
                    // A replace leaves Count unchanged, so only the indexer change and the Replace
                    // are raised.
                    Raise(new DictionaryChangedEventArgs(DictionaryChangedAction.Replace, key, old, value), false);
                }
                else
                {
                    dictionary[key] = value;
                    Raise(new DictionaryChangedEventArgs(DictionaryChangedAction.Add, key, null, value), true);
                }
            }
        }

        public ICollection<TKey> Keys => dictionary.Keys;
        public ICollection<TValue> Values => dictionary.Values;
        IEnumerable<TKey> IReadOnlyDictionary<TKey, TValue>.Keys => dictionary.Keys;
        IEnumerable<TValue> IReadOnlyDictionary<TKey, TValue>.Values => dictionary.Values;
        public int Count => dictionary.Count;
        public bool IsReadOnly => false;

        public void Add(TKey key, TValue value)
        {
            // A duplicate key throws here, before any event is raised.
            dictionary.Add(key, value);
            Raise(new DictionaryChangedEventArgs(DictionaryChangedAction.Add, key, null, value), true);
        }

        public bool Remove(TKey key)
        {
            // A missing key returns false and raises nothing.
            if (!dictionary.TryGetValue(key, out var old))
                return false;
            dictionary.Remove(key);
            Raise(new DictionaryChangedEventArgs(DictionaryChangedAction.Remove, key, old, null), true);
            return true;
        }

        public void Clear()
        {
            // An empty dictionary is not cleared again, so no Reset is raised for it.
            if (dictionary.Count == 0)
                return;
            dictionary.Clear();
            // Reset carries no key and no values.
            Raise(new DictionaryChangedEventArgs(DictionaryChangedAction.Reset, null, null, null), true);
        }

        public bool ContainsKey(TKey key) => dictionary.ContainsKey(key);
        public bool TryGetValue(TKey key, out TValue value) => dictionary.TryGetValue(key, out value);

        /// <summary>
        /// Goes through Add, so it raises the same events.
        /// </summary>
        void ICollection<KeyValuePair<TKey, TValue>>.Add(KeyValuePair<TKey, TValue> item) => Add(item.Key, item.Value);
        bool ICollection<KeyValuePair<TKey, TValue>>.Contains(KeyValuePair<TKey, TValue> item) =>
            ((ICollection<KeyValuePair<TKey, TValue>>)dictionary).Contains(item);
        void ICollection<KeyValuePair<TKey, TValue>>.CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex) =>
            ((ICollection<KeyValuePair<TKey, TValue>>)dictionary).CopyTo(array, arrayIndex);
        bool ICollection<KeyValuePair<TKey, TValue>>.Remove(KeyValuePair<TKey, TValue> item) =>
            ((ICollection<KeyValuePair<TKey, TValue>>)dictionary).Contains(item) && Remove(item.Key);

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator() => dictionary.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        protected virtual void Raise(DictionaryChangedEventArgs args, bool countChanged)
        {
            // Listeners on PropertyChanged see the new state, because the inner dictionary has
            // already changed.
            if (countChanged)
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Count)));
            // "Item[]" names the indexer and is reported on every change.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Item[]"));
            DictionaryChanged?.Invoke(this, args);
        }
    }
}
