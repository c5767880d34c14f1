using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Melnotro.Infrastructure.Data
{
    /// <summary>
    /// Keeps the <see cref="ObjectState"/> of every object touched in a tracked graph since the last
    /// <see cref="Reset"/>: objects that entered or left the graph, and the changes of their
    /// properties, items and entries, netted (a change taken back again leaves no trace).
    /// </summary>
    public class ObjectStateTracker
    {
        private readonly Dictionary<object, ObjectState> states = new Dictionary<object, ObjectState>(ReferenceComparer.Instance);

        /// <summary>The state of the object, or null when it was not touched since the last reset.</summary>
        public ObjectState GetState(object target) =>
            target != null && states.TryGetValue(target, out var state) ? state : null;

        /// <summary>The states of the changed objects of type T.</summary>
        public IEnumerable<ObjectState> GetStates<T>() =>
            states.Values.Where(s => s.Target is T && s.IsAffected).ToList();

        /// <summary>The changed objects of type T whose state satisfies the predicate.</summary>
        public IEnumerable<T> GetObjectsInState<T>(System.Func<ObjectState, bool> predicate) =>
            states.Values.Where(s => s.Target is T && s.IsAffected && predicate(s)).Select(s => (T)s.Target).ToList();

        /// <summary>The objects of type T that have modified properties, items or entries.</summary>
        public List<T> GetModifiedObjects<T>() =>
            states.Values.Where(s => s.Target is T && s.IsModified).Select(s => (T)s.Target).ToList();

        /// <summary>The objects of type T that were added, removed or modified.</summary>
        public List<T> GetAffectedObjects<T>() =>
            states.Values.Where(s => s.Target is T && s.IsAffected).Select(s => (T)s.Target).ToList();

        /// <summary>The objects of type T that entered the graph.</summary>
        public List<T> GetAddedObjects<T>() =>
            states.Values.Where(s => s.Target is T && s.IsAdded).Select(s => (T)s.Target).ToList();

        /// <summary>The objects of type T that left the graph.</summary>
        public List<T> GetRemovedObjects<T>() =>
            states.Values.Where(s => s.Target is T && s.IsRemoved).Select(s => (T)s.Target).ToList();

        /// <summary>True when some object was added, removed or modified since the last reset.</summary>
        public bool HasAffectedObjects() => states.Values.Any(s => s.IsAffected);

        /// <summary>Forgets every change: what the graph holds now is where the next period starts.</summary>
        public void Reset() => states.Clear();

        internal void ObjectEntered(object target)
        {
            if (states.TryGetValue(target, out var state))
                state.InGraph = true;
            else
                states[target] = new ObjectState(target, isNew: true, inGraph: true);
        }

        internal void ObjectLeft(object target)
        {
            if (states.TryGetValue(target, out var state))
                state.InGraph = false;
            else
                states[target] = new ObjectState(target, isNew: false, inGraph: false);
        }

        internal void Record(DataChange change)
        {
            if (!states.TryGetValue(change.Target, out var state))
                states[change.Target] = state = new ObjectState(change.Target, isNew: false, inGraph: true);
            switch (change)
            {
                case PropertyValueChange property:
                    state.PropertyChanged(property.PropertyName, property.OldValue, property.NewValue);
                    break;
                case CollectionItemChange item:
                    state.ItemChanged(item.Item, item.Added);
                    break;
                case DictionaryEntryChange entry:
                    state.EntryChanged(entry.Key, entry.HadOldValue, entry.OldValue, entry.HasNewValue, entry.NewValue);
                    break;
            }
        }

        /// <summary>Follows the changes of a graph tracker.</summary>
        internal void Follow(ObjectGraphTracker graph)
        {
            graph.ObjectEntered += ObjectEntered;
            graph.ObjectLeft += ObjectLeft;
            graph.DataChanged += Record;
        }

        internal sealed class ReferenceComparer : IEqualityComparer<object>
        {
            public static readonly ReferenceComparer Instance = new ReferenceComparer();

            public new bool Equals(object x, object y) => ReferenceEquals(x, y);

            public int GetHashCode(object obj) => RuntimeHelpers.GetHashCode(obj);
        }
    }
}
