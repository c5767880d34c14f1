/*
 * Keyed store that subclasses fix to a key comparer. Writes through the indexer or AddOrUpdate
 * replace values, while UnionWith only fills keys that are still absent. Reads return null for a
 * missing key instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Comments.Contracts.Model;

public abstract class AnnotationDictionary<K, V> where V : class
{
    /// <summary>
    /// Built with the subclass's comparer, so key matching here and in UnionWith follows that
    /// comparer.
    /// </summary>
    protected readonly Dictionary<K, V> Values;

    protected AnnotationDictionary(IEqualityComparer<K> comparer)
    {
        Values = new Dictionary<K, V>(comparer);
    }

    public V this[K key]
    {
        get => GetValue(key);
        set => AddOrUpdate(key, value);
    }

    public void AddOrUpdate(K fieldName, V fieldValue) => Values[fieldName] = fieldValue;

    public bool TryGetValue(K fieldName, out V fieldValue) => Values.TryGetValue(fieldName, out fieldValue);

    /// <summary>
    /// A missing key gives null. The class constraint on V lets null stand for "absent".
    /// </summary>
    public V GetValue(K fieldName) => TryGetValue(fieldName, out var field) ? field : null;

    /// <summary>
    /// Gives null both when the key is missing and when the stored value is not a T.
    /// </summary>
    public T GetValue<T>(K fieldName) where T : class, V => GetValue(fieldName) as T;

    public IEnumerable<T> GetValues<T>() => Values.Values.OfType<T>();

    /// <summary>
    /// Merges without overwriting. With a case-insensitive comparer, the existing {"a":"1"} merged
    /// with {"A":"2","b":"3"} keeps "a"="1" and adds "b"="3". When the input repeats a key, its
    /// first value wins.
    /// </summary>
    public void UnionWith(IEnumerable<KeyValuePair<K, V>> annotationFields)
    {
        if (annotationFields is null)
            return;

        foreach (var annotationField in annotationFields)
        {
            if (!TryGetValue(annotationField.Key, out _))
                Values[annotationField.Key] = annotationField.Value;
        }
    }

    public void Clear() => Values.Clear();

    public IEnumerator<KeyValuePair<K, V>> GetEnumerator() => Values.GetEnumerator();

    [Obsolete("Used to serializa fields. System.Text.Json deserialize fields as System.Text.Json.JsonElement")]
    public IDictionary<K, V> ToDictionary() => new Dictionary<K, V>(Values);
}
