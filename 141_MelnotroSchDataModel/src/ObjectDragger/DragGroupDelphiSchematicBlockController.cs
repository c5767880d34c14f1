/*
 * Tracks the schematic blocks, wires, bus carriers and bus entries that take part in a group drag,
 * and rewrites wires that touch a block's connection points. The caller feeds each dragged object
 * to PrepareSchematicBlockElementsForDrag and affected wires to AddAffectedWire, then calls
 * PrepareSchematicBlockStaggerHooks to merge all this into one set of hook locations.
 * GetPrepareFunction stores the drag mode and the wire set, and returns a per-object function that
 * reads the hook set. That function drops hook vertices from preview copies, or splits two-vertex
 * wires at a hook. SaveVertices and RestoreVertices snapshot and roll back the affected wires'
 * vertices.
 */
using Melnotro.Sch.Base;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Extensions;
using Rt_Schematic;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.ObjectDragger;

internal class DragGroupDelphiSchematicBlockController
{
    /// <summary>
    /// Set by GetPrepareFunction; when true, every wire that touches a hook gets a preview copy
    /// instead of the split.
    /// </summary>
    private bool moveSelection;
    /// <summary>
    /// Wires searched by unique id to find the initial wire matching a dragged copy; may be null.
    /// </summary>
    private HashSet<IWire> allSchematicWires;
    private HashSet<SchWire> affectedSchematicBlocksWires;
    /// <summary>
    /// Buses and signal harnesses found inside dragged schematic blocks; their segments decide
    /// which connection points become hot spots.
    /// </summary>
    private HashSet<IWire> affectedSchematicBlocksBusCarriers;
    private HashSet<IGraphicalObject> otherElementsAffectedBySchematicBlock;
    /// <summary>
    /// Locations where wires must be cut or trimmed: component pin ends, then every vertex of the
    /// affected wires, plus the far end of any bus entry that touches one of these.
    /// </summary>
    private HashSet<TLocation> affectedSchematicBlocksStaggerHooks;

    internal void AddAffectedWire(SchWire schWire)
    {
        // Created lazily, so the field stays null until a wire or a block is added; later null
        // checks treat that as "nothing prepared".
        affectedSchematicBlocksWires ??= [];

        affectedSchematicBlocksWires.Add(schWire);
    }

    internal void ClearAffectedWires()
    {
        // Empties the set but keeps the instance, so PrepareSchematicBlockStaggerHooks still runs
        // past its null check afterwards.
        affectedSchematicBlocksWires?.Clear();
    }

    internal void RestoreVertices()
    {
        if (affectedSchematicBlocksWires == null)
        {
            return;
        }

        foreach (SchWire wire in affectedSchematicBlocksWires)
        {
            wire.RestoreVertices();
        }
    }

    internal void SaveVertices()
    {
        if (affectedSchematicBlocksWires == null)
        {
            return;
        }

        foreach (SchWire wire in affectedSchematicBlocksWires)
        {
            wire.SaveVertices();
        }
    }

    /// <summary>
    /// Bus entries are recorded before the type check even though the method returns false for
    /// them; only a schematic block yields true. Creating all three sets here lets the later
    /// methods run even when the block has no components, buses or harnesses.
    /// </summary>
    internal bool PrepareSchematicBlockElementsForDrag(IGraphicalObject graphicalObject, TObjectSet objectSet)
    {
        if (graphicalObject is IBusEntry busEntry)
        {
            otherElementsAffectedBySchematicBlock ??= [];

            otherElementsAffectedBySchematicBlock.Add(busEntry);
        }

        if (graphicalObject is not SchSchematicBlock schematicBlock)
        {
            return false;
        }

        affectedSchematicBlocksWires ??= [];
        affectedSchematicBlocksBusCarriers ??= [];
        affectedSchematicBlocksStaggerHooks ??= [];

        schematicBlock.ResetGeneralFieldsForAllReuseObjects(objectSet);

        // Every component pin end inside the block becomes a hook, so wires ending on a pin are
        // found later.
        schematicBlock.ForEachReuseObject(TObjectId.eSchComponent, (ISchComponent component) =>
        {
            affectedSchematicBlocksStaggerHooks.AddRange(component.GetPinEndLocations());
        });

        schematicBlock.ForEachReuseObject<ISchBus>(TObjectId.eBus, CollectBusCarriers);
        schematicBlock.ForEachReuseObject<ISchSignalHarness>(TObjectId.eSignalHarness, CollectBusCarriers);

        return true;

        void CollectBusCarriers(IWire wire)
        {
            affectedSchematicBlocksBusCarriers.Add(wire);
        }
    }

    internal void PrepareSchematicBlockStaggerHooks()
    {

        // Returns early when no block was prepared. Bus entries are then left out as well.
        if (affectedSchematicBlocksWires == null)
        {
            return;
        }

        // Needed when wires came only through AddAffectedWire and no block created this set.
        affectedSchematicBlocksStaggerHooks ??= [];

        foreach (SchWire wire in affectedSchematicBlocksWires)
        {
            affectedSchematicBlocksStaggerHooks.AddRange(wire.GetLocations());
        }

        if (otherElementsAffectedBySchematicBlock == null)
        {
            return;
        }

        foreach (IGraphicalObject graphicalObject in otherElementsAffectedBySchematicBlock!)
        {
            // A bus entry links its location to its corner. If one end is already a hook, the
            // other end is added too, so the wire on the far side is treated as attached. The
            // corner is checked only when the location is not a hook.
            if (graphicalObject is IBusEntry busEntry)
            {
                TLocation location = busEntry.GetState_Location();
                TLocation corner = busEntry.GetState_Corner();

                if (affectedSchematicBlocksStaggerHooks.Contains(location))
                {
                    affectedSchematicBlocksStaggerHooks.Add(corner);
                }
                else if (affectedSchematicBlocksStaggerHooks.Contains(corner))
                {
                    affectedSchematicBlocksStaggerHooks.Add(location);
                }

            }
        }
    }

    internal HashSet<TLocation> GetHotSpotsFromSchematicBlockBusCarriers(ISchDocument document)
    {

        // Returns null, not an empty set, when the document is not a sheet or when no bus or
        // harness was collected.
        if (document is not ISheet sheet || affectedSchematicBlocksBusCarriers is not { Count: > 0 })
        {
            return null;
        }

        HashSet<TLocation> hotSpots = [];
        HashSet<(TLocation, TLocation)> carrierSegments = [];

        foreach (IWire wire in affectedSchematicBlocksBusCarriers!)
        {
            // Consecutive vertices form the segments, so a carrier with vertices A, B, C gives
            // (A,B) and (B,C), and a single-vertex carrier gives none.
            List<TLocation> locations = wire.GetLocations().ToList();
            for (int i = 0; i < locations.Count - 1; i++)
            {
                carrierSegments.Add((locations[i], locations[i + 1]));
            }
        }

        // Wire and bus connection points are both checked against every carrier segment, and each
        // point lying on a segment is kept once.
        AddHotSpotsForOnCarrierConnections(sheet.GetState_WireConnections());
        AddHotSpotsForOnCarrierConnections(sheet.GetState_BusConnections());

        return hotSpots;

        void AddHotSpotsForOnCarrierConnections(IConnectionsArray arr)
        {
            for (int i = 0, count = arr.GetState_ConnectionsCount(); i < count; i++)
            {
                TLocation location = arr.GetState_Connection(i).GetState_Location();

                if (IsOnCarrier(location))
                {
                    hotSpots.Add(location);
                }
            }
        }

        bool IsOnCarrier(TLocation location) =>
            carrierSegments.Any(carrier => GeometryUtils.IsPointOnLineSegment(location, carrier.Item1, carrier.Item2, true));
    }

    internal Func<IGraphicalObject, IGraphicalObject> GetPrepareFunction(
        bool isMoveSelection, HashSet<IWire> schematicWires)
    {
        // These fields are read only when the returned function runs, so calling this method again
        // also changes how earlier returned functions behave.
        moveSelection = isMoveSelection;
        allSchematicWires = schematicWires;

        return PrepareWireConnectedToSchematicBlock;
    }

    /// <summary>
    /// Gives null when no wire set was given or when no wire shares the dragged wire's unique id.
    /// </summary>
    private IWire GetInitialWire(IWire draggable) =>
        allSchematicWires?.FirstOrDefault(x => x.GetState_UniqueId() == draggable.GetState_UniqueId());

    private IGraphicalObject PrepareWireConnectedToSchematicBlock(IGraphicalObject graphicalObject)
    {
        // Objects other than wires pass through unchanged, and so does everything when no block
        // prepared the hooks.
        if (graphicalObject is not IWire wire || affectedSchematicBlocksStaggerHooks == null)
        {
            return graphicalObject;
        }

        List<TLocation> vertices = wire.GetLocations().ToList();
        if (!vertices.Any(vertex => affectedSchematicBlocksStaggerHooks.Contains(vertex)))
        {
            return graphicalObject;
        }
        if (moveSelection)
        {
            return preparePreviewWire(wire);
        }
        IWire forHook = GetInitialWire(wire);
        if (forHook is null)
        {
            return graphicalObject;
        }

        // A two-vertex wire is split: at each end that is a hook, two vertices with the hook
        // location are added to the initial wire, and one vertex is removed from the dragged wire.
        // The dragged wire itself is returned, not a copy. Wires with more vertices get a preview
        // copy instead.
        if (wire.GetState_VerticesCount() == 2)
        {
            // That is wire segment, S./stagger feature cuts it in half.
            List<TLocation> forHookVertices = forHook.GetLocations().ToList();
            TLocation hook = forHookVertices[0];
            if (affectedSchematicBlocksStaggerHooks.Contains(hook))
            {
                forHook.InsertVertex(1);
                forHook.InsertVertex(1);
                forHook.SetState_Vertex(1, hook);
                forHook.SetState_Vertex(2, hook);

                int vertexI = 1;
                wire.RemoveVertex(ref vertexI);
            }

            // Locations are read again because the first branch may have added vertices to the
            // initial wire.
            forHookVertices = forHook.GetLocations().ToList();
            hook = forHookVertices[forHookVertices.Count - 1];
            if (affectedSchematicBlocksStaggerHooks.Contains(hook))
            {
                forHook.InsertVertex(forHookVertices.Count);
                forHook.InsertVertex(forHookVertices.Count);
                int forHookVerticesCount = forHook.GetState_VerticesCount();
                forHook.SetState_Vertex(forHookVerticesCount - 1, hook);
                forHook.SetState_Vertex(forHookVerticesCount, hook);

                // The last index is used because the first branch may already have removed index 1
                // from this two-vertex wire.
                int vertexI = wire.GetState_VerticesCount();
                wire.RemoveVertex(ref vertexI);
            }

            return wire;
        }

        return preparePreviewWire(wire);

        // Uses the vertices list read at the start of the outer method, not the locations of its
        // own parameter. With vertices P, H, Q where only H is a hook, the preview holds P then Q,
        // added at positions 1 and 2.
        IWire preparePreviewWire(IWire wire)
        {
            // Contrary to the original C++ code we operate with already copied wire, so without this code at the end wire will contain the same points duplicated
            IWire preview = (IWire)wire.I_Replicate_SetOriginal();
            preview.ClearAllVertices();

            int vertexI = 1;
            foreach (TLocation vertex in vertices)
            {
                if (!affectedSchematicBlocksStaggerHooks.Contains(vertex))
                {
                    preview.InsertVertex(vertexI);
                    preview.SetState_Vertex(vertexI, vertex);
                    vertexI++;
                }
            }

            return preview;
        }
    }
}
