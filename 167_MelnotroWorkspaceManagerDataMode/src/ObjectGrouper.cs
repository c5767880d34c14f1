/*
 * Groups objects into lists by key, creating each list on first use.
 */
using System.Collections.Generic;
using DXP;

namespace Melnotro.WorkspaceManager.DataModel;

internal class ObjectGrouper<TKey, TObject>
{
    public Dictionary<TKey, List<TObject>> Groups { get; private set; }

    public ObjectGrouper()
    {
        Groups = new Dictionary<TKey, List<TObject>>();
    }

    public void Add(TKey aKey, TObject aObject)
    {
        List<TObject> groupedObjects;
        // The first Add for a key creates its list. Later Adds append in call order, and
        // duplicates are kept. A null key throws in Dictionary.
        if (!Groups.TryGetValue(aKey, out groupedObjects))
        {
            groupedObjects = new List<TObject>();
            Groups.Add(aKey, groupedObjects);
        }
        groupedObjects.Add(aObject);
    }
}
