using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Melnotro.Infrastructure.Collections;

namespace Melnotro.Infrastructure.Extensions
{
    /// <summary>
    /// Brings a collection in line with a source, changing only what differs: target items that
    /// stand for a source item are kept, the others removed, items for the rest of the source made
    /// and added; a list ends in the order of the source. Each form returns whether the target
    /// changed. The callbacks: update maps a source item onto the target item that stands for it
    /// (kept or newly made, before a new one is added), onAdd runs for each item added, onRemove
    /// for each item removed, onEmpty when the target became empty, onFilled when it was empty and
    /// is no longer.
    /// </summary>
    public static class CollectionExtensions
    {
        /// <summary>Makes the target hold the source's items (compared with Equals).</summary>
        public static bool SynchronizeWith<T>(this ICollection<T> target, IEnumerable<T> source)
        {
            var comparer = EqualityComparer<T>.Default;
            return target.SynchronizeWith(source, (src, dst) => comparer.Equals(src, dst), src => src);
        }

        /// <summary>
        /// Makes the target hold an item for each source item: a target item for which
        /// <paramref name="comparisonFunc"/> holds is kept, else one is made by
        /// <paramref name="createFunc"/>. Without a comparison no target item is kept.
        /// </summary>
        public static bool SynchronizeWith<TSrc, TDst>(this ICollection<TDst> target, IEnumerable<TSrc> source,
            Func<TSrc, TDst, bool> comparisonFunc, Func<TSrc, TDst> createFunc,
            Action<TDst> onAdd = null, Action<TSrc, TDst> update = null, Action<TDst> onRemove = null,
            Action<ICollection<TDst>> onEmpty = null, Action<ICollection<TDst>> onFilled = null)
        {
            if (target == null)
                throw new ArgumentNullException(nameof(target));
            if (createFunc == null)
                throw new ArgumentNullException(nameof(createFunc));

            var wasEmpty = target.Count == 0;
            var unmatched = target.ToList();
            var result = new List<TDst>();
            var added = new List<TDst>();
            foreach (var src in source ?? Enumerable.Empty<TSrc>())
            {
                var index = comparisonFunc == null ? -1 : unmatched.FindIndex(dst => comparisonFunc(src, dst));
                TDst dst;
                if (index >= 0)
                {
                    dst = unmatched[index];
                    unmatched.RemoveAt(index);
                }
                else
                {
                    dst = createFunc(src);
                    added.Add(dst);
                }
                update?.Invoke(src, dst);
                result.Add(dst);
            }

            var changed = Apply(target, unmatched, result, onRemove);
            foreach (var dst in added)
                onAdd?.Invoke(dst);
            Notify(target, changed, wasEmpty, onEmpty, onFilled);
            return changed;
        }

        /// <summary>
        /// Makes the keyed target hold an item for each key of the source. The item of the key is
        /// kept when <paramref name="comparisonFunc"/> holds for it (or there is no comparison);
        /// when it does not, <paramref name="onExternalUpdate"/> deals with the item and it is kept,
        /// or, without that callback, it is replaced by one made by <paramref name="createFunc"/>.
        /// </summary>
        public static bool SynchronizeWith<TKey, TSrc, TDst>(this HashedCollection<TKey, TDst> target,
            IReadOnlyDictionary<TKey, TSrc> source,
            Func<TSrc, TDst, bool> comparisonFunc, Func<TSrc, TDst> createFunc,
            Action<TDst> onAdd = null, Action<TSrc, TDst> update = null, Action<TDst> onRemove = null,
            Action<TSrc, TDst> onExternalUpdate = null, Action<ICollection<TDst>> onEmpty = null,
            Action<ICollection<TDst>> onFilled = null)
        {
            if (target == null)
                throw new ArgumentNullException(nameof(target));
            if (createFunc == null)
                throw new ArgumentNullException(nameof(createFunc));

            var wasEmpty = target.Count == 0;
            source = source ?? new Dictionary<TKey, TSrc>();
            var unmatched = target.Where(dst => !source.ContainsKey(target.GetKey(dst))).ToList();
            var result = new List<TDst>();
            var added = new List<TDst>();
            foreach (var pair in source)
            {
                if (target.TryGetByKey(pair.Key, out var dst))
                {
                    if (comparisonFunc == null || comparisonFunc(pair.Value, dst))
                    {
                        update?.Invoke(pair.Value, dst);
                        result.Add(dst);
                        continue;
                    }
                    if (onExternalUpdate != null)
                    {
                        onExternalUpdate(pair.Value, dst);
                        result.Add(dst);
                        continue;
                    }
                    unmatched.Add(dst);
                }
                dst = createFunc(pair.Value);
                update?.Invoke(pair.Value, dst);
                added.Add(dst);
                result.Add(dst);
            }

            var changed = Apply(target, unmatched, result, onRemove);
            foreach (var dst in added)
                onAdd?.Invoke(dst);
            Notify(target, changed, wasEmpty, onEmpty, onFilled);
            return changed;
        }

        /// <summary>
        /// Two-way form: the forward functions make the keyed target like the source (as the form
        /// above). A target item whose key the source lacks is, with a
        /// <paramref name="reverseCreateFunc"/>, carried back into the source (made by it, then
        /// <paramref name="reverseUpdateFunc"/>) and kept; without one it is removed from the target
        /// and passed to <paramref name="reverseDeleteFunc"/>.
        /// </summary>
        public static bool SynchronizeWith<TKey, TSrc, TDst>(this HashedCollection<TKey, TDst> target,
            IDictionary<TKey, TSrc> source,
            Func<TSrc, TDst, bool> comparisonFunc, Func<TSrc, TDst> forwardCreateFunc, Action<TSrc, TDst> forwardUpdateFunc,
            Action<TDst> reverseDeleteFunc, Func<TDst, TSrc> reverseCreateFunc, Action<TDst, TSrc> reverseUpdateFunc)
        {
            if (target == null)
                throw new ArgumentNullException(nameof(target));
            if (source == null)
                throw new ArgumentNullException(nameof(source));

            if (reverseCreateFunc != null)
            {
                foreach (var dst in target.ToList())
                {
                    var key = target.GetKey(dst);
                    if (source.ContainsKey(key))
                        continue;
                    var src = reverseCreateFunc(dst);
                    source[key] = src;
                    reverseUpdateFunc?.Invoke(dst, src);
                }
            }

            return target.SynchronizeWith(new ReadOnlyDictionary<TKey, TSrc>(source), comparisonFunc, forwardCreateFunc,
                update: forwardUpdateFunc, onRemove: reverseDeleteFunc);
        }

        /// <summary>Makes the dictionary hold the source's pairs: missing keys added, other values set, extra keys removed.</summary>
        public static bool SynchronizeWith<TKey, TValue>(this IDictionary<TKey, TValue> target,
            IEnumerable<KeyValuePair<TKey, TValue>> source)
        {
            return target.SynchronizeWith(source, (key, src, dst) => EqualityComparer<TValue>.Default.Equals(src, dst),
                (key, src) => src, null, null, null, null, null, null);
        }

        /// <summary>
        /// Makes the dictionary hold a value for each key of the source, as the keyed form above:
        /// the value of a key is kept when <paramref name="comparisonFunc"/> holds for it (or there
        /// is no comparison); when it does not, <paramref name="onExternalUpdate"/> deals with it, or
        /// without that callback it is replaced by one made by <paramref name="createFunc"/>. Keys
        /// the source lacks are removed.
        /// </summary>
        public static bool SynchronizeWith<TKey, TSrc, TDst>(this IDictionary<TKey, TDst> target,
            IEnumerable<KeyValuePair<TKey, TSrc>> source,
            Func<TKey, TSrc, TDst, bool> comparisonFunc, Func<TKey, TSrc, TDst> createFunc,
            Action<TKey, TDst> onAdd, Action<TKey, TSrc, TDst> update, Action<TKey, TDst> onRemove,
            Action<TKey, TSrc, TDst> onExternalUpdate, Action<IDictionary<TKey, TDst>> onEmpty,
            Action<IDictionary<TKey, TDst>> onFilled)
        {
            if (target == null)
                throw new ArgumentNullException(nameof(target));
            if (createFunc == null)
                throw new ArgumentNullException(nameof(createFunc));

            var wasEmpty = target.Count == 0;
            var sourcePairs = (source ?? Enumerable.Empty<KeyValuePair<TKey, TSrc>>()).ToList();
            var sourceKeys = new HashSet<TKey>(sourcePairs.Select(p => p.Key));
            var changed = false;

            foreach (var pair in target.ToList())
            {
                if (sourceKeys.Contains(pair.Key))
                    continue;
                target.Remove(pair.Key);
                onRemove?.Invoke(pair.Key, pair.Value);
                changed = true;
            }

            foreach (var pair in sourcePairs)
            {
                var present = target.TryGetValue(pair.Key, out var dst);
                if (present && (comparisonFunc == null || comparisonFunc(pair.Key, pair.Value, dst)))
                {
                    update?.Invoke(pair.Key, pair.Value, dst);
                    continue;
                }
                if (present && onExternalUpdate != null)
                {
                    onExternalUpdate(pair.Key, pair.Value, dst);
                    continue;
                }
                var created = createFunc(pair.Key, pair.Value);
                update?.Invoke(pair.Key, pair.Value, created);
                target[pair.Key] = created;
                if (present)
                    onRemove?.Invoke(pair.Key, dst);
                onAdd?.Invoke(pair.Key, created);
                changed = true;
            }

            if (changed)
            {
                if (target.Count == 0 && !wasEmpty)
                    onEmpty?.Invoke(target);
                else if (target.Count > 0 && wasEmpty)
                    onFilled?.Invoke(target);
            }
            return changed;
        }

        /// <summary>
        /// Removes <paramref name="removed"/> from the target and makes it hold
        /// <paramref name="result"/> (in that order when it is a list). Returns whether it changed.
        /// </summary>
        private static bool Apply<T>(ICollection<T> target, List<T> removed, List<T> result, Action<T> onRemove)
        {
            var changed = false;
            foreach (var item in removed)
            {
                target.Remove(item);
                onRemove?.Invoke(item);
                changed = true;
            }

            if (target is IList<T> list)
            {
                for (var i = 0; i < result.Count; i++)
                {
                    var item = result[i];
                    if (i < list.Count && ReferenceOrValueEquals(list[i], item))
                        continue;
                    var from = IndexOf(list, item, i + 1);
                    if (from >= 0)
                        Move(list, from, i);
                    else
                        list.Insert(i, item);
                    changed = true;
                }
                while (list.Count > result.Count)
                {
                    list.RemoveAt(list.Count - 1);
                    changed = true;
                }
            }
            else
            {
                var present = new HashSet<T>(target, ReferenceOrValueComparer<T>.Instance);
                foreach (var item in result)
                {
                    if (present.Contains(item))
                        continue;
                    target.Add(item);
                    changed = true;
                }
            }
            return changed;
        }

        private static void Notify<T>(ICollection<T> target, bool changed, bool wasEmpty,
            Action<ICollection<T>> onEmpty, Action<ICollection<T>> onFilled)
        {
            if (!changed)
                return;
            if (target.Count == 0 && !wasEmpty)
                onEmpty?.Invoke(target);
            else if (target.Count > 0 && wasEmpty)
                onFilled?.Invoke(target);
        }

        private static int IndexOf<T>(IList<T> list, T item, int start)
        {
            for (var i = start; i < list.Count; i++)
                if (ReferenceOrValueEquals(list[i], item))
                    return i;
            return -1;
        }

        private static void Move<T>(IList<T> list, int from, int to)
        {
            if (list is ObservableCollection<T> observable)
            {
                observable.Move(from, to);
                return;
            }
            var item = list[from];
            list.RemoveAt(from);
            list.Insert(to, item);
        }

        /// <summary>Items are the same object (reference types) or equal values (value types).</summary>
        private static bool ReferenceOrValueEquals<T>(T a, T b) => ReferenceOrValueComparer<T>.Instance.Equals(a, b);

        private sealed class ReferenceOrValueComparer<T> : IEqualityComparer<T>
        {
            public static readonly ReferenceOrValueComparer<T> Instance = new ReferenceOrValueComparer<T>();

            public bool Equals(T x, T y) =>
                typeof(T).IsValueType ? EqualityComparer<T>.Default.Equals(x, y) : ReferenceEquals(x, y);

            public int GetHashCode(T obj) =>
                obj == null ? 0 : typeof(T).IsValueType
                    ? EqualityComparer<T>.Default.GetHashCode(obj)
                    : System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
        }
    }
}
