using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Infrastructure.Data
{
    /// <summary>
    /// The net change of one object (or collection, or dictionary) since its tracker was reset:
    /// whether it entered or left the tracked graph, and which of its properties, items or entries
    /// differ from what they were. A change that is undone again leaves no trace.
    /// </summary>
    public class ObjectState
    {
        private readonly Dictionary<string, object> originalProperties = new Dictionary<string, object>();
        private readonly List<object> addedItems = new List<object>();
        private readonly List<object> removedItems = new List<object>();
        private readonly Dictionary<object, (bool Present, object Value)> originalEntries = new Dictionary<object, (bool, object)>();

        internal ObjectState(object target, bool isNew, bool inGraph)
        {
            Target = target;
            IsNew = isNew;
            InGraph = inGraph;
        }

        public object Target { get; }

        /// <summary>The object entered the graph during the tracked period (it may have left it again).</summary>
        public bool IsNew { get; }

        /// <summary>The object entered the graph during the tracked period and is in it.</summary>
        public bool IsAdded => IsNew && InGraph;

        /// <summary>The object was in the graph when the period began and is no longer.</summary>
        public bool IsRemoved => !IsNew && !InGraph;

        /// <summary>Some property, item or entry differs from what it was when the period began.</summary>
        public bool IsModified => originalProperties.Count > 0 || addedItems.Count > 0 || removedItems.Count > 0 || originalEntries.Count > 0;

        internal bool InGraph { get; set; }

        internal bool IsAffected => IsAdded || IsRemoved || IsModified;

        /// <summary>The value the property had when the period began, or null when it is unchanged.</summary>
        public object GetOriginalProperty(string propertyName) =>
            originalProperties.TryGetValue(propertyName, out var value) ? value : null;

        /// <summary>The names of the changed properties, and of the changed entries' keys of a dictionary.</summary>
        /// <summary>True when entries of the dictionary were added, changed or removed.</summary>
        public bool IsDictionaryModified => originalEntries.Count > 0;

        /// <summary>The keys of the dictionary's changed entries.</summary>
        public IEnumerable<object> GetModifiedDictionaryKeys() => originalEntries.Keys.ToList();

        /// <summary>The value an entry of the dictionary had before it changed; null when it had none.</summary>
        public object GetOriginalDictionaryValue(object key) =>
            originalEntries.TryGetValue(key, out var original) && original.Present ? original.Value : null;

        public IEnumerable<string> GetModifiedProperties() =>
            originalProperties.Keys.Concat(originalEntries.Keys.Select(k => k?.ToString())).ToList();

        internal void PropertyChanged(string propertyName, object oldValue, object newValue)
        {
            if (!originalProperties.TryGetValue(propertyName, out var original))
                originalProperties[propertyName] = oldValue;
            else if (Equals(original, newValue))
                originalProperties.Remove(propertyName);
        }

        internal void ItemChanged(object item, bool added)
        {
            var (undo, record) = added ? (removedItems, addedItems) : (addedItems, removedItems);
            var index = undo.FindIndex(i => ReferenceEquals(i, item) || item is System.ValueType && Equals(i, item));
            if (index >= 0)
                undo.RemoveAt(index);
            else
                record.Add(item);
        }

        internal void EntryChanged(object key, bool hadOldValue, object oldValue, bool hasNewValue, object newValue)
        {
            if (!originalEntries.TryGetValue(key, out var original))
                originalEntries[key] = (hadOldValue, oldValue);
            else if (original.Present == hasNewValue && (!hasNewValue || Equals(original.Value, newValue)))
                originalEntries.Remove(key);
        }
    }
}
