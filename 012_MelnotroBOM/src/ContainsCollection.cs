/*
 * Wraps a collection so that it exposes only enumeration, Count and Contains.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.BOM;

public class ContainsCollection<T> : IContainsCollection<T>
{
    private readonly ICollection<T> collection;

    /// <summary>
    /// Keeps the given collection itself, so later changes to it show through. A List&lt;T&gt;
    /// argument binds here as the more specific overload.
    /// </summary>
    public ContainsCollection(ICollection<T> collection) => this.collection = collection;
    /// <summary>
    /// Copies the sequence into a list once, so Count and Contains never re-enumerate the source.
    /// </summary>
    public ContainsCollection(IEnumerable<T> collection) => this.collection = collection.ToList();

    public static IContainsCollection<T> Create(ICollection<T> collection) => new ContainsCollection<T>(collection);
    public static IContainsCollection<T> Create(IEnumerable<T> collection) => new ContainsCollection<T>(collection);

    public IEnumerator<T> GetEnumerator() => collection.GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

    public int Count => collection.Count;

    public bool Contains(T item) => collection.Contains(item);
}
