/*
 * Generic helpers for dictionaries, lists, arrays and sequences. They share no state except the
 * one cached empty dictionary per key/value type pair that Empty hands out. Lookups either fall
 * back to a default, create and store a missing value, or filter by runtime type, and all three
 * TryGetValueOfSpecificType overloads lead into the read-only dictionary version. Other helpers
 * diff two arrays, deconstruct fixed-length arrays, and iterate or bulk-add items.
 */
using System;
using System.Collections.Generic;

namespace ConstraintsManager.UI.Helpers;

public static class CollectionHelper
{
    public static TValue GetOrDefault<TKey, TValue>(
        this IReadOnlyDictionary<TKey, TValue> dictionary,
        TKey key,
        TValue defaultValue = default)
    {
        // A null key skips the lookup entirely and yields defaultValue, so callers can pass a
        // possibly null key without the dictionary rejecting it.
        return key != null && dictionary.TryGetValue(key, out var value) ? value : defaultValue;
    }

    /// <summary>
    /// Adds the item unless the collection holds it already.
    /// </summary>
    public static void AddIgnoreDuplicate<T>(this ICollection<T> collection, T item)
    {
        if (!collection.Contains(item))
        {
            collection.Add(item);
        }
    }

    /// <summary>
    /// The key's value, made and stored first when the dictionary has none.
    /// </summary>
    public static TValue DictionaryGetOrCreateValue<TKey, TValue>(IDictionary<TKey, TValue> dictionary, TKey key, Func<TKey, TValue> create)
    {
        if (!dictionary.TryGetValue(key, out var value))
        {
            // The assignment inside the argument also sets the local, so the created instance is
            // both stored and returned, and create runs only for a missing key.
            dictionary.Add(key, value = create(key));
        }
        return value;
    }

    public static void ForEach<TItem>(this IEnumerable<TItem> collection, Action<TItem> func)
    {
        foreach (var item in collection)
        {
            func(item);
        }
    }

    public static void ForEach<TItem>(this IEnumerable<TItem> collection, Action<TItem, int> func)
    {
        // The index counts from zero in enumeration order, so for items x and y the calls are
        // func(x, 0) and then func(y, 1).
        var index = 0;
        
        foreach (var item in collection)
        {
            func(item, index);
            index++;
        }
    }

    public static void AddRange<T>(this IList<T> list, IEnumerable<T> collection)
    {
        foreach (var item in collection)
        {
            list.Add(item);
        }
    }

    public static void ClearAndAddRange<T>(this IList<T> list, IEnumerable<T> collection)
    {
        list.Clear();

        foreach (var item in collection)
        {
            list.Add(item);
        }
    }

    public static Dictionary<TKey, TValue> Empty<TKey, TValue>()
    {
        // Every call for the same TKey and TValue gets the same instance, held by the nested
        // EmptyDictionary class.
        return EmptyDictionary<TKey, TValue>.Value;
    }

    public static (List<T> addedMembers, List<T> removedMembers) GetMemberDifferences<T>(T[] existingMembers, T[] newClassScopes) where T : IEquatable<T>
    {
        List<T> addedMembers = new List<T>();
        List<T> removedMembers = new List<T>();

        // A null on either side yields two empty lists rather than treating every item as added or
        // removed.
        if (newClassScopes == null || existingMembers == null)
        {
            return (addedMembers, removedMembers);
        }

        // Each array is scanned against the other, so existing [a, b] and new [b, c] give added
        // [c] and removed [a].
        foreach (T item in newClassScopes)
        {
            if (!Array.Exists(existingMembers, element => element.Equals(item)))
            {
                addedMembers.Add(item);
            }
        }

        foreach (T item in existingMembers)
        {
            if (!Array.Exists(newClassScopes, element => element.Equals(item)))
            {
                removedMembers.Add(item);
            }
        }

        return (addedMembers, removedMembers);
    }

    public static void Deconstruct<T>(this T[] array, out T first, out T second)
    {
        // The length check lets tuple syntax such as var (x, y) = array bind only arrays of
        // exactly two elements.
        if (array.Length != 2)
        {
            throw new ArgumentException("Array must have exactly 2 elements", nameof(array));
        }

        first = array[0];
        second = array[1];
    }

    public static void Deconstruct<T>(this T[] array, out T first, out T second, out T third)
    {
        if (array.Length != 3)
        {
            throw new ArgumentException("Array must have exactly 3 elements", nameof(array));
        }

        first = array[0];
        second = array[1];
        third = array[2];
    }

    public static bool TryGetValueOfSpecificType<TKey, TValue, TCastValue>(
        this Dictionary<TKey, TValue> dictionary,
        TKey key,
        out TCastValue value)
        where TCastValue : class
    {
        // This overload lets a call on a concrete Dictionary resolve without ambiguity between the
        // IDictionary and IReadOnlyDictionary extensions.
        return TryGetValueOfSpecificType<TKey, TValue, TCastValue>(
            (IReadOnlyDictionary<TKey, TValue>)dictionary,
            key,
            out value);
    }

    public static bool TryGetValueOfSpecificType<TKey, TValue, TCastValue>(
        this IDictionary<TKey, TValue> dictionary,
        TKey key,
        out TCastValue value)
        where TCastValue : class
    {
        return TryGetValueOfSpecificType<TKey, TValue, TCastValue>(
            (IReadOnlyDictionary<TKey, TValue>)dictionary,
            key,
            out value);
    }

    public static bool TryGetValueOfSpecificType<TKey, TValue, TCastValue>(
        this IReadOnlyDictionary<TKey, TValue> dictionary,
        TKey key,
        out TCastValue value)
        where TCastValue : class
    {
        if (dictionary.TryGetValue(key, out var genericValue))
        {
            // The as cast gives null for a value of another type or for a stored null, so both
            // report false even though the key exists.
            value = genericValue as TCastValue;
            return value != null;
        }

        value = null;
        return false;
    }

    public static int IndexOf<T>(this IReadOnlyList<T> self, T elementToFind)
    {
        int i = 0;
        // Because i advances in step with index, the returned value is the element's position, and
        // the static object Equals compares null elements without throwing.
        for (int index = 0; index < self.Count; index++)
        {
            if (Equals(self[index], elementToFind))
            {
                return i;
            }

            i++;
        }

        return -1;
    }

    public static class EmptyDictionary<TKey, TValue>
    {
        public static readonly Dictionary<TKey, TValue> Value = new Dictionary<TKey, TValue>(0);
    }
}
