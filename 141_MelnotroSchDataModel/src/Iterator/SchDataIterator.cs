/*
 * Gathers the data objects of one container into a list and hands them out either as an
 * IEnumerable or through the First/Next cursor, which yields each object's owner. Filters and a
 * lookup depth are set first, and gathering happens when First is called or an enumeration starts.
 * The iterator passes itself to the container as both object filter and processor, and
 * ProcessObject appends what it receives. Every gather clears and refills one shared list, so
 * setters only rewind the cursor, and new settings take effect at the next gather.
 */
using System.Collections;
using System.Collections.Generic;
using Melnotro.Sch.Base;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;
using Melnotro.Sch.DataModel.Interfaces;
using Melnotro.Sch.DataModel.Iterator.Filters;
using Melnotro.Sch.DataModel.Objects;
using Basic;
using RT_SchDataModel;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.Iterator;

public class SchDataIterator : ISchDataIterator, IEnumerable<ISchDataObject>, ISchDataObjectFilter, ISchDataObjectProcessor
{
    /// <summary>
    /// Stays null when the object given is not a SchDataContainer; gathering then adds nothing and
    /// every enumeration is empty.
    /// </summary>
    private SchDataContainer? container = null;

    protected Melnotro.Sch.Interfaces.Objects.ISchDataContainer? Container { get { return container; } }

    public TLookupDepth Depth { get; private set; } = TLookupDepth.eLookupSheet;
    public SchDataIteratorFilterList FilterList { get; }

    private List<ISchDataObject>? iteratedObjectList = null;

    /// <summary>
    /// Starts on the shared empty list, so Next before First returns null.
    /// </summary>
    private List<ISchDataObject>.Enumerator enumerator = emptyList.GetEnumerator();

    public SchDataIterator()
    {
        FilterList = new SchDataIteratorFilterList();
    }

    /// <summary>
    /// A container that is not an IDataObjectOwner gives a null data object, which leaves the
    /// iterator with no container.
    /// </summary>
    public SchDataIterator(ISch_BasicContainer container)
        : this((container as IDataObjectOwner)?.GetDataObject()) { }

    public SchDataIterator(ISchDataObject container)
    {
        SetContainerToIterate(container);
        FilterList = new SchDataIteratorFilterList();
    }

    /// <summary>
    /// One-shot helper over the container's objects at the default (sheet) depth, unfiltered; items
    /// that are not of type T are skipped.
    /// </summary>
    public static IEnumerable<T> GetObjects<T>(ISchDataObject container) => new SchDataIterator(container).GetObjects<T>();

    public static IEnumerable<T> GetObjects<T>(ISchDataObject container, TLookupDepth depth, TObjectId objectId)
    {
        return GetObjects<T>(container, depth, new TObjectSet(objectId));
    }

    /// <summary>
    /// Depth and filter are set before the lazy GetObjects enumeration starts, so they are in place
    /// when its gather runs.
    /// </summary>
    public static IEnumerable<T> GetObjects<T>(ISchDataObject container, TLookupDepth depth, TObjectSet objectsSet)
    {
        var iterator = new SchDataIterator(container);
        iterator.SetDepth(depth);
        iterator.AddObjectIdFilter(objectsSet);

        return iterator.GetObjects<T>();
    }

    public void SetDepth(TLookupDepth argDepth)
    {
        Reset();
        Depth = argDepth;
    }

    public void SetContainer(ISchDataObject argContainer)
    {
        Reset();
        SetContainerToIterate(argContainer);
    }

    public void AddFilter(ISchDataIteratorFilter argFilter)
    {
        SchDataIteratorFilterExternal filter = new SchDataIteratorFilterExternal(argFilter);
        AddFilterToList(filter);
    }

    public void AddObjectIdFilter(ref TObjectSet argObjectSet)
    {
        AddObjectIdFilter(argObjectSet);
    }

    public void AddObjectIdFilter(TObjectSet argObjectSet)
    {
        var filter = new SchDataIteratorFilterObjectSet(argObjectSet);
        AddFilterToList(filter);
    }

    public void AddPartPrimitivesFilter(int argPartId, byte argDisplayMode)
    {
        var filter = new SchDataIteratorFilterPartPrimitives(argPartId, argDisplayMode);
        AddFilterToList(filter);
    }

    public void AddCurrentPartPrimitivesFilter()
    {
        var filter = new SchDataIteratorFilterCurrentPartPrimitives();
        AddFilterToList(filter);
    }

    public void AddCurrentPartPrimitivesWithHiddenPinsFilter()
    {
        var filter = new SchDataIteratorFilterCurrentPartPrimitives(true);
        AddFilterToList(filter);
    }

    public void AddCurrentDisplayModePrimitivesFilter()
    {
        var filter = new SchDataIteratorFilterCurrentDisplayModePrimitives();
        AddFilterToList(filter);
    }

    public void AddCurrentDisplayModePrimitivesHiddenParametersFilter()
    {
        var filter = new SchDataIteratorFilterCurrentDisplayModePrimitivesHiddenParameters();
        AddFilterToList(filter);
    }

    public void AddAreaFilter(int x1, int y1, int x2, int y2)
    {
        var filter = new SchDataIteratorFilterArea(x1, y1, x2, y2);
        AddFilterToList(filter);
    }

    public void ClearFilterList()
    {
        Reset();
        FilterList.Clear();
    }

    public void SetCustomFilter(ISchDataIteratorFilter argFilter)
    {
        Reset();
        FilterList.SetCustom(argFilter);
    }

    /// <summary>
    /// The bool is stored as an ordinal filter value: true becomes 1 and false becomes 0.
    /// </summary>
    public void AddFilter(TObjectAttribute attribute, bool value)
    {
        var filter = new SchDataIteratorFilterOrdinal(attribute, SchDataIteratorFilterAbstract.BoolToInt(value));
        AddFilterToList(filter);
    }

    public void AddFilter(TObjectAttribute attribute, int value)
    {
        var filter = new SchDataIteratorFilterOrdinal(attribute, value);
        AddFilterToList(filter);
    }

    public void AddFilter(TObjectAttribute attribute, string value)
    {
        var filter = new SchDataIteratorFilterString(attribute, value);
        AddFilterToList(filter);
    }

    /// <summary>
    /// Unlike SetContainer, this does not call Reset; it gathers right away through
    /// CreateEnumerator and returns the first object's owner, or null when nothing was gathered.
    /// </summary>
    public ISch_BasicContainer? First(ISchDataObject container)
    {
        SetContainerToIterate(container);
        enumerator = CreateEnumerator();
        return Next();
    }

    public ISch_BasicContainer? Next()
    {
        // Returns the owner of the next gathered data object, and null once the list is used up.
        if (enumerator.MoveNext())
            return ((SchDataObject)enumerator.Current)?.Owner;
        return null;
    }

    #region IEnumerable
    public IEnumerator<ISchDataObject> GetEnumerator() => CreateEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => CreateEnumerator();
    #endregion

    #region IObjectProcessor
    /// <summary>
    /// The filter argument is ignored. The list is created on first use, and objects are kept in
    /// the order they arrive, duplicates included.
    /// </summary>
    public void ProcessObject(ISchDataObject obj, ISchDataObjectFilter? filter)
    {
        if (iteratedObjectList == null)
            iteratedObjectList = new List<ISchDataObject>();

        iteratedObjectList.Add(obj);
    }
    #endregion

    #region SCH.Iterator
    /// <summary>
    /// Lazy: nothing is gathered until the result is first enumerated, and each new enumeration
    /// gathers again; objects not of type T are skipped.
    /// </summary>
    public IEnumerable<T> GetObjects<T>()
    {
        using IEnumerator<ISchDataObject> tor = GetEnumerator();
        while (tor.MoveNext())
        {
            ISchDataObject curr = tor.Current;
            if (curr is T)
            {
                T item = (T)curr;
                yield return item;
            }
        }
    }
    #endregion

    #region Virtual methods
    protected virtual void GatherIteratedObjects()
    {
        if (container == null)
            return;

        //Get objects in an iterator manner
        container.GetIteratedObjectList(this);

        // When the container is the current component of its top-most library, the library's own
        // objects are gathered after the component's objects, so the list holds the component's
        // objects first.
        if (container is Melnotro.Sch.Interfaces.Objects.ISchDataComponent currComponentInTheValidScope)
        {
            if (currComponentInTheValidScope.GetTopMostContainer() is Melnotro.Sch.Interfaces.Objects.ISchDataLibrary parentLibrary
                && parentLibrary.GetCurrentComponent() != null
                && parentLibrary.GetCurrentComponent() == currComponentInTheValidScope)
            {
                ((SchDataLibrary)parentLibrary).GetIteratedObjectList(this);
            }
        }
    }
    #endregion

    #region Private methods
    private void PrepareObjectsToIterate()
    {
        // The one list lives as long as the iterator. Clearing it for a new gather breaks any
        // enumeration still running on this iterator, so nested loops need separate iterators.
        iteratedObjectList?.Clear();

        GatherIteratedObjects();
    }

    /// <summary>
    /// Rewinds the First/Next cursor to the start of the last gathered list without gathering
    /// again; after a setter, Next replays the old results until First or a new enumeration gathers
    /// with the new settings.
    /// </summary>
    private void Reset()
    {
        enumerator = iteratedObjectList?.GetEnumerator() ?? emptyList.GetEnumerator();
    }

    private List<ISchDataObject>.Enumerator CreateEnumerator()
    {
        PrepareObjectsToIterate();
        // If nothing was ever processed, the list is still null and the shared empty list is
        // enumerated instead.
        return iteratedObjectList?.GetEnumerator() ?? emptyList.GetEnumerator();
    }

    private void AddFilterToList(SchDataIteratorFilterAbstract filter)
    {
        Reset();
        FilterList.Add(filter);
    }
    #endregion
    public void SetContainerToIterate(ISchDataObject container)
    {
        this.container = container as SchDataContainer;
    }

    /// <summary>
    /// Shared by all instances and never added to, so enumerators over it yield nothing.
    /// </summary>
    private static readonly List<ISchDataObject> emptyList = new List<ISchDataObject>();
}
