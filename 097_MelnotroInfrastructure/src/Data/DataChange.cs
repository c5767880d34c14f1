/*
 * Records changes to an object graph as steps that can be undone, and carries them out by
 * reflection. Each change keeps its target and both states, so Revert and Apply can be called in
 * turn any number of times. Property changes reach their targets through reflected setters.
 * Collection and dictionary changes go through CollectionAccess, which works on item types known
 * only at run time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Melnotro.Infrastructure.Data
{
    /// <summary>
    /// One change seen in a tracked object graph, able to take itself back (Revert) and to do
    /// itself again (Apply). Transactions keep them to roll back; undo steps keep them to replay.
    /// </summary>
    internal abstract class DataChange
    {
        protected DataChange(object target)
        {
            Target = target;
        }

        /// <summary>The object, collection or dictionary that changed.</summary>
        public object Target { get; }

        /// <summary>
        /// Puts the target back in its state before the change. Apply puts it in the state after,
        /// so Revert then Apply leaves it as recorded.
        /// </summary>
        public abstract void Revert();

        public abstract void Apply();
    }

    /// <summary>A property of an object took another value.</summary>
    internal sealed class PropertyValueChange : DataChange
    {
        public PropertyValueChange(object target, string propertyName, object oldValue, object newValue) : base(target)
        {
            PropertyName = propertyName;
            OldValue = oldValue;
            NewValue = newValue;
        }

        public string PropertyName { get; }
        public object OldValue { get; }
        public object NewValue { get; }

        public override void Revert() => Set(OldValue);

        public override void Apply() => Set(NewValue);

        private void Set(object value)
        {
            // The property is looked up by name on the target's runtime type, public or not.
            var property = Target.GetType().GetProperty(PropertyName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // GetSetMethod(true) allows a private setter; a missing property or a get-only one
            // throws InvalidOperationException.
            var setter = property?.GetSetMethod(true)
                         ?? throw new InvalidOperationException($"{Target.GetType().Name}.{PropertyName} cannot be set back.");
            setter.Invoke(Target, new[] { value });
        }
    }

    /// <summary>An item was added to a collection (at Index) or removed from it (from Index).</summary>
    internal sealed class CollectionItemChange : DataChange
    {
        public CollectionItemChange(object collection, object item, int index, bool added) : base(collection)
        {
            Item = item;
            Index = index;
            Added = added;
        }

        public object Item { get; }
        public int Index { get; }
        public bool Added { get; }

        public override void Revert()
        {
            // An add is undone by removing the item by equality, not at Index.
            if (Added)
                CollectionAccess.Remove(Target, Item);
            else
                CollectionAccess.Insert(Target, Index, Item);
        }

        public override void Apply()
        {
            // Redoing a removal removes by equality; redoing an add inserts at Index, which Insert
            // clamps.
            if (Added)
                CollectionAccess.Insert(Target, Index, Item);
            else
                CollectionAccess.Remove(Target, Item);
        }
    }

    /// <summary>An entry of a dictionary was added, replaced or removed.</summary>
    internal sealed class DictionaryEntryChange : DataChange
    {
        /// <summary>
        /// The presence flags tell an absent entry from one holding null. An add has HadOldValue
        /// false and HasNewValue true, so Revert removes the key and Apply sets it. A removal is
        /// the reverse, and a replace has both flags true.
        /// </summary>
        public DictionaryEntryChange(object dictionary, object key, bool hadOldValue, object oldValue, bool hasNewValue, object newValue)
            : base(dictionary)
        {
            Key = key;
            HadOldValue = hadOldValue;
            OldValue = oldValue;
            HasNewValue = hasNewValue;
            NewValue = newValue;
        }

        public object Key { get; }
        public bool HadOldValue { get; }
        public object OldValue { get; }
        public bool HasNewValue { get; }
        public object NewValue { get; }

        public override void Revert() => Set(HadOldValue, OldValue);

        public override void Apply() => Set(HasNewValue, NewValue);

        private void Set(bool present, object value)
        {
            if (present)
                CollectionAccess.SetEntry(Target, Key, value);
            else
                CollectionAccess.RemoveEntry(Target, Key);
        }
    }

    /// <summary>
    /// Reads and changes collections and dictionaries without knowing their item types: through
    /// the non-generic interfaces when they have them, else through their generic ones.
    /// </summary>
    internal static class CollectionAccess
    {
        /// <summary>
        /// Read-only dictionaries count here too, though SetEntry and RemoveEntry need IDictionary
        /// or IDictionary&lt;,&gt; and throw for them.
        /// </summary>
        public static bool IsDictionary(object value) =>
            value is IDictionary || GenericInterface(value.GetType(), typeof(IDictionary<,>)) != null
                                 || GenericInterface(value.GetType(), typeof(IReadOnlyDictionary<,>)) != null;

        /// <summary>
        /// Any enumerable but a string counts, dictionaries included.
        /// </summary>
        public static bool IsCollection(object value) => value is IEnumerable && !(value is string);

        /// <summary>
        /// Returns a snapshot list, so the collection can change while the list is walked.
        /// </summary>
        public static List<object> Items(object collection) => ((IEnumerable)collection).Cast<object>().ToList();

        /// <summary>The entries of a dictionary (generic or not) as key/value pairs.</summary>
        public static List<KeyValuePair<object, object>> Entries(object dictionary)
        {
            // A non-generic dictionary is read through its keys and indexer.
            if (dictionary is IDictionary plain)
                return plain.Keys.Cast<object>().Select(k => new KeyValuePair<object, object>(k, plain[k])).ToList();
            var result = new List<KeyValuePair<object, object>>();
            PropertyInfo keyProperty = null, valueProperty = null;
            foreach (var pair in (IEnumerable)dictionary)
            {
                // Key and Value are looked up on the first pair's type and reused for the rest; an
                // empty dictionary gives an empty list.
                keyProperty = keyProperty ?? pair.GetType().GetProperty("Key");
                valueProperty = valueProperty ?? pair.GetType().GetProperty("Value");
                result.Add(new KeyValuePair<object, object>(keyProperty.GetValue(pair), valueProperty.GetValue(pair)));
            }
            return result;
        }

        public static void Insert(object collection, int index, object item)
        {
            // A fixed-size IList, such as an array, cannot insert here, so it falls through to the
            // generic interfaces.
            if (collection is IList list && !list.IsFixedSize)
            {
                // The index is clamped to 0..Count: with three items, 7 inserts at 3 and -1
                // inserts at 0.
                list.Insert(Math.Min(Math.Max(index, 0), list.Count), item);
                return;
            }
            var listType = GenericInterface(collection.GetType(), typeof(IList<>));
            if (listType != null)
            {
                // Count comes from ICollection<>, which every IList<> also implements.
                var count = (int)GenericInterface(collection.GetType(), typeof(ICollection<>)).GetProperty("Count").GetValue(collection);
                listType.GetMethod("Insert").Invoke(collection, new[] { Math.Min(Math.Max(index, 0), count), item });
                return;
            }
            // Without IList<> the item is only added, and the collection decides where it goes;
            // Index is not used.
            Invoke(collection, typeof(ICollection<>), "Add", item);
        }

        public static void Remove(object collection, object item)
        {
            if (collection is IList list && !list.IsFixedSize)
            {
                // Removes the first item equal to it; when none is found, nothing changes.
                list.Remove(item);
                return;
            }
            Invoke(collection, typeof(ICollection<>), "Remove", item);
        }

        public static void SetEntry(object dictionary, object key, object value)
        {
            if (dictionary is IDictionary plain)
            {
                plain[key] = value;
                return;
            }
            var type = GenericInterface(dictionary.GetType(), typeof(IDictionary<,>))
                       ?? throw new InvalidOperationException($"{dictionary.GetType().Name} cannot be changed.");
            // The generic indexer adds the key or replaces its value.
            type.GetProperty("Item").SetValue(dictionary, value, new[] { key });
        }

        public static void RemoveEntry(object dictionary, object key)
        {
            if (dictionary is IDictionary plain)
            {
                plain.Remove(key);
                return;
            }
            var type = GenericInterface(dictionary.GetType(), typeof(IDictionary<,>))
                       ?? throw new InvalidOperationException($"{dictionary.GetType().Name} cannot be changed.");
            // Remove is picked by the key type, so the overload taking a key is the one called.
            type.GetMethod("Remove", new[] { type.GetGenericArguments()[0] }).Invoke(dictionary, new[] { key });
        }

        private static void Invoke(object collection, Type genericInterface, string method, object item)
        {
            var type = GenericInterface(collection.GetType(), genericInterface)
                       ?? throw new InvalidOperationException($"{collection.GetType().Name} cannot be changed.");
            // The method is taken from the interface, so explicit implementations are reached too.
            type.GetMethod(method).Invoke(collection, new[] { item });
        }

        /// <summary>
        /// Returns the first constructed form of the generic definition among the type's
        /// interfaces, or null: for List&lt;int&gt; and ICollection&lt;&gt; it is
        /// ICollection&lt;int&gt;.
        /// </summary>
        private static Type GenericInterface(Type type, Type genericDefinition) =>
            (type.IsInterface && type.IsGenericType && type.GetGenericTypeDefinition() == genericDefinition ? new[] { type } : new Type[0])
            .Concat(type.GetInterfaces())
            .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == genericDefinition);
    }
}
