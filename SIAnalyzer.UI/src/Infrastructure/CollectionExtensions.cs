using System.Collections.ObjectModel;

namespace SIAnalyzer.UI.Infrastructure;

/// <summary>
/// Collection helpers of the SI analyzer's view models.
/// </summary>
public static class CollectionExtensions
{
    /// <summary>
    /// The value under the key, or the default when there is none.
    /// </summary>
    public static TValue GetOrDefault<TKey, TValue>(this IReadOnlyDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue = default)
    {
        return dictionary.TryGetValue(key, out var value) ? value : defaultValue;
    }

    /// <summary>
    /// Adds the items one by one (a change notification each).
    /// </summary>
    public static void AddRange<T>(this ObservableCollection<T> collection, IEnumerable<T> items)
    {
        foreach (var item in items)
        {
            collection.Add(item);
        }
    }
}
