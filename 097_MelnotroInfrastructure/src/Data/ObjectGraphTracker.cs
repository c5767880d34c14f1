/*
 * Keeps the set of objects reachable from a root through selector expressions, subscribes to their
 * change notifications, and turns each notification into DataChange records. Refresh walks the
 * root and every selector with Evaluate, which gathers reached objects through Visit. It then
 * compares that set with members: objects that left are detached, and objects that entered are
 * attached with a snapshot of their properties, items or entries. The change handlers compare the
 * sender's current state with its snapshot, raise one change per difference and store the new
 * state. When references may have moved they call Refresh again, so the graph follows the data.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Melnotro.Infrastructure.Collections;

namespace Melnotro.Infrastructure.Data
{
    /// <summary>
    /// Watches an object graph: the root and every object, collection and dictionary met along the
    /// selector paths (member accesses, and Select over collections: <c>dc =&gt; dc.Types.Select(t =&gt;
    /// t.Properties)</c> watches the Types collection, each type and each type's Properties).
    /// It reports the property changes of the objects (INotifyPropertyChanged), the items added to
    /// or removed from the collections (INotifyCollectionChanged), the entries changed in the
    /// dictionaries (INotifyDictionaryChanged), and the objects that enter or leave the graph.
    /// The order of items within a collection is not tracked.
    /// </summary>
    public class ObjectGraphTracker : IDisposable
    {
        /// <summary>
        /// Visited first on every Refresh, so it stays a member for the tracker's lifetime unless
        /// it is a string or a value.
        /// </summary>
        private readonly object root;
        /// <summary>
        /// Each selector has one parameter, which Evaluate binds to the root; a null array becomes
        /// empty, so only the root is watched.
        /// </summary>
        private readonly LambdaExpression[] selectors;
        /// <summary>
        /// Objects found by the last Refresh; Attach and Detach run only when an object enters or
        /// leaves this set.
        /// </summary>
        private readonly HashSet<object> members = new HashSet<object>(ObjectStateTracker.ReferenceComparer.Instance);
        /// <summary>
        /// Last read values of each watched object's tracked properties, by name; OnPropertyChanged
        /// compares against them and updates them.
        /// </summary>
        private readonly Dictionary<object, Dictionary<string, object>> propertySnapshots =
            new Dictionary<object, Dictionary<string, object>>(ObjectStateTracker.ReferenceComparer.Instance);
        /// <summary>
        /// Last seen items of each watched notifying collection; OnCollectionChanged diffs against
        /// them.
        /// </summary>
        private readonly Dictionary<object, List<object>> itemSnapshots =
            new Dictionary<object, List<object>>(ObjectStateTracker.ReferenceComparer.Instance);
        /// <summary>
        /// Last seen key/value pairs of each watched notifying dictionary.
        /// </summary>
        private readonly Dictionary<object, List<KeyValuePair<object, object>>> entrySnapshots =
            new Dictionary<object, List<KeyValuePair<object, object>>>(ObjectStateTracker.ReferenceComparer.Instance);
        /// <summary>
        /// Delegates for selector nodes that Evaluate cannot walk itself, cached per node so later
        /// refreshes reuse them instead of compiling again.
        /// </summary>
        private readonly Dictionary<Expression, Delegate> compiled = new Dictionary<Expression, Delegate>();
        /// <summary>
        /// Set by Dispose; once set, Refresh returns at once, so a notification arriving during or
        /// after teardown attaches nothing.
        /// </summary>
        private bool disposed;

        private ObjectGraphTracker(object root, LambdaExpression[] selectors)
        {
            this.root = root ?? throw new ArgumentNullException(nameof(root));
            this.selectors = selectors ?? new LambdaExpression[0];
            // The first walk attaches the initial graph without raising ObjectEntered.
            Refresh(raiseEvents: false);
        }

        /// <summary>Watches <paramref name="root"/> and what the selectors reach from it.</summary>
        public static ObjectGraphTracker Create<T>(T root, params Expression<Func<T, object>>[] selectors) =>
            new ObjectGraphTracker(root, selectors.Cast<LambdaExpression>().ToArray());

        /// <summary>
        /// Raised for each newly reached object, only during a Refresh that a change started; the
        /// initial walk never raises it.
        /// </summary>
        internal event Action<object> ObjectEntered;

        /// <summary>
        /// Raised for each object no longer reached, after it has been detached.
        /// </summary>
        internal event Action<object> ObjectLeft;

        internal event Action<DataChange> DataChanged;

        /// <summary>Raised after each change the tracker records in the watched graph.</summary>
        public event EventHandler Changed;

        /// <summary>
        /// DataChanged carries the detail first; Changed follows for listeners that only need to
        /// know that something changed.
        /// </summary>
        private void Raise(DataChange change)
        {
            DataChanged?.Invoke(change);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public void Dispose()
        {
            if (disposed)
                return;
            // Setting the flag first makes any Refresh started by a later notification return at
            // once.
            disposed = true;
            foreach (var member in members.ToList())
                Detach(member);
            members.Clear();
        }

        private void Refresh(bool raiseEvents)
        {
            if (disposed)
                return;
            // Built fresh on each walk so that objects no longer reachable are absent and can be
            // told apart from members.
            var reached = new HashSet<object>(ObjectStateTracker.ReferenceComparer.Instance);
            Visit(root, reached);
            foreach (var selector in selectors)
            {
                try
                {
                    Evaluate(selector.Body, selector.Parameters[0], root, reached);
                }
                catch (NullReferenceException)
                {
                    // A path through a null member reaches nothing further.
                }
            }

            // Leavers are handled before newcomers; ToList copies each query because the loop
            // changes members.
            foreach (var left in members.Where(m => !reached.Contains(m)).ToList())
            {
                members.Remove(left);
                Detach(left);
                if (raiseEvents)
                    ObjectLeft?.Invoke(left);
            }
            foreach (var entered in reached.Where(r => !members.Contains(r)).ToList())
            {
                members.Add(entered);
                Attach(entered);
                if (raiseEvents)
                    ObjectEntered?.Invoke(entered);
            }
        }

        /// <summary>
        /// Walks a selector expression against a live argument and returns the value it yields.
        /// Every value met along a member chain is visited, so the objects on the path join the
        /// graph, not just the final result.
        /// </summary>
        private object Evaluate(Expression expression, ParameterExpression parameter, object argument, HashSet<object> reached)
        {
            switch (expression)
            {
                case ParameterExpression _:
                    return argument;
                // Conversions, such as the cast to object in Func<T, object>, are passed through
                // to their operand.
                case UnaryExpression unary when unary.NodeType == ExpressionType.Convert || unary.NodeType == ExpressionType.TypeAs:
                    return Evaluate(unary.Operand, parameter, argument, reached);
                case MemberExpression member:
                {
                    // A static member has no target expression and is read with a null target;
                    // otherwise a null target ends the path with null.
                    var target = member.Expression == null ? null : Evaluate(member.Expression, parameter, argument, reached);
                    if (target == null && member.Expression != null)
                        return null;
                    var value = member.Member is PropertyInfo property ? property.GetValue(target) : ((FieldInfo)member.Member).GetValue(target);
                    Visit(value, reached);
                    return value;
                }
                // Select is walked item by item instead of compiled, so each item and each
                // projected value is visited. For dc.Types.Select(t => t.Properties), Types is
                // visited with its items, then each type's Properties. The returned list of
                // projections is not itself visited.
                case MethodCallExpression call when call.Method.DeclaringType == typeof(Enumerable) && call.Method.Name == nameof(Enumerable.Select)
                                                    && call.Arguments.Count == 2 && StripQuote(call.Arguments[1]) is LambdaExpression projection
                                                    && projection.Parameters.Count == 1:
                {
                    var source = Evaluate(call.Arguments[0], parameter, argument, reached) as System.Collections.IEnumerable;
                    if (source == null)
                        return null;
                    var results = new List<object>();
                    // The source is copied to a list before any projection is evaluated.
                    foreach (var item in source.Cast<object>().ToList())
                        results.Add(Evaluate(projection.Body, projection.Parameters[0], item, reached));
                    return results;
                }
                default:
                {
                    // Any other node (method calls, indexers, arithmetic) is compiled into a
                    // lambda over the current parameter, which inside a projection is the item's,
                    // and then invoked. Its result is visited, but its inner steps are not.
                    if (!compiled.TryGetValue(expression, out var function))
                        compiled[expression] = function = Expression.Lambda(expression, parameter).Compile();
                    var value = function.DynamicInvoke(argument);
                    Visit(value, reached);
                    return value;
                }
            }
        }

        /// <summary>
        /// Unwraps a Quote node, so a quoted lambda argument is recognised as well as a plain one.
        /// </summary>
        private static Expression StripQuote(Expression expression) =>
            expression is UnaryExpression unary && unary.NodeType == ExpressionType.Quote ? unary.Operand : expression;

        /// <summary>Adds a value to the reached members: a dictionary as itself, a collection with its items.</summary>
        private static void Visit(object value, HashSet<object> reached)
        {
            // Strings and values are never members; an object already reached stops the walk,
            // which also ends cycles.
            if (value == null || value is string || value.GetType().IsValueType || !reached.Add(value))
                return;
            // A dictionary joins as itself without its entries, and a plain object's properties
            // are not walked; only selectors go further into either.
            if (CollectionAccess.IsDictionary(value) || !CollectionAccess.IsCollection(value))
                return;
            // Items are visited recursively, so a list of lists brings in both levels and their
            // items.
            foreach (var item in CollectionAccess.Items(value))
                Visit(item, reached);
        }

        /// <summary>
        /// Takes a snapshot and subscribes for one kind of notification only. The checks run in
        /// this order: dictionary, then collection, then a property-notifying object that is not a
        /// collection. A member that notifies in none of these ways stays a member but has no
        /// snapshot.
        /// </summary>
        private void Attach(object member)
        {
            if (member is INotifyDictionaryChanged dictionary && CollectionAccess.IsDictionary(member))
            {
                entrySnapshots[member] = CollectionAccess.Entries(member);
                dictionary.DictionaryChanged += OnDictionaryChanged;
            }
            else if (member is INotifyCollectionChanged collection && CollectionAccess.IsCollection(member))
            {
                itemSnapshots[member] = CollectionAccess.Items(member);
                collection.CollectionChanged += OnCollectionChanged;
            }
            else if (member is INotifyPropertyChanged notifying && !CollectionAccess.IsCollection(member))
            {
                propertySnapshots[member] = ReadProperties(member);
                notifying.PropertyChanged += OnPropertyChanged;
            }
        }

        private void Detach(object member)
        {
            // The snapshot that holds the member shows which event Attach subscribed to, so the
            // cast matches; a member without a snapshot needs nothing.
            if (entrySnapshots.Remove(member))
                ((INotifyDictionaryChanged)member).DictionaryChanged -= OnDictionaryChanged;
            else if (itemSnapshots.Remove(member))
                ((INotifyCollectionChanged)member).CollectionChanged -= OnCollectionChanged;
            else if (propertySnapshots.Remove(member))
                ((INotifyPropertyChanged)member).PropertyChanged -= OnPropertyChanged;
        }

        /// <summary>
        /// Properties compared for each object: public, instance, readable and without index
        /// parameters.
        /// </summary>
        private static IEnumerable<PropertyInfo> TrackedProperties(Type type) =>
            type.GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0);

        private static Dictionary<string, object> ReadProperties(object target)
        {
            var values = new Dictionary<string, object>();
            foreach (var property in TrackedProperties(target.GetType()))
                values[property.Name] = ReadProperty(target, property);
            return values;
        }

        private static object ReadProperty(object target, PropertyInfo property)
        {
            try
            {
                return property.GetValue(target);
            }
            catch (TargetInvocationException)
            {
                return null;
            }
        }

        /// <summary>
        /// Re-reads the named property, or every tracked property when the name is null or empty,
        /// and raises a PropertyValueChange for each value that differs by Equals from the
        /// snapshot.
        /// </summary>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A sender without a snapshot is no longer attached, so its late events are ignored.
            if (!propertySnapshots.TryGetValue(sender, out var snapshot))
                return;
            var properties = string.IsNullOrEmpty(e.PropertyName)
                ? TrackedProperties(sender.GetType())
                : TrackedProperties(sender.GetType()).Where(p => p.Name == e.PropertyName);
            var structural = false;
            foreach (var property in properties.ToList())
            {
                snapshot.TryGetValue(property.Name, out var oldValue);
                var newValue = ReadProperty(sender, property);
                if (Equals(oldValue, newValue))
                    continue;
                snapshot[property.Name] = newValue;
                Raise(new PropertyValueChange(sender, property.Name, oldValue, newValue));
                // A change involving a reference can add objects to the graph or drop them. An
                // Int32 going from 3 to 4 raises one change and no refresh. A property going from
                // object A to object B also makes A leave and B enter, unless other paths reach
                // them.
                structural |= IsReference(oldValue) || IsReference(newValue);
            }
            if (structural)
                Refresh(raiseEvents: true);
        }

        /// <summary>
        /// The event arguments are not used. The whole collection is re-read and paired against the
        /// snapshot as multisets, so a move or reorder raises nothing.
        /// </summary>
        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (!itemSnapshots.TryGetValue(sender, out var oldItems))
                return;
            var newItems = CollectionAccess.Items(sender);
            var remaining = newItems.ToList();
            var removed = new List<(object Item, int Index)>();
            for (var i = 0; i < oldItems.Count; i++)
            {
                // Each old item uses up one matching current item, which is marked Matched so
                // duplicates pair one for one; an unpaired old item is reported as removed at its
                // old index.
                var index = remaining.FindIndex(item => SameItem(item, oldItems[i]));
                if (index >= 0)
                    remaining[index] = Matched;
                else
                    removed.Add((oldItems[i], i));
            }
            var kept = oldItems.Where((item, i) => removed.All(r => r.Index != i)).ToList();
            var added = new List<(object Item, int Index)>();
            // Pairs current items with the old items that survived and reports the rest as added
            // at their current index. For old [a, b, a] and new [b, a, c], the first pass leaves
            // the last a removed at 2; this pass pairs b and a and adds c at 2.
            for (var i = 0; i < newItems.Count; i++)
            {
                var index = kept.FindIndex(item => SameItem(item, newItems[i]));
                if (index >= 0)
                    kept[index] = Matched;
                else
                    added.Add((newItems[i], i));
            }
            itemSnapshots[sender] = newItems;

            // Removals go from the highest old index down, so removing them in this order from the
            // old list never shifts an index still to be removed.
            foreach (var (item, index) in removed.OrderByDescending(r => r.Index))
                Raise(new CollectionItemChange(sender, item, index, added: false));
            foreach (var (item, index) in added)
                Raise(new CollectionItemChange(sender, item, index, added: true));
            if (removed.Count > 0 || added.Count > 0)
                Refresh(raiseEvents: true);
        }

        /// <summary>
        /// Compares the whole dictionary with its snapshot by key. A key that is gone raises a
        /// change with only an old value, and a new key raises one with only a new value. A key
        /// whose value differs by Equals raises one with both.
        /// </summary>
        private void OnDictionaryChanged(object sender, DictionaryChangedEventArgs e)
        {
            if (!entrySnapshots.TryGetValue(sender, out var oldEntries))
                return;
            var newEntries = CollectionAccess.Entries(sender);
            entrySnapshots[sender] = newEntries;
            var oldByKey = oldEntries.ToDictionary(p => p.Key, p => p.Value);
            var newByKey = newEntries.ToDictionary(p => p.Key, p => p.Value);
            foreach (var old in oldEntries.Where(p => !newByKey.ContainsKey(p.Key)))
                Raise(new DictionaryEntryChange(sender, old.Key, true, old.Value, false, null));
            foreach (var entry in newEntries)
            {
                var hadOld = oldByKey.TryGetValue(entry.Key, out var oldValue);
                if (!hadOld || !Equals(oldValue, entry.Value))
                    Raise(new DictionaryEntryChange(sender, entry.Key, hadOld, oldValue, true, entry.Value));
            }
        }

        /// <summary>
        /// Sentinel that replaces an item once it is paired, so it cannot be paired again.
        /// </summary>
        private static readonly object Matched = new object();

        /// <summary>
        /// Reference identity for every item, and Equals as well for boxed values. Two boxed 5s
        /// pair, while two distinct objects never pair, whatever their Equals says; strings match
        /// only by reference.
        /// </summary>
        private static bool SameItem(object a, object b) =>
            ReferenceEquals(a, b) || a != null && a != Matched && a.GetType().IsValueType && a.Equals(b);

        /// <summary>
        /// True for values that can be graph members: neither null, string nor a value type.
        /// </summary>
        private static bool IsReference(object value) => value != null && !(value is string) && !value.GetType().IsValueType;
    }
}
