/*
 * Holds the differences found for one compared object: its base and current versions, the kind of
 * change, the parent container and a tree of child ObjectChanges. Changed properties sit in a
 * dictionary keyed by property id. Child items sit in a list plus a second dictionary keyed by
 * unique id path, which gives direct lookups and blocks duplicates. Both collections are created
 * on first add, so readers fall back to empty sequences until then.
 */
using System.Collections.Generic;
using RT_Comparison.Interfaces;
using TeldeZa.Contracts.Report;
using RT_Workspace;
using TeldeZa.Helpers;
using System.Linq;

namespace TeldeZa.LogicalChangesReport;
public abstract class ChangesContainer<TObj> : IChangesContainer where TObj : IDMObject
{
    public abstract int DifferenceCount { get; }
    
    public ChangesContainer(TObj baseObject, TObj obj, TCMP_ChangesKind changesKind, IChangesContainer owner, string uniqueIdPath, string handle, string displayText)
    {
        this.BaseObject = baseObject;
        this.Object = obj;
        this.ChangesKind = changesKind;
        this.Owner = owner;
        this.UniqueIdPath = uniqueIdPath;
        this.Handle = handle;
        this.DisplayText = displayText;
    }

    public TObj BaseObject { get; }
    public TObj Object { get; }
    /// <summary>
    /// Uses the current version when present and the base version otherwise, so ObjectKind and
    /// ObjectKindStr still work when only one side exists.
    /// </summary>
    public TObj AnyObject => Object ?? BaseObject;
    public TCMP_ChangesKind ChangesKind { get; set; }
    public TCMP_ChangesKind? GraphicalChangesKind { get; set; } 
    public TWorkspaceObjectId ObjectKind => AnyObject.DM_ObjectKind();
    public virtual string ObjectKindStr => AnyObject.DM_ObjectKindString();
    public IChangesContainer Owner { get; }
    public IChangesGroup ChangesGroup { get; set; }
    public string UniqueIdPath { get; }
    public string Handle { get; }
    public string DisplayText { get; }

    object IChangesContainer.BaseObject => BaseObject;
    object IChangesContainer.Object => Object;

    /// <summary>
    /// Walks up the Owner chain, starting from the owner rather than this container, and returns
    /// the first DocumentChanges it meets, or null when the chain ends without one.
    /// </summary>
    protected DocumentChanges DocumentChanges
    {
        get
        {
            var container = Owner;
            while (container is not null)
            {
                if (container is DocumentChanges changes)
                    return changes;
                container = container.Owner;
            }
            return null;
        }
    }
    
    #region changed properties
    
    private Dictionary<DmObjectProperty, ChangedProperty> changedProperties;

    /// <summary>
    /// Yields nothing until the first AddChangedProperty call creates the dictionary.
    /// </summary>
    public IEnumerable<ChangedProperty> ChangedProperties => changedProperties?.Values ?? Enumerable.Empty<ChangedProperty>();

    public void AddChangedProperty(ChangedProperty property)
    {
        changedProperties ??= new Dictionary<DmObjectProperty, ChangedProperty>();
        // Dictionary.Add throws if a property with the same id was already added.
        changedProperties.Add(property.PropertyId, property);
    }

    public void RemoveChangedProperty(DmObjectProperty propertyId) => changedProperties.Remove(propertyId);

    public ChangedProperty FindChangedProperty(DmObjectProperty propertyId)
    {
        if (changedProperties is null || !changedProperties.TryGetValue(propertyId, out var property))
            return null;
        return property;
    }
    
    #endregion
    
    #region items
    
    private List<ObjectChanges> items;
    public IEnumerable<ObjectChanges> Items => items ?? Enumerable.Empty<ObjectChanges>();
    
    IEnumerable<IChangesContainer> IChangesContainer.Items => Items;
    
    public void RemoveItem(ObjectChanges item)
    {
        if (!string.IsNullOrEmpty(item.UniqueIdPath))
        {
            if (itemsByUniqueIdPath?.ContainsKey(item.UniqueIdPath) == true)
            { 
                itemsByUniqueIdPath.Remove(item.UniqueIdPath);
            }
        }
        
        items.Remove(item);
    }
    
    /// <summary>
    /// An item whose unique id path is already indexed is dropped without error. Items with a null
    /// or empty path are never indexed, so any number of them can be added.
    /// </summary>
    public virtual void AddItem(ObjectChanges item)
    {
         if (!string.IsNullOrEmpty(item.UniqueIdPath))
         {
             itemsByUniqueIdPath ??= new Dictionary<string, ObjectChanges>();
             if (itemsByUniqueIdPath.ContainsKey(item.UniqueIdPath))
                 return;
             itemsByUniqueIdPath.Add(item.UniqueIdPath, item);
         }

        items ??= new List<ObjectChanges>();
        items.Add(item);
    }

    /// <summary>
    /// Takes the unique id, handle and display text from the current object, or from the base
    /// object when there is no current one. It stores the child through the single-item AddItem, so
    /// on a duplicate path it still returns the new ObjectChanges even though that object was not
    /// stored.
    /// </summary>
    public ObjectChanges AddItem(IDMObject baseObject, IDMObject obj, DocumentChanges document, TCMP_ChangesKind changesKind)
    {
        var curObject = obj ?? baseObject;
        var uniqueId = EdpHelper.GetUniqueId(curObject);
        document.GetObjectHandle(curObject, out var handle);
        var displayText = DiffHelper.GetDisplayText(curObject); 
        
        var diff = new ObjectChanges(baseObject, obj, changesKind, this, uniqueId, handle, displayText);
        AddItem(diff);
        return diff;
    }

    public ObjectChanges AddItem(IDMObject baseObject, IDMObject obj)
    {
        var changesKind = CommonHelper.AssumeChangesKind(baseObject, obj);
        return AddItem(baseObject: baseObject, obj: obj, DocumentChanges, changesKind: changesKind);
    }
    
    #endregion
        
    #region Items by Unique ID path

    private Dictionary<string, ObjectChanges> itemsByUniqueIdPath;

    /// <summary>
    /// Null or empty paths, and containers with no indexed items, return null rather than throwing.
    /// </summary>
    public ObjectChanges FindItemByUniqueIdPath(string uniqueIdPath)
    {
        if (string.IsNullOrEmpty(uniqueIdPath))
            return null;
        if (itemsByUniqueIdPath is null)
            return null;
        if (!itemsByUniqueIdPath.TryGetValue(uniqueIdPath, out var item))
            return null;
        
        return item;
    }
    
    #endregion

    /// <summary>
    /// Depth-first and pre-order: each item is yielded before its own descendants, and siblings
    /// keep insertion order.
    /// </summary>
    public IEnumerable<ObjectChanges> GetItemsRecursively()
    {
        foreach (var item in Items)
        {
            yield return item;

            foreach (var child in item.GetItemsRecursively())
                yield return child;
        }
    }
}
