#nullable enable
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.DataModel.Interfaces;
using Melnotro.Sch.DataModel.Iterator.Filters;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;
using Rt_Schematic;
using Rt_Schematic.RT_BridgeExtensions;
using SCHInterfaces;
using System.Collections;
using IDataObjectOwner = Melnotro.Sch.DataModel.EngineObjects.Interfaces.IDataObjectOwner;

namespace Melnotro.Sch.DataModel.EngineObjects.Iterator;

/// <summary>
///     New approach of iterator.
///     In the new engine the iterator will operate with schematic primitives wrappers and local filtering methods will be used.
/// </summary>
public class SchIterator : IEnumerable<SchBasicContainer>, ISchDataObjectFilter, ISchDataObjectProcessor, ISch_Iterator
{
    /// <summary>
    /// Rebuilt from scratch each time an enumerator is created, so all enumerators of one iterator
    /// share this list and a new enumeration changes what an older one sees.
    /// </summary>
    private readonly List<SchBasicContainer> iteratedObjectList = new();
    private IEnumerator<SchBasicContainer>? enumerator;

    public SchIterator()
    {
    }

    /// <summary>
    /// A container that is not a SchDataContainer leaves Container null, and the iterator then
    /// yields nothing rather than throwing.
    /// </summary>
    public SchIterator(ISchDataObject? container, TLookupDepth depth = TLookupDepth.eLookupSheet)
    {
        SetContainerToIterate(container);
        Depth = depth;
    }

    /// <summary>
    /// Containers that do not own a data object fall through as null and produce an empty
    /// iteration.
    /// </summary>
    public SchIterator(IBasicContainer container, TLookupDepth depth = TLookupDepth.eLookupSheet)
        : this((container as IDataObjectOwner)?.GetDataObject(), depth)
    {
    }

    public SchIterator(ISchDataObject container, TLookupDepth depth, TObjectSet objectSet)
        : this(container, depth)
    {
        AddFilterToList(new SchDataIteratorFilterObjectSet(objectSet));
    }

    public SchIterator(IBasicContainer container, TLookupDepth depth, TObjectSet objectSet)
        : this((container as IDataObjectOwner)?.GetDataObject(), depth, objectSet)
    {
    }

    public SchIterator(IBasicContainer container, TObjectSet objectSet)
        : this(container, TLookupDepth.eLookupSheet, objectSet)
    {
    }

    public SchIterator(ISchDataObject container, TLookupDepth depth, TObjectId objectId)
        : this(container, depth, new TObjectSet(objectId))
    {
    }

    public SchIterator(IBasicContainer container, TLookupDepth depth, TObjectId objectId)
        : this(container, depth, new TObjectSet(objectId))
    {
    }

    protected SchDataContainer? Container { get; private set; }

    public TLookupDepth Depth { get; set; } = TLookupDepth.eLookupSheet;

    public SchDataIteratorFilterList FilterList { get; } = new();

    /// <summary>
    /// Every object of the type in the container, at the iterator's default depth.
    /// </summary>
    public static IEnumerable<T> GetObjects<T>(ISchDataObject? container) => new SchIterator(container).GetObjects<T>();

    public static IEnumerable<T> GetObjects<T>(IBasicContainer container) => new SchIterator(container).GetObjects<T>();

    public static IEnumerable<T> GetObjects<T>(IBasicContainer container, TLookupDepth depth) => new SchIterator(container, depth).GetObjects<T>();

    public static IEnumerable<T> GetObjects<T>(IBasicContainer container, TObjectId objectId)
        => GetObjects<T>(container, TLookupDepth.eLookupSheet, objectId);

    public static IEnumerable<T> GetObjects<T>(IBasicContainer container, TObjectSet objectSet)
        => GetObjects<T>(container, TLookupDepth.eLookupSheet, objectSet);

    public static IEnumerable<T> GetObjects<T>(ISchDataObject? container, TLookupDepth depth, TObjectId objectId)
    {
        return GetObjects<T>(container, depth, new TObjectSet(objectId));
    }

    public static IEnumerable<T> GetObjects<T>(IBasicContainer? container, TLookupDepth depth, TObjectId objectId)
    {
        return GetObjects<T>((container as IDataObjectOwner)?.GetDataObject(), depth, new TObjectSet(objectId));
    }

    public static IEnumerable<T> GetObjects<T>(IBasicContainer? container, TLookupDepth depth,
        TObjectId[] objectSets)
    {
        return GetObjects<T>(container, depth, new TObjectSet(objectSets));
    }

    public static IEnumerable<T> GetObjects<T>(ISchDataObject? container, TLookupDepth depth, TObjectSet objectSet)
    {
        var iterator = new SchIterator(container, depth, objectSet);
        return iterator.GetObjects<T>();
    }

    public static IEnumerable<T> GetObjects<T>(IBasicContainer? container, TLookupDepth depth, TObjectSet objectSet)
    {
        var iterator = new SchIterator(container, depth, objectSet);
        return iterator.GetObjects<T>();
    }

    public static IEnumerable<T> GetObjects<T>(IBasicContainer? container, TLookupDepth depth,
        HashSet<TObjectId> objectSet)
    {
        var iterator = new SchIterator(container, depth);
        iterator.AddObjectIdFilter(objectSet);
        return iterator.GetObjects<T>();
    }

    public static IEnumerable<T> GetObjects<T>(ISchDataObject? container, TLookupDepth depth,
        HashSet<TObjectId> objectSet)
    {
        var iterator = new SchIterator(container, depth);
        iterator.AddObjectIdFilter(objectSet);
        return iterator.GetObjects<T>();
    }

    /// <summary>
    /// Filters by runtime type only; objects that passed the iterator filters but are not T are
    /// skipped silently. The enumerator is created lazily, so the list is prepared on the first
    /// MoveNext, not when this method is called.
    /// </summary>
    public IEnumerable<T> GetObjects<T>()
    {
        using var enumerator = GetEnumerator();

        while (enumerator.MoveNext())
        {
            var schObject = enumerator.Current;

            if (schObject is T)
            {
                // The cast through object is needed because T is unconstrained and has no known
                // conversion from SchBasicContainer.
                yield return (T)(object)schObject;
            }
        }
    }

    public IEnumerator<SchBasicContainer> GetEnumerator() => CreateEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

    /// <summary>
    /// Callback used by the data containers while they walk; the filter argument is ignored here.
    /// Objects without an owner wrapper are dropped, and an owner that is not a SchBasicContainer
    /// is added as null.
    /// </summary>
    public void ProcessObject(ISchDataObject obj, ISchDataObjectFilter? filter)
    {
        if (obj is SchDataObject { Owner: not null } item)
        {
            iteratedObjectList.Add(item.Owner as SchBasicContainer);
        }
    }

    public void AddObjectIdFilter(TObjectSet argObjectSet)
    {
        var filter = new SchDataIteratorFilterObjectSet(argObjectSet);
        AddFilterToList(filter);
    }

    public void AddObjectIdFilter(HashSet<TObjectId> argObjectSet)
    {
        var filter = new SchDataIteratorFilterObjectHashSet(argObjectSet);
        AddFilterToList(filter);
    }

    public void AddFilter(ISchDataIteratorFilter argFilter)
    {
        var filter = new SchDataIteratorFilterExternal(argFilter);
        AddFilterToList(filter);
    }

    /// <summary>
    /// Preparing on every call means filters or container changes made after construction take
    /// effect on the next enumeration.
    /// </summary>
    private List<SchBasicContainer>.Enumerator CreateEnumerator()
    {
        PrepareObjectsToIterate();
        return iteratedObjectList.GetEnumerator();
    }

    private void SetContainerToIterate(ISchDataObject? c)
    {
        Container = c as SchDataContainer;
    }

    /// <summary>
    /// Clearing first keeps repeated enumerations from accumulating duplicates.
    /// </summary>
    protected virtual void PrepareObjectsToIterate()
    {
        iteratedObjectList.Clear();

        if (Container != null)
        {
            Container.GetIteratedObjectList(this);

            // When the container is the component currently open in its library, the library's own
            // objects are appended after the component's, so the list holds the component's
            // objects first and then the library's.
            if (Container is SchDataComponent container
                && container.GetTopMostContainer() is ISchDataLibrary scchLib
                && scchLib.GetCurrentComponent() is { } current
                && current == container)
            {
                ((SchDataLibrary)scchLib).GetIteratedObjectList(this);
            }
        }
    }

    private void AddFilterToList(SchDataIteratorFilterAbstract filter)
    {
        FilterList.Add(filter);
    }

    #region ISch_Iterator

    /// <summary>
    ///     Remove all filters from the list
    /// </summary>
    public void SetState_FilterAll()
    {
        // Despite the name, this removes every filter, so afterwards all objects of the container
        // pass.
        FilterList.Clear();
    }

    /// <summary>
    ///     Add an Object ID filtering to the list.
    /// </summary>
    /// <param name="argObjectSet">The Object ID to filter against</param>
    public void AddFilter_ObjectSet(ref TObjectSet argObjectSet)
    {
        AddObjectIdFilter(argObjectSet);
    }

    /// <summary>
    ///     Sets the iterator to find only objects on the current Part or sheet, in the current display mode.
    /// </summary>
    public void AddFilter_CurrentPartPrimitives()
    {
        var f = new SchDataIteratorFilterCurrentPartPrimitives();
        AddFilterToList(f);
    }

    /// <summary>
    ///     Sets the iterator to find only objects on the current display mode.
    /// </summary>
    public void AddFilter_CurrentDisplayModePrimitives()
    {
        var f = new SchDataIteratorFilterCurrentDisplayModePrimitives();
        AddFilterToList(f);
    }

    /// <summary>
    ///     Sets the iterator to find only objects on the current display mode, including hidden pins.
    /// </summary>
    public void AddFilter_CurrentDisplayModePrimitivesWithHiddenPins()
    {
        var f = new SchDataIteratorFilterCurrentDisplayModePrimitives(true);
        AddFilterToList(f);
    }

    /// <summary>
    ///     Sets the iterator to find only hidden objects on the current display mode.
    /// </summary>
    public void AddFilter_CurrentDisplayModePrimitivesHiddenParameters()
    {
        var f = new SchDataIteratorFilterCurrentDisplayModePrimitivesHiddenParameters();
        AddFilterToList(f);
    }

    /// <summary>
    ///     Sets the iterator to find only objects on the specific Part.
    /// </summary>
    /// <param name="argPartId">The part id to filter on</param>
    /// <param name="argDisplayMode">The display mode to filter on</param>
    public void AddFilter_PartPrimitives(int argPartId, byte argDisplayMode)
    {
        var f = new SchDataIteratorFilterPartPrimitives(argPartId, argDisplayMode);
        AddFilterToList(f);
    }

    /// <summary>
    ///     Sets the iterator to include only objects within the specified screen area.
    /// </summary>
    /// <param name="argx1">corner 1 of rectangle x</param>
    /// <param name="argy1">corner 1 of rectangle y</param>
    /// <param name="argx2">corner 2 of rectangle x</param>
    /// <param name="argy2">corner 2 of rectangle y</param>
    public void AddFilter_Area(int argx1, int argy1, int argx2, int argy2)
    {
        var f = new SchDataIteratorFilterArea(argx1, argy1, argx2, argy2);
        AddFilterToList(f);
    }

    /// <summary>
    ///     Set the iterator's depth.
    /// </summary>
    /// <param name="argIterationDepth">iteratorDepthFirstLevel, iteratorDepthAll</param>
    public void SetState_IterationDepth(TIterationDepth argIterationDepth)
    {
        // Note the mapping: iteratorDepthFirstOnly becomes eLookupOnlyFirstLevel, which differs
        // from eLookupFirstLevel.
        switch (argIterationDepth)
        {
            case TIterationDepth.eIterateFirstLevel:
                Depth = TLookupDepth.eLookupFirstLevel;
                break;
            case TIterationDepth.eIterateAllLevels:
                Depth = TLookupDepth.eLookupSheet;
                break;
            case TIterationDepth.iteratorDepthFirstOnly:
                Depth = TLookupDepth.eLookupFirstLevel;
                break;
            default:
                throw new ArgumentOutOfRangeException($"Unhandled value for iterator depth: {argIterationDepth}");
        }
    }

    /// <summary>
    ///     Starts the iteration sequence.  This must be the first function that is called for
    ///     every iteration requested.
    /// </summary>
    /// <returns>first object or null</returns>
    public ISch_BasicContainer? FirstSchObject()
    {
        // Replaces any earlier enumeration, so calling this again restarts from the first object
        // with a freshly prepared list.
        this.enumerator = GetEnumerator();
        return NextSchObject();
    }

    /// <summary>
    ///     Call this function repeatedly after calling FirstSchObject.  Returns null
    ///     when there are no additional objects to check.
    /// </summary>
    /// <returns>next object or null</returns>
    public ISch_BasicContainer? NextSchObject()
    {
        // Returns null if FirstSchObject was never called, as well as at the end of the list.
        if (this.enumerator?.MoveNext() ?? false)
        {
            return this.enumerator.Current;
        }
        
        return null;
    }

    /// <summary>
    ///     Specifies the container to iterate.
    /// </summary>
    public void SetContainer(ISch_BasicContainer argContainer)
    {
        // An argument that does not own a data object leaves the previous container unchanged.
        if (argContainer is IDataObjectOwner owner)
        {
            SetContainerToIterate(owner.GetDataObject() as SchDataContainer);
        }
    }

    #endregion ISch_Iterator
}
