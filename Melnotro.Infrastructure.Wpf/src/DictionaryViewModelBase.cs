/*
 * Keeps named values in a private dictionary and exposes them as an IDictionary, so each cell of a
 * row can bind to the indexer by name. Every change goes to the inner dictionary first and only
 * then raises a notification for each key it touched, so a handler that reads the indexer already
 * sees the new value. Reads, lookups and enumeration never notify.
 */
using System.Collections;
using System.Collections.Generic;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Messaging;
using Melnotro.Infrastructure.UndoRedo;

namespace Melnotro.Infrastructure.Wpf
{
    /// <summary>
    /// A view model whose values are kept by name (a grid row whose cells are the properties of an
    /// entity). Reading a missing name gives the default; each change of a value raises
    /// PropertyChanged for the indexer entry ("Item[name]"), which bindings and the view model's
    /// own OnPropertyChanged follow.
    /// </summary>
    public abstract class DictionaryViewModelBase<TValue> : ViewModelBase, IDictionary<string, TValue>
    {
        private readonly Dictionary<string, TValue> values = new Dictionary<string, TValue>();

        protected DictionaryViewModelBase(IUIService uiService, IMessenger messenger, IUndoRecorder undoRecorder)
            : base(uiService, messenger, undoRecorder)
        {
        }

        public TValue this[string key]
        {
            // A missing key gives default(TValue) without adding an entry, so reading a cell never
            // changes Count; a null key still throws ArgumentNullException from the dictionary.
            get => values.TryGetValue(key, out var value) ? value : default;
            set
            {
                // Nothing happens only when the key exists and the stored value is equal by the
                // default comparer. Setting default for a missing key still adds the entry and
                // notifies: assigning 0 to an absent int key raises a change although the getter
                // already gave 0.
                if (values.TryGetValue(key, out var old) && EqualityComparer<TValue>.Default.Equals(old, value))
                    return;
                values[key] = value;
                OnPropertyChanged(CollectionHelper.GetIndexerPropertyName(key));
            }
        }

        public ICollection<string> Keys => values.Keys;

        public ICollection<TValue> Values => values.Values;

        public int Count => values.Count;

        public bool IsReadOnly => false;

        public void Add(string key, TValue value)
        {
            // Unlike the indexer, a duplicate key throws ArgumentException here, before any
            // notification.
            values.Add(key, value);
            OnPropertyChanged(CollectionHelper.GetIndexerPropertyName(key));
        }

        public bool Remove(string key)
        {
            if (!values.Remove(key))
                return false;
            OnPropertyChanged(CollectionHelper.GetIndexerPropertyName(key));
            return true;
        }

        public bool ContainsKey(string key) => values.ContainsKey(key);

        public bool TryGetValue(string key, out TValue value) => values.TryGetValue(key, out value);

        public void Clear()
        {
            // The keys are copied first because the key collection is empty once Clear has run.
            // The notifications come after the clear, so each handler reads default.
            var keys = new List<string>(values.Keys);
            values.Clear();
            foreach (var key in keys)
                OnPropertyChanged(CollectionHelper.GetIndexerPropertyName(key));
        }

        void ICollection<KeyValuePair<string, TValue>>.Add(KeyValuePair<string, TValue> item) => Add(item.Key, item.Value);

        bool ICollection<KeyValuePair<string, TValue>>.Contains(KeyValuePair<string, TValue> item) =>
            ((ICollection<KeyValuePair<string, TValue>>)values).Contains(item);

        void ICollection<KeyValuePair<string, TValue>>.CopyTo(KeyValuePair<string, TValue>[] array, int arrayIndex) =>
            ((ICollection<KeyValuePair<string, TValue>>)values).CopyTo(array, arrayIndex);

        /// <summary>
        /// Removes only when the key holds an equal value, and then goes through Remove(key) so
        /// that the notification is raised; a key holding a different value stays and false is
        /// returned.
        /// </summary>
        bool ICollection<KeyValuePair<string, TValue>>.Remove(KeyValuePair<string, TValue> item) =>
            ((ICollection<KeyValuePair<string, TValue>>)this).Contains(item) && Remove(item.Key);

        public IEnumerator<KeyValuePair<string, TValue>> GetEnumerator() => values.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
