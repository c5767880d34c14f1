/*
 * Maps each schematic object to a user-facing selection category and answers whether that object
 * may be selected now. Subclass constructors register categories; each one gets an id equal to its
 * list position, an entry in the three-state settings storage, and object type ids mapped to it
 * either directly or through predicates. A query looks the object's type up in the direct map,
 * then in the predicate lists, and otherwise falls back to Other. The storage reports changes back
 * through ValueChanged.
 */
using Rt_Schematic;
using RT_ThreeStatesSettingStorage;
using Rt_UtilInterface;
using Melnotro.Edp.Classes.ThreeStatesSettingStorage;
using Melnotro.Sch.Base.Extensions;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.SelectionFilter;

public abstract class SelectionFilter : ISch_SelectionFilter, IUserThreeStateListener, IDisposable
{
    private readonly List<ISch_SelectionObject> selectionObjects;
    /// <summary>
    /// Maps a type id to a category id for types decided by type alone. After any registration a
    /// type sits in this map or in conditionalObjectMap, never in both.
    /// </summary>
    private readonly Dictionary<TObjectId, int> objectMap;
    /// <summary>
    /// Maps a type id to an ordered predicate list; the first predicate that accepts an object
    /// picks its category.
    /// </summary>
    private readonly Dictionary<TObjectId, List<(Predicate<IGraphicalObject> condition, int selectionObjectId)>> conditionalObjectMap;
    private readonly Dictionary<int, ISch_SelectionObject> selectionObjectsById;
    private readonly IUserThreeStatesSettingStorage threeStatesSettings;

    private bool enabled = true;
    private bool disposedValue;

    /// <summary>
    /// Stays -1 until RegisterOtherSelectionObject runs. Since -1 is never a registered id,
    /// unmatched objects are then not selectable.
    /// </summary>
    private int otherSelectionObjectId = -1;

    protected SelectionFilter()
    {
        selectionObjects = new List<ISch_SelectionObject>();
        objectMap = new Dictionary<TObjectId, int>();
        conditionalObjectMap = new Dictionary<TObjectId, List<(Predicate<IGraphicalObject> condition, int selectionObjectId)>>();
        selectionObjectsById = new Dictionary<int, ISch_SelectionObject>();
        
        threeStatesSettings = new ThreeStatesSettingStorage();
        threeStatesSettings.RegisterListener(this);
    }

    /// <summary>
    /// Clears the type mappings and the Other id but keeps the registered categories, so later ids
    /// continue from the current count.
    /// </summary>
    protected void ResetObjectMap()
    {
        objectMap.Clear();
        conditionalObjectMap.Clear();
        otherSelectionObjectId = -1;
    }

    public int GetState_SelectionObjectsCount() => selectionObjects.Count;

    public ISch_SelectionObject GetState_SelectionObjects(int index) => selectionObjects[index];

    public bool IsSelectionAllowed(IGraphicalObject graphicalObject)
    {
        // A disabled filter lets every object through, null included.
        if (!enabled)
        {
            return true;
        }
        if (graphicalObject == null)
        {
            return false;
        }
        var selectionObjectId = GetSelectionObjectIdForGraphicalObject(graphicalObject);
        return GetIsSelectable(selectionObjectId);
    }

    public bool GetIsSelectable(int selectionObjectId)
    {
        return selectionObjectsById.TryGetValue(selectionObjectId, out var selection) && selection.GetState_Enabled();
    }

    public void SetIsSelectable(int selectionObjectId, bool value)
    {
        if (selectionObjectsById.TryGetValue(selectionObjectId, out var selection))
        {
            selection.SetState_Enabled(value);
        }
    }

    public void SetIsSelectableForAll(bool value) => ResetSelectionObjects(value);

    /// <summary>
    /// Example with the wiring diagram filter: a splice's type has no direct entry, so its
    /// predicate list is tried. A circle-style splice gets the Splices id, and any style other than
    /// circle or tap falls through to the Other id.
    /// </summary>
    private int GetSelectionObjectIdForGraphicalObject(IGraphicalObject graphicalObject)
    {
        if (objectMap.TryGetValue(graphicalObject.GetState_ObjectId(), out var selectionObjectId))
        {
            return selectionObjectId;
        }

        var conditionalSelectionObjects = conditionalObjectMap.GetValueOrDefault(graphicalObject.GetState_ObjectId());
        if (conditionalSelectionObjects == null)
        {
            return otherSelectionObjectId;
        }

        foreach (var conditionalSelectionObject in conditionalSelectionObjects)
        {
            if (conditionalSelectionObject.condition(graphicalObject))
            {
                return conditionalSelectionObject.selectionObjectId;
            }
        }
        return otherSelectionObjectId;
    }

    private void ResetSelectionObjects(bool value)
    {
        foreach (var selectionObject in selectionObjects)
        {
            selectionObject.SetState_Enabled(value);
            // Both the category flag and the stored setting are written, so the two stay in
            // agreement.
            threeStatesSettings.SetSettingValue(selectionObject.GetState_SelectionObjectId(), value);
        }
    }

    public bool GetState_Enabled() => enabled;

    public void SetState_Enabled(bool value)
    {
        enabled = value;
    }

    public IUserThreeStatesSettingStorage GetState_ThreeStatesSettings() => threeStatesSettings;

    /// <summary>
    /// Callback from the settings storage; the keys are the category ids that
    /// RegisterSelectionObject stored.
    /// </summary>
    public void ValueChanged(long key, bool value) => SetIsSelectable((int)key, value);

    private int RegisterSelectionObject(string name)
    {
        // Each id is the list count before adding, so ids are dense from 0: the first category
        // gets 0, the next 1, and so on.
        var selectionObjectId = selectionObjects.Count;
        var selectionObject = new SelectionObject(selectionObjectId, name);
            
        selectionObjects.Add(selectionObject);
        selectionObjectsById.Add(selectionObjectId, selectionObject);
        
        threeStatesSettings.SetSettingValue(selectionObjectId, selectionObject.GetState_Enabled());
        return selectionObjectId;
    }

    protected void RegisterSelectionObject(string name, params TObjectId[] objectIds)
    {
        var selectionObjectId = RegisterSelectionObject(name);
        foreach (var objectId in objectIds)
        {
            // A later plain registration of the same type overwrites the earlier mapping and drops
            // any predicates for that type.
            objectMap[objectId] = selectionObjectId;
            conditionalObjectMap.Remove(objectId);
        }
    }

    protected void RegisterSelectionObject(string name, Predicate<IGraphicalObject> condition, TObjectId objectId)
    {
        var selectionObjectId = RegisterSelectionObject(name);
        objectMap.Remove(objectId);
        // Removes the plain mapping so that lookup reaches the predicate list.
        conditionalObjectMap.GetOrAddNew(objectId).Add((condition, selectionObjectId));
    }

    protected void RegisterOtherSelectionObject(string name)
    {
        otherSelectionObjectId = RegisterSelectionObject(name);
        // Only types with no entry at this point are assigned to Other; a type registered after
        // this call replaces that assignment.
        foreach (var objectId in Enum.GetValues(typeof(TObjectId)).Cast<TObjectId>())
        {
            if (!objectMap.ContainsKey(objectId) && !conditionalObjectMap.ContainsKey(objectId))
            {
                objectMap[objectId] = otherSelectionObjectId;
            }
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        // The guard makes repeated Dispose calls unregister the listener only once.
        if (!disposedValue)
        {
            if (disposing)
            {
                threeStatesSettings.UnregisterListener(this);
            }
            disposedValue = true;
        }
    }
}
