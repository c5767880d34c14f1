/*
 * Collects change records for one object, indexed two ways: by property name, and, for collection
 * changes, by item type. Both dictionaries are created on first use, so queries on an object with
 * no recorded changes return empty, false or null. The container for each key comes from the first
 * record's CreateInfos. Later records under that key must therefore be of the same concrete type,
 * or the cast inside that container's Add throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Infrastructure.Commands.Messages.Changes;

public class ObjectPropertiesChanges
{
    private Dictionary<string, PropertyChangeInfos>? propertiesChanges;
    private Dictionary<Type, PropertyChangeInfos>? collectionsChanges;

    public IEnumerable<string> ChangedProperties => propertiesChanges?.Keys ?? Enumerable.Empty<string>();
    public IReadOnlyDictionary<string, PropertyChangeInfos>? PropertiesChanges => propertiesChanges;

    public void AddChange(PropertyChangeInfo changeInfo, string propertyName)
    {
        // A null, empty or whitespace name skips the name index, but a collection change is still
        // indexed by item type below.
        if (!string.IsNullOrWhiteSpace(propertyName))
        {
            propertiesChanges ??= new Dictionary<string, PropertyChangeInfos>();
            if (!propertiesChanges.TryGetValue(propertyName, out var changeInfos))
            {
                changeInfos = changeInfo.CreateInfos();
                propertiesChanges.Add(propertyName, changeInfos);
            }

            changeInfos.Add(changeInfo);
        }

        // A collection change that also has a name is added to both indexes.
        if (changeInfo is PropertyChangeCollectionInfoBase collectionChangeInfo)
        {
            collectionsChanges ??= new Dictionary<Type, PropertyChangeInfos>();
            var itemsType = collectionChangeInfo.ItemType;
            if (!collectionsChanges.TryGetValue(itemsType, out var changeInfos))
            {
                changeInfos = changeInfo.CreateInfos();
                collectionsChanges.Add(itemsType, changeInfos);
            }

            changeInfos.Add(changeInfo);
        }
    }

    public bool IsPropertyChanged(string propertyName) => propertiesChanges?.ContainsKey(propertyName) ?? false;

    public PropertyChangeInfos? FindPropertyChanges(string propertyName)
    {
        if (propertiesChanges == null)
        {
            return null;
        }

        return propertiesChanges.TryGetValue(propertyName, out var changeInfos) ? changeInfos : null;
    }

    public PropertyChangeInfos? FindCollectionChanges(Type itemsType)
    {
        if (collectionsChanges == null)
        {
            return null;
        }

        return collectionsChanges.TryGetValue(itemsType, out var changeInfos) ? changeInfos : null;
    }
}
