/*
 * Tracks what a drag will move: whole objects in one map, and wires that are only partly caught
 * (touching the selection but not inside it) in another. Selection calls add or remove entries and
 * raise dirty flags. EvaluateSelectionBeforeDrag then prunes entries, rebuilds the set of moved
 * locations from whole objects, and marks which vertices of each partial wire sit on those
 * locations. Centipedes are recomputed lazily on the next read of that property. DeSelectAll
 * resets the state so that the next evaluation reports a first drag.
 */
using Melnotro.Sch.Base.Extensions;
using rt_basic;
using SCHInterfaces;
using static Melnotro.Sch.DataModel.ObjectDraggerExtended.DragStrategyUtils;

namespace Melnotro.Sch.DataModel.ObjectDraggerExtended;

using EngineObjects.Interfaces;

public class DragStrategyContext : IDragStrategyContext
{
    /// <summary>
    /// Whole objects being moved, keyed by the object. Each value holds that object's locations,
    /// which feed the moved-location set.
    /// </summary>
    private readonly Dictionary<IGraphicalObject, MovedObject> movedObjects = new();
    /// <summary>
    /// Null until the first partial wire is added. Each value records which vertex indexes of its
    /// wire move.
    /// </summary>
    private Dictionary<IWire, StaggeredWire>? staggeredWires;
    
    /// <summary>
    /// Filled by callers through AddMovedStaggerHook and reset to null by ClearMovedStaggerHooks.
    /// </summary>
    private HashSet<IWire>? movedStaggerHooks;
    
    /// <summary>
    /// Starts true and is set true again by DeSelectAll. EvaluateSelectionBeforeDrag reports it
    /// once as IsFirstDrag and then clears it.
    /// </summary>
    private bool shouldRecalculateFirstTime = true; //full recalculate-y behavior
    private bool shouldRecalculateMovedLocations;
    private bool shouldRecalculateStaggeredWires;
    private bool shouldRecalculateCentipedes;

    /// <summary>
    /// Union of the locations of all whole moved objects. A partial-wire vertex equal to one of
    /// these counts as moved.
    /// </summary>
    private HashSet<TLocation>? movedLocationsAccumulated;
    public bool IsValid => movedObjects.Count > 0 || staggeredWires?.Count > 0;

    public IGraphicalObject? MainMovedObject { get; private set; }
    /// <summary>
    /// These properties return new sets, so callers cannot change the internal maps through them.
    /// </summary>
    public IReadOnlyCollection<IGraphicalObject> MovedObjects => movedObjects.Keys.ToHashSet();
    public IReadOnlyCollection<IWire>? MovedStaggerHooks => movedStaggerHooks?.ToHashSet();
    public IReadOnlyCollection<IWire>? StaggeredWires => staggeredWires?.Keys.ToHashSet();
    public IReadOnlyCollection<StaggeredWire>? StaggeredWiresExt => staggeredWires?.Values.ToHashSet();
    public IReadOnlyCollection<StaggeredWire>? Centipedes
    {
        get
        {
            // Recomputed only after a partial wire is added or removed, or after moved locations
            // change while partial wires exist.
            if (shouldRecalculateCentipedes)
            {
                FindWireCentipedes(staggeredWires, movedObjects.Keys.OfType<IWire>());
                shouldRecalculateCentipedes = false;
            }

            HashSet<StaggeredWire>? hashSet;

            if (staggeredWires == null)
            {
                hashSet = null;
            }
            else
            {
                hashSet = staggeredWires.Values.Where(wire => wire.IsCentipede).ToHashSet();
            }
            
            var centipedesReadyForConsumption
                = hashSet;

            // An empty result is returned as null, so callers only need a null check.
            return centipedesReadyForConsumption?.Count == 0
                ? null
                : centipedesReadyForConsumption;
        }
    }
    
    /// <summary>
    /// A wire that touches the selection area without lying inside it counts as partially selected.
    /// </summary>
    public static bool IsStaggeredWire(bool isInside, bool isTouching)
        => !isInside && isTouching;
    public bool IsVertexIndexToBeMoved(IWire wire, int index)
    {
        if (staggeredWires?.TryGetValue(wire, out var staggered) ?? false)
        {
            // Indexes are 1-based, as filled by RecalculatePartialWireIndexes.
            return staggered.MovedVertexIndexes?.Contains(index) ?? false;
        }
        return false;
    }
    /// <summary>
    /// Non-wires, and wires that are fully inside or not touching, take the selection-state path
    /// instead.
    /// </summary>
    public bool AddOrRemoveSelection(IGraphicalObject? graphicalObject, bool isInside, bool isTouching)
        => graphicalObject is IWire wire && IsStaggeredWire(isInside, isTouching)
            ? AddPartialWire(wire)
            : AddOrRemoveSelection(graphicalObject, false);
    public bool AddOrRemoveSelection(IGraphicalObject? graphicalObject, bool isStaggeredWire)
    {
        if (graphicalObject == null)
        {
            return false;
        }

        // Outside the partial-wire case, the object's own selection state decides the action:
        // selected objects are added, deselected ones are removed.
        return graphicalObject is IWire wire && isStaggeredWire
            ? AddPartialWire(wire)
            : graphicalObject.GetState_Selection()
                ? AddMovedObject(graphicalObject)
                : RemoveSelection(graphicalObject);
    }

    public bool Contains(IGraphicalObject? graphicalObject)
    {
        if (graphicalObject == null)
        {
            return false;
        }
        
        if (movedObjects.ContainsKey(graphicalObject))
        {
            return true;
        }
        
        return graphicalObject is IWire wire
               && staggeredWires?.ContainsKey(wire) == true;
    }
    
    public void DeSelectAll()
    {
        foreach (var moved in movedObjects)
        {
            RemoveSelection(moved.Key);
        }

        if (staggeredWires == null)
        {
            return;
        }

        foreach (var staggered in staggeredWires)
        {
            RemoveSelection(staggered.Key);
        }

        staggeredWires = null;

        movedLocationsAccumulated?.Clear();
        movedLocationsAccumulated = null;
        ClearMovedStaggerHooks();
        
        // Makes the next EvaluateSelectionBeforeDrag report a first drag, so the strategies run
        // again.
        shouldRecalculateFirstTime = true;
    }
    public bool RemoveSelection(IGraphicalObject? graphicalObject)
    {
        // A partial-wire entry is checked first. Removing it flags vertex indexes and centipedes
        // for rebuild but leaves the moved locations untouched.
        if (staggeredWires != null && graphicalObject is IWire wire && staggeredWires.TryGetValue(wire, out var staggered))
        {
            staggered.ClearMovedIndexes();
            
            staggeredWires.Remove(wire);
            shouldRecalculateStaggeredWires = true;
            shouldRecalculateCentipedes = true;
            return true;
        }
        
        if (!(movedObjects.TryGetValue(graphicalObject!, out var moved) && movedObjects.Remove(graphicalObject!)))
        {
            return false;
        }
        
        // Dropping a whole object changes the location union, so a rebuild is flagged.
        moved.ClearLocations();
        shouldRecalculateMovedLocations = true;
        
        return true;
    }
    /// <summary>
    /// Runs only for multi-object drags. If only partial wires were collected, they are promoted to
    /// selected whole objects. Then any moved object whose container is itself a graphical object
    /// other than the document, and is not moved, is dropped.
    /// </summary>
    public void CheckBackCompatibilityCases(IGraphicalObject? hitObject, bool isSingleDrag)
    {
        if (isSingleDrag)
        {
            return;
        }
        
        if (staggeredWires?.Count > 0 && movedObjects.Count == 0)
        {
            foreach (var staggered in staggeredWires)
            {
                staggered.Key.SetState_Selection(true);
                AddMovedObject(staggered.Key);
            }

            staggeredWires.Clear();
        }
        
        var toRemove = new List<IGraphicalObject>();
        foreach (var moved in movedObjects.Keys)
        {
            if (moved.GetState_Container() is IGraphicalObject container
                and not ISchDocument
                && !movedObjects.Keys.Contains(container))
            {
                toRemove.Add(moved);
            }
        }
        
        foreach (var moved in toRemove)
        {
            movedObjects.Remove(moved);
        }
    }
    /// <summary>
    /// Order matters here. Pruning comes first, then the location union is rebuilt, and only then
    /// are the partial-wire indexes recomputed, because they are matched against that union.
    /// </summary>
    public DragStrategyResult EvaluateSelectionBeforeDrag(IGraphicalObject? hitObject, bool isSingleDrag)
    {
        MainMovedObject = hitObject;
        CheckBackCompatibilityCases(hitObject, isSingleDrag);
        
        if (!IsValid)
        {
            return new DragStrategyResult(isSingleDrag, false, false);
        }
        
        var isSelectionChanged = false;
        foreach (var moved in movedObjects.Keys.Where(moved => !moved.GetState_Selection()))
        {
            RemoveSelection(moved);
            isSelectionChanged = true;
            shouldRecalculateMovedLocations = true;
        }
        
        if (shouldRecalculateMovedLocations)
        {
            RecalculateMovedLocations();
            shouldRecalculateMovedLocations = false;
            // Partial-wire indexes depend on the location union, so they are flagged whenever it
            // is rebuilt.
            if (staggeredWires?.Count > 0)
            {
                shouldRecalculateStaggeredWires = true;
                shouldRecalculateCentipedes = true;
            }
        }
        
        if (shouldRecalculateStaggeredWires)
        {
            RecalculatePartialWireIndexes(movedLocationsAccumulated);
            shouldRecalculateStaggeredWires = false;
        }
        
        // The flag is read and then cleared, so only the first evaluation after construction or
        // DeSelectAll sees true.
        var isFirstDrag = shouldRecalculateFirstTime;
        shouldRecalculateFirstTime = false;
        return new DragStrategyResult(isSingleDrag, isSelectionChanged, isFirstDrag);
    }
    
    public void AddMovedStaggerHook(IWire toAdd)
    {
        movedStaggerHooks ??= [];
        movedStaggerHooks.Add(toAdd);
    }
    public void ClearMovedStaggerHooks()
    {
        movedStaggerHooks?.Clear();
        movedStaggerHooks = null;
    }
    
    private bool AddMovedObject(IGraphicalObject moved)
    {
        if (movedObjects.ContainsKey(moved))
        {
            return false;
        }
        
        var movedObject = new MovedObject(moved);
        movedObjects.Add(moved, movedObject);
        shouldRecalculateMovedLocations = true;
        return true;
    }
    /// <summary>
    /// Returns false for a wire that is already tracked. The map is created on first use.
    /// </summary>
    private bool AddPartialWire(IWire movedWire)
    {
        staggeredWires ??= new();
        
        if (staggeredWires.ContainsKey(movedWire))
        {
            return false;
        }
        
        staggeredWires.Add(movedWire, new StaggeredWire(movedWire));
        RefreshAllMovedLocations();
        
        shouldRecalculateStaggeredWires = true;
        shouldRecalculateCentipedes = true;
        return true;
    }
    /// <summary>
    /// Forces the moved-location union to be rebuilt on the next evaluation.
    /// </summary>
    private void RefreshAllMovedLocations()
    {
        shouldRecalculateMovedLocations = true;
        
        foreach (var moved in movedObjects)
        {
            AddMovedObject(moved.Key);
        }
    }
    private void RecalculateMovedLocations()
    {
        // Reuses the existing set when there is one, and creates it only on first use.
        movedLocationsAccumulated?.Clear();
        movedLocationsAccumulated ??= new();
        
        foreach (var value in movedObjects.Values)
        {
            var vector = value.Locations;
            if (vector != null)
            {
                movedLocationsAccumulated.AddRange(vector);
            }
        }
    }
    private void RecalculatePartialWireIndexes(HashSet<TLocation>? movedLocations)
    {
        if (staggeredWires == null || movedLocations == null)
        {
            return;
        }
        
        // Old indexes are cleared first, so each evaluation marks vertices from scratch.
        staggeredWires.ForEach(x => x.Value.ClearMovedIndexes());
        
        foreach (var staggered in staggeredWires.Values)
        {
            var count = staggered.Wire.GetState_VerticesCount();
            // Vertex indexes run from 1 to count inclusive.
            for (var i = 1; i <= count; i++)
            {
                if (movedLocations.Contains(staggered.Wire.GetState_Vertex(i)))
                {
                    staggered.AddMovedIndex(i);
                }
            }

            // This second pass fills interior gaps: a vertex moves if both of its neighbours move.
            // Indexes added here are seen by later iterations. For example, with count 5 and moved
            // {1,3,5}, i=2 adds 2 and i=4 adds 4. With moved {1,3}, only 2 is added.
            for (var i = 2; i < count; i++)
            {
                if ((staggered.MovedVertexIndexes?.Contains(i - 1) ?? false)
                    && (staggered.MovedVertexIndexes?.Contains(i + 1) ?? false))
                {
                    staggered.AddMovedIndex(i);
                }
            }
        }
    }
}
