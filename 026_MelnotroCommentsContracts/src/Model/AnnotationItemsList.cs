/*
 * Ordered list that callers query and prune by runtime subtype. Through OfType, each generic
 * member filters the items down to those of type K before taking the first match, listing matches
 * or removing them. Items keep the order in which they were added.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Comments.Contracts.Model;

public class AnnotationItemsList<T> : IEnumerable<T>
{
    private readonly List<T> items = new List<T>();

    /// <summary>
    /// Returns default(K), usually null, when no item is of type K or none matches the predicate.
    /// </summary>
    public K FirstOrDefault<K>() where K : T => items.OfType<K>().FirstOrDefault();

    public K FirstOrDefault<K>(Func<K, bool> predicate) where K : T => items.OfType<K>().FirstOrDefault(predicate);

    public IEnumerable<T> GetItems() => items.AsEnumerable();

    public IEnumerable<K> GetItems<K>() where K : T => items.OfType<K>();

    public IEnumerable<K> GetItems<K>(Func<K, bool> predicate) where K : T => items.OfType<K>().Where(predicate);

    public void Add(T content) => items.Add(content);

    /// <summary>
    /// The whole sequence is appended in order, and a null sequence throws.
    /// </summary>
    public void Add(IEnumerable<T> content) => items.AddRange(content);

    /// <summary>
    /// Removes every item whose runtime type is K or derives from it.
    /// </summary>
    public void RemoveAll<K>() where K : T => RemoveAll(item => item is K);

    public void RemoveAll(Predicate<T> predicate) => items.RemoveAll(predicate);

    public void Clear() => items.Clear();

    public bool Any() => items.Any();

    public IEnumerator<T> GetEnumerator() => items.GetEnumerator();

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
}
