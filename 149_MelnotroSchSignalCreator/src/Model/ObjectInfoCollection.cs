/*
 * Wraps a List of object infos and offers lookups without LINQ. Typed lookups test each item's
 * Value against a CoreObject subtype; other queries filter by object type tag or id, count
 * matches, or yield lazy filtered sequences. Every search is linear and returns the first match in
 * insertion order, or default when nothing matches. GetEnumerator returns the List struct
 * enumerator, so foreach over the collection avoids boxing. AsReadOnlyList hands out the backing
 * list itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.SignalCreator.Model;

public class ObjectInfoCollection<T> : IReadOnlyObjectInfoCollection<T> where T : BaseObjectInfo
{
    private readonly List<T> objects;

    /// <summary>
    /// Joins two collections whose item types derive from T into one lazy sequence of T, with the
    /// first collection's items before the second's.
    /// </summary>
    public static IEnumerable<T> Concat<T1, T2>(ObjectInfoCollection<T1> collection1, ObjectInfoCollection<T2> collection2)
        where T1 : T
        where T2 : T
    {
        return collection1.AsReadOnlyList().Concat<T>(collection2.AsReadOnlyList());
    }

    public ObjectInfoCollection()
    {
        objects = new List<T>();
    }

    public ObjectInfoCollection(int capacity)
    {
        objects = new List<T>(capacity);
    }

    public int Count => objects.Count;

    public void Add(T obj)
    {
        objects.Add(obj);
    }

    /// <summary>
    /// Appends all of other's items at the end, keeping their order.
    /// </summary>
    public void Add(IReadOnlyObjectInfoCollection<T> other)
    {
        // Minor concrete type optimization to reduce boundary crossing overhead
        if (other is ObjectInfoCollection<T> otherCollection)
            objects.AddRange(otherCollection.objects);
        else
            objects.AddRange(other.AsReadOnlyList());
    }

    public bool All(Func<T, bool> predicate)
    {
        foreach (var o in objects)
            if (!predicate(o))
                return false;
        return true;
    }
    
    public bool Any()
    {
        return Count > 0;
    }

    /// <summary>
    /// Matches on the runtime type of Value, so subclasses of TValue match as well.
    /// </summary>
    public T? Find<TValue>() where TValue : CoreObject
    {
        foreach (var o in objects)
            if (o.Value is TValue)
                return o;
        return default;
    }

    public T? Find<TValue>(Func<TValue, bool> predicate) where TValue : CoreObject
    {
        foreach (var o in objects)
            if (o.Value is TValue value && predicate(value))
                return o;
        return default;
    }

    /// <summary>
    /// Returns the matching Value cast to TValue rather than the info object that wraps it.
    /// </summary>
    public TValue? FindValue<TValue>() where TValue : CoreObject
    {
        foreach (var o in objects)
            if (o.Value is TValue value)
                return value;
        return default;
    }

    public TValue? FindValue<TValue>(Func<TValue, bool> predicate) where TValue : CoreObject
    {
        foreach (var o in objects)
            if (o.Value is TValue value && predicate(value))
                return value;
        return default;
    }

    public int GetCount(Func<T, bool> predicate)
    {
        var count = 0;
        foreach (var o in objects)
            if (predicate(o))
                count++;
        return count;
    }

    public int GetCount<TValue>() where TValue : CoreObject
    {
        var count = 0;
        foreach (var o in objects)
            if (o.Value is TValue)
                count++;
        return count;
    }

    /// <summary>
    /// Compares only the Type tag, not the runtime type of Value.
    /// </summary>
    public T? FindByType(Rt_Schematic.TObjectId objectId)
    {
        foreach (var o in objects)
            if (o.Type == objectId)
                return o;
        return default;
    }

    /// <summary>
    /// Uses Id.Equals on each Value; the result is default when no id matches.
    /// </summary>
    public T? FindById(Layer2Id id)
    {
        foreach (var o in objects)
            if (o.Value.Id.Equals(id))
                return o;
        return default;
    }

    /// <summary>
    /// Throws on an empty collection; Any tells whether an item exists.
    /// </summary>
    public T First()
    {
        return objects[0];
    }

    /// <summary>
    /// ^1 indexes the last item; this throws on an empty collection, as First does.
    /// </summary>
    public T Last()
    {
        return objects[^1];
    }

    /// <summary>
    /// Deferred: the predicate runs during enumeration, and changing the collection mid-enumeration
    /// makes the List enumerator throw.
    /// </summary>
    public IEnumerable<T> Where(Func<T, bool> predicate)
    {
        foreach (var o in objects)
            if (predicate(o))
                yield return o;
    }

    public IEnumerable<T> WhereType(Rt_Schematic.TObjectId objectId)
    {
        foreach (var o in objects)
            if (o.Type == objectId)
                yield return o;
    }

    public IEnumerable<CoreObject> Values()
    {
        foreach (var o in objects)
            yield return o.Value;
    }

    public IEnumerable<TValue> ValuesWhere<TValue>(Func<TValue, bool> predicate) where TValue : CoreObject
    {
        foreach (var o in objects)
            if (o.Value is TValue value && predicate(value))
                yield return value;
    }

    public List<T>.Enumerator GetEnumerator()
    {
        return objects.GetEnumerator();
    }

    public void Clear()
    {
        objects.Clear();
    }

    public int EnsureCapacity(int capacity)
    {
        return objects.EnsureCapacity(capacity);
    }

    /// <summary>
    /// List.Sort is not stable, so items that compare equal may swap places.
    /// </summary>
    public void Sort(Comparison<T> comparison)
    {
        objects.Sort(comparison);
    }
    
    /// <summary>
    /// This is the live backing list, so later Add, Clear or Sort calls show up in it.
    /// </summary>
    public IReadOnlyList<T> AsReadOnlyList()
    {
        return objects;
    }
}
