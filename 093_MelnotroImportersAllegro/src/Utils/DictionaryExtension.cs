/*
 * Yields a dictionary's keys or values sorted by key with the default comparer, giving an order
 * that plain Dictionary enumeration does not promise. ToArray takes a snapshot, so later edits to
 * the dictionary leave a returned sequence unchanged.
 */
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Importers.Allegro.Utils;

public static class DictionaryExtension
{
    private static IEnumerable<KeyValuePair<TK, TV>> ApplyOrder<TK, TV>(this Dictionary<TK, TV> dictionary)
    {
        return dictionary.OrderBy(t => t.Key);
    }

    public static IEnumerable<TK> OrderedKeys<TK, TV>(this Dictionary<TK, TV> dictionary)
    {
        return dictionary.ApplyOrder().Select((it) => it.Key).ToArray();
    }

    public static IEnumerable<TV> OrderedValues<TK, TV>(this Dictionary<TK, TV> dictionary)
    {
        return dictionary.ApplyOrder().Select((it) => it.Value).ToArray();
    }
}
