/*
 * Keeps a two-way index between item ids and definition ids: each item maps to one definition, and
 * each definition holds the set of its items. AddMapping and RemoveDefinition update both
 * dictionaries together so that lookups in either direction agree.
 */
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.HarnessSource;

/// <summary>
/// Maps Item Instance LOs to their matching Definition LOs, and back.
/// </summary>
public class DefinitionMap
{
    Dictionary<int, int> itemToDefinitionMap = new();
    Dictionary<int, HashSet<int>> definitionToItemMap = new();

    public void Clear()
    {
        itemToDefinitionMap.Clear();
        definitionToItemMap.Clear();
    }

    public void AddMapping(int itemId, int definitionId)
    {
        // Before an item is moved to a different definition, it is removed from the old
        // definition's set. The old key stays, even when empty, so HasDefinition still returns
        // true for it.
        if (itemToDefinitionMap.TryGetValue(itemId, out var oldDefinitionId) && oldDefinitionId != definitionId
            && definitionToItemMap.TryGetValue(oldDefinitionId, out var oldItems))
            oldItems.Remove(itemId);
        itemToDefinitionMap[itemId] = definitionId;
        if (!definitionToItemMap.TryGetValue(definitionId, out var items))
        {
            items = new HashSet<int>();
            definitionToItemMap[definitionId] = items;
        }
        items.Add(itemId);
    }

    public void RemoveDefinition(int definitionId)
    {
        // Dropping a definition also unmaps every item it held.
        if (!definitionToItemMap.Remove(definitionId, out var items))
            return;
        foreach (var itemId in items)
            itemToDefinitionMap.Remove(itemId);
    }

    public bool HasDefinition(int definitionId) => definitionToItemMap.ContainsKey(definitionId);
    public bool HasItem(int itemId) => itemToDefinitionMap.ContainsKey(itemId);

    /// <summary>
    /// Returns -1 for an unmapped item.
    /// </summary>
    public int GetDefinitionId(int itemId)
        => itemToDefinitionMap.GetValueOrDefault(itemId, -1);

    public HashSet<int> GetItemIds(int definitionId)
        => definitionToItemMap.GetValueOrDefault(definitionId, []).ToHashSet();
}
