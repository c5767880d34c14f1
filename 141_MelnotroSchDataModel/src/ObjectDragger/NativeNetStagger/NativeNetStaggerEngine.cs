/*
 * Handles the wire staggering done while schematic objects are dragged. Moving objects are
 * gathered through AddSingleObjectToTheMovingList into a main move list and a set of primary hot
 * spots, and drag states stored on each object mark what already moves. MoveByXY, RotateBy90 and
 * MirrorX then transform those objects and hot spots together. A second, warehouse hot spot array
 * holds the hot spots of other objects and wire junctions, which CountHotSpotsOnSheetMoreThan and
 * WireIsExclusivelyConnected use to tell whether a wire end is anchored elsewhere.
 * FindStaggeredWires turns wire vertices on primary hot spots into moved items and staggered wires
 * held by a net grouping provider, while connectors touching the drag get zero-length connecting
 * wires inserted at the shared hot spots. Most queries read both hot spot arrays, so both must be
 * filled before wires are examined.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;
using Melnotro.Sch.DataModel.EngineObjects.Utils.HotSpot;
using Melnotro.Sch.DataModel.InterfaceExtensions;
using Melnotro.Sch.DataModel.InterfaceExtensions.SafeInterfaceListExtensions;
using Melnotro.Sch.DataModel.ObjectDragger.NativeNetStagger;
using Melnotro.Sch.DataModel.ObjectDraggerExtended.CollisionAvoidance;
using Melnotro.Sch.DataModel.ObjectDraggerExtended.CollisionAvoidance.CollisionElementTypes;
using Melnotro.Sch.DataModel.ObjectMovedListData;
using Melnotro.Sch.DataModel.Interfaces;
using Melnotro.Sch.Interfaces.Extensions;
using Autofac;
using Basic;
using rt_basic;
using RT_SafeInterfaceList;
using RT_SchDataModel;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.ObjectDragger.NativeNetStagger;

public class NativeNetStaggerEngine
{
    /// <summary>
    /// Drag state stamped on the zero-length wires created by InsertConnectingWireOrBus.
    /// </summary>
    private const int InsertedWireDragState = 100;
    /// <summary>
    /// Shared by every instance and filled once, by the first constructor that finds it null: the
    /// spatial object ids minus the five wire-like ids, so the iterator in
    /// AddAllTheStaggeredMovingObjectsToTheMovingList never returns wires, buses or harnesses.
    /// </summary>
    private static TObjectId[] staggeredObjectFilter = null;
    private readonly ISchDocument document;
    /// <summary>
    /// Filled by AddPolyLineSegments only when it gets no target collection, read by HasTJunction
    /// through ThreeOrMoreSegmentsAtLocation, and emptied by ResetSegments; vertical segments go to
    /// the list below.
    /// </summary>
    private readonly List<Segment> horizontalSegments = [];
    /// <summary>
    /// Hot spots of everything moving with the drag, indexed from 1. They are shifted, rotated and
    /// mirrored together with the main move objects, and a lookup that returns 0 means a location
    /// is on none of them.
    /// </summary>
    private readonly IHotSpotArray primaryHotSpots = new HotSpotArray();
    private readonly List<Segment> verticalSegments = [];
    /// <summary>
    /// Hot spots of the objects passed to AddGraphicalObjectAndWireConnectionsHotSpots, plus wire
    /// junctions of three or more objects and anything added by AddHotSpots; used to count what
    /// else is attached at a location and to split wires at those points.
    /// </summary>
    private readonly IHotSpotArray wareHouseHotSpotArray = new HotSpotArray();
    /// <summary>
    /// Objects transformed directly by MoveByXY, RotateBy90 and MirrorX; a wire marked
    /// DragExclusivelyConnectedWire contributes hot spots but is never added here.
    /// </summary>
    private readonly List<IGraphicalObject> mainMoveObjects = [];
    private IGraphicalObject objectToMove;
    /// <summary>
    /// Scratch array that each user resets; ObjectHasAtLeastOneHotSpotCommonWithThePrimaryHotSpots
    /// and ConnectAllTheCommonHotSpotByWireOrBus fill it, and InsertConnectingWireOrBus(TObjectId)
    /// reads whatever it holds at that moment.
    /// </summary>
    private readonly IHotSpotArray tempHotSpots = new HotSpotArray();
    private readonly Action<IGraphicalObject> addToLists;
    private readonly Action<MoveVerticesWrapper> onVerticesMoving;
    /// <summary>
    /// Optional hook that may swap an object for another before it joins the moving list; a null
    /// result keeps the original.
    /// </summary>
    private Func<IGraphicalObject, IGraphicalObject> movedObjectPrepare;
    private readonly StaggerEngineProviders providers;
    private readonly int gridSize;
    /// <summary>
    /// Null until FindCollisionPointsForDrag runs with a collision provider; passed to the grouping
    /// provider by Update when MaintainOrthogonal is set.
    /// </summary>
    private CollisionElements collisionElements;
    public List<Segment> ExistingSegments { get; } = new();
    /// <summary>
    /// Graphically linked children of moved owners; the three transform methods skip them even when
    /// they also appear in the main move list.
    /// </summary>
    public List<IGraphicalObject> MoveExcludedObjects { get; } = [];
    public bool MaintainOrthogonal { get; set; }
    public CollisionElements CollisionElements => collisionElements;
    public NativeMovedItemList NativeMovedItemList { get; } = new();
    public IGraphicalObject ObjectToMove => objectToMove;
    public IReadOnlyList<IGraphicalObject> MainMoveObjects => mainMoveObjects;
    public IEnumerable<TLocation> PrimaryHotSpots => GetPrimaryLocations();
    
    /// <summary>
    /// Read from the provider on every access, so it includes staggered wires added since the last
    /// read.
    /// </summary>
    public IEnumerable<NativeStaggeredWire> NativeStaggeredWireList =>
        providers.NetGroupingProvider.Invoke().StaggeredWiresGrouped;

    public IEnumerable<NativeStaggeredWire> StaggeredForOffsets =>
        providers.NetGroupingProvider.Invoke().StaggeredWiresForOffsets;
    
    /// <summary>
    /// Resets the grouping provider and, when the shared filter has not been built yet, builds it
    /// once for all instances.
    /// </summary>
    public NativeNetStaggerEngine(
        ISchDocument document, 
        int gridSize,
        Action<IGraphicalObject> addToLists,
        Action<MoveVerticesWrapper> onVerticesMoving,
        StaggerEngineProviders providers)
    {
        this.document = document;
        this.addToLists = addToLists;
        this.onVerticesMoving = onVerticesMoving;
        this.providers = providers;
        this.gridSize = gridSize;
        providers.NetGroupingProvider.Invoke().Reset();

        if (staggeredObjectFilter is null)
        {
            staggeredObjectFilter = Rt_Schematic.Consts.SpatialObjectsArray.Except([
                TObjectId.eBus,
                TObjectId.eWire,
                TObjectId.eHarness,
                TObjectId.eSignalHarness,
                TObjectId.eHarnessWire
            ]).ToArray();
        }
    }

    public void SetMainMoveObject(IGraphicalObject aObjectToMove)
    {
        objectToMove = aObjectToMove;
    }

    public TLocation GetOffset_ForBestGrid()
    {
        return document.GetOffset_ForBestGrid(
            primaryHotSpots,
            false);
    }

    public void SetMovedObjectPrepare(Func<IGraphicalObject, IGraphicalObject> prepareFunc)
    {
        movedObjectPrepare = prepareFunc;
    }

    /// <summary>
    /// Calculate staggered hot spots
    /// </summary>
    public void Update()
    {
        // Runs in a fixed order: offsets first, then the moved item list, then the orthogonal
        // update, which receives collisionElements as they are at this point (null if
        // FindCollisionPointsForDrag has not set them).
        providers.NetGroupingProvider.Invoke().CalculateOffsets(gridSize);
        NativeMovedItemList.Update();
        if (MaintainOrthogonal)
        {
            providers.NetGroupingProvider.Invoke().Update(collisionElements, gridSize);
        }
    }
    
    /// <summary>
    /// Marks a dragged wire, bus, harness, signal harness or harness wire as
    /// DragExclusivelyConnectedWire. AddSingleObjectToTheMovingList then adds only its hot spots
    /// and the junctions lying on it and does not move it as a whole. A null target or any other
    /// type leaves state unchanged.
    /// </summary>
    public void EvaluateObjectToMove()
    {
        if (ObjectToMove is null)
        {
            return;
        }

        if (ObjectToMove.GetState_ObjectId()
            .OneOf(new[]
            {
                TObjectId.eWire,
                TObjectId.eBus,
                TObjectId.eHarness,
                TObjectId.eSignalHarness,
                TObjectId.eHarnessWire
            }))
        {
            ObjectDraggerUtils.SetDragState(
                ObjectToMove,
                ObjectDraggerUtils.DragExclusivelyConnectedWire);
        }
    }

    /// <summary>
    /// Translates every non-null main move object not in MoveExcludedObjects, then shifts each
    /// primary hot spot by the same amount so later lookups match the new positions; for example,
    /// dx 10 and dy -20 take a hot spot at (100, 200) to (110, 180).
    /// </summary>
    public void MoveByXY(
        int dx,
        int dy)
    {
        foreach (IGraphicalObject mainMoveObject in MainMoveObjects)
        {
            if (mainMoveObject is not null && !MoveExcludedObjects.Contains(mainMoveObject))
            {
                mainMoveObject.MoveByXY(dx, dy);
            }
        }

        // move hot spots, too

        for (int i = 1,
             loopTo = primaryHotSpots.GetState_Count();
             i <= loopTo;
             i++)
        {
            TLocation v = primaryHotSpots.GetState_HotSpot(i);
            v.X += dx;
            v.Y += dy;
            primaryHotSpots.SetState_HotSpot(i, v);
        }
    }
    
    /// <summary>
    /// Rotates the main move objects about aCenter and applies the same rotation to each primary
    /// hot spot, so the hot spots stay on the rotated objects.
    /// </summary>
    public void RotateBy90(
        TLocation aCenter,
        TRotationBy90 aRotation)
    {
        foreach (IGraphicalObject mainMoveObject in MainMoveObjects)
        {
            if (mainMoveObject is not null && !MoveExcludedObjects.Contains(mainMoveObject))
            {
                mainMoveObject.RotateBy90(
                    aCenter,
                    aRotation);
            }
        }

        // move hot spots, too
        for (int i = 1,
             loopTo = primaryHotSpots.GetState_Count();
             i <= loopTo;
             i++)
        {
            TLocation v = primaryHotSpots.GetState_HotSpot(i);
            v = GeometryUtils.RotateLocation(aCenter, aRotation, v);
            primaryHotSpots.SetState_HotSpot(i, v);
        }
    }
    
    /// <summary>
    /// Mirrors the main move objects about axis and mirrors each primary hot spot through
    /// GeometryUtils.MirrorCoords with the same axis.
    /// </summary>
    public void MirrorX(TLocation axis)
    {
        foreach (IGraphicalObject mainMoveObject in MainMoveObjects)
        {
            if (mainMoveObject is not null && !MoveExcludedObjects.Contains(mainMoveObject))
            {
                mainMoveObject.Mirror(axis);
            }
        }

        // move hot spots, too
        for (int i = 1,
             loopTo = primaryHotSpots.GetState_Count();
             i <= loopTo;
             i++)
        {
            TLocation v = primaryHotSpots.GetState_HotSpot(i);
            v = GeometryUtils.MirrorCoords(axis, v);
            primaryHotSpots.SetState_HotSpot(i, v);
        }
    }

    /// <summary>
    /// Walks the wire from startVertex in steps of step and returns the direction of the first
    /// segment with length: equal Y gives Horizontal, equal X gives Vertical, and a diagonal
    /// segment ends the walk. Otherwise it falls back to the orientation of the first moving pin
    /// found at the wire's vertices, walked the same way, and returns Unknown when none is found.
    /// Example: vertices (0,0), (0,0), (0,50) with startVertex 1 and step 1 skip the zero-length
    /// pair and give Vertical.
    /// </summary>
    public ObjectDraggerUtils.WireOrientation GetWireOrientation(IWire wire, int startVertex, int step)
    {
        int wireVertexCount = wire.GetState_VerticesCount();

        // Both ends of the current pair must lie within 1 to the vertex count, so the walk stops
        // when the next vertex would leave the wire.
        for (int vert = startVertex; vert >= 1 && vert <= wireVertexCount && vert + step >= 1 && vert + step <= wireVertexCount; vert += step)
        {
            if (GeometryUtils.LocationsEqual(wire.GetState_Vertex(vert), wire.GetState_Vertex(vert + step)))
            {
                continue;
            }

            if (wire.GetState_Vertex(vert).Y == wire.GetState_Vertex(vert + step).Y)
            {
                return ObjectDraggerUtils.WireOrientation.Horizontal;
            }
            
            // Neither X nor Y matches, so the segment is diagonal and no direction can be taken
            // from the geometry.
            if (wire.GetState_Vertex(vert).X != wire.GetState_Vertex(vert + step).X)
            {
                break;
            }

            return ObjectDraggerUtils.WireOrientation.Vertical;
        }

        // switch to pin orientation
        ObjectDraggerUtils.WireOrientation FirstOtherPinOrientation(TLocation startLocation)
        {
            // only other pins
            int otherPinHotSpot = primaryHotSpots.GetState_AllLocationOnHotSpot(startLocation);
            // Only objects registered in the primary hot spots are looked at; 0 means no moving
            // hot spot at this location.
            if (otherPinHotSpot != 0 && primaryHotSpots.GetState_HotSpotObjects(otherPinHotSpot) is ISafeInterfaceList objects)
            {
                for (int i = 0, c = objects.GetCount_ISafeInterfaceList(); i < c; ++i)
                {
                    if (objects.Get_ISafeInterfaceList(i) is ISchPin pin)
                    {
                        // Pins at 0 or 180 degrees give Horizontal and pins at 90 or 270 give
                        // Vertical; a pin with any other value is passed over and the next object
                        // is tried.
                        switch (pin.GetState_Orientation())
                        {
                            case TRotationBy90.eRotate0:
                            case TRotationBy90.eRotate180:
                                return ObjectDraggerUtils.WireOrientation.Horizontal;
                            case TRotationBy90.eRotate90:
                            case TRotationBy90.eRotate270:
                                return ObjectDraggerUtils.WireOrientation.Vertical;
                        }
                    }
                }
            }

            return ObjectDraggerUtils.WireOrientation.Unknown;
        }

        // find pins
        for (int vert = startVertex; vert >= 1 && vert <= wireVertexCount; vert += step)
        {
            ObjectDraggerUtils.WireOrientation orientation = FirstOtherPinOrientation(wire.GetState_Vertex(vert));
            if (orientation != ObjectDraggerUtils.WireOrientation.Unknown)
            {
                return orientation;
            }
        }

        return ObjectDraggerUtils.WireOrientation.Unknown;
    }
    
    public void OnVerticesMoving(MoveVerticesWrapper wrapper)
    {
        onVerticesMoving?.Invoke(wrapper);
    }
    
    /// <summary>
    /// Builds collisionElements from all collision-capable elements of the document, trimmed by the
    /// unique ids of the moved objects and of the staggered wires added so far. Without a collision
    /// provider it returns early and collisionElements keeps its previous value.
    /// </summary>
    public void FindCollisionPointsForDrag(bool moveSelection)
    {
        if (providers.CollisionElementProvider is null)
        {
            return;
        }

        Dictionary<string, CollisionData> documentCollisionElementsUnfiltered = providers.CollisionElementProvider.DocumentCollisionAbleElements(document);
        HashSet<string> uniqueIdOfMovedObjects = DraggedObjectsUniqueIds(moveSelection);
        
        // currently moved objects
        this.collisionElements = providers.CollisionElementProvider.TrimCollisionInfo(
            documentCollisionElementsUnfiltered,
            uniqueIdOfMovedObjects);
    }

    /// <summary>
    /// Collects ids from the moved object provider and from every staggered wire; the hash set
    /// keeps one copy of an id that appears in both.
    /// </summary>
    private HashSet<string> DraggedObjectsUniqueIds(bool moveSelection)
    {
        IEnumerable<string> movedUniqueIds = providers.MovedObjectProvider()
            .MovedObjects(document, ObjectToMove, moveSelection)
            .Select(moved => moved.GetState_UniqueId());
        
        IEnumerable<string> staggeredUniqueIds = NativeStaggeredWireList
            .Select(wire => wire.WireToBeChanged.GetState_UniqueId());
        
        HashSet<string> allMovedUniqueIds = new HashSet<string>(movedUniqueIds);
        allMovedUniqueIds.UnionWith(staggeredUniqueIds);
        
        return allMovedUniqueIds;
    }
    
    /// <summary>
    /// Registers one object for the drag, and its hot spots always join the primary set. An
    /// ordinary object also joins the main move list, is reported through addToLists, has its
    /// linked children excluded from direct transforms and is marked MovedObject. A wire marked
    /// DragExclusivelyConnectedWire is not moved itself; instead each sheet wire connection lying
    /// on it is added as a primary hot spot.
    /// </summary>
    private void AddSingleObjectToTheMovingList(IGraphicalObject graphicalObject)
    {
        // The prepared object, if any, replaces the argument for every step below, including which
        // object receives the drag state.
        graphicalObject = movedObjectPrepare?.Invoke(graphicalObject) ?? graphicalObject;

        primaryHotSpots.AddObjectHotSpots(graphicalObject);
        if (ObjectDraggerUtils.GetDragState(graphicalObject) != ObjectDraggerUtils.DragExclusivelyConnectedWire)
        {
            mainMoveObjects.Add(graphicalObject);

            addToLists?.Invoke(graphicalObject);

            if (graphicalObject is IGraphicallyLinkedObjectsOwner owner)
            {
                ISafeInterfaceList graphicallyLinkedObjects = owner.GetGraphicallyLinkedObjects();
                for (int i = 0, loopTo = graphicallyLinkedObjects.GetCount_ISafeInterfaceList(); i < loopTo; i++)
                {
                    if (graphicallyLinkedObjects.Get_ISafeInterfaceList(i) is IGraphicalObject child)
                    {
                        MoveExcludedObjects.Add(child);
                    }
                }
            }
            
            // This mark makes AddAllTheStaggeredMovingObjectsToTheMovingList skip the object
            // later.
            ObjectDraggerUtils.SetDragState(graphicalObject, ObjectDraggerUtils.MovedObject);
            // Dragging a pin promotes its owner component from DraggableObject to
            // DragPrimaryObject; a component in any other state keeps it.
            if (graphicalObject is ISchPin pin)
            {
                ISchComponent component = pin.OwnerComponent();
                if (component is not null)
                {
                    if (ObjectDraggerUtils.GetDragState(component) == ObjectDraggerUtils.DraggableObject)
                    {
                        ObjectDraggerUtils.SetDragState(component, ObjectDraggerUtils.DragPrimaryObject);
                    }
                }
            }
        }
        else
        {
            // get the schematic's original wire list, to check whether the moving items are on top of wiring,
            // and preserve connections. If so, also add the 4 native hotspots on the wiring into play.
            if (graphicalObject is IWire)
            {
                // Wire connections are only read when the document is a sheet; otherwise no extra
                // hot spots are added.
                if (document is ISheet sheet)
                {
                    // before we changed the hotspots of the objects, see which wire connection point was on top of the object
                    int connectionCount = sheet.GetState_WireConnections().GetState_ConnectionsCount();
                    for (int k = 0; k < connectionCount; k++)
                    {
                        IConnection connection = sheet.GetState_WireConnections().GetState_Connection(k);
                        // A nonzero result from IsPointOnPolyline means the connection point lies
                        // on the wire.
                        if (((IWire)graphicalObject).IsPointOnPolyline(connection.GetState_Location(), true) != 0)
                        {
                            // found one, move out of the way
                            primaryHotSpots.AddSingleLocation(connection.GetState_Location());
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Passes each object the moved object provider returns for this document, target and selection
    /// mode through AddSingleObjectToTheMovingList, which fills primaryHotSpots and the main move
    /// list.
    /// </summary>
    public void AddAllThePrimaryMovingObjectsToTheMovingList(bool moveSelection)
    {
        foreach (IGraphicalObject primaryOrSelectedObject in providers.MovedObjectProvider().MovedObjects(document, ObjectToMove, moveSelection))
        {
            AddSingleObjectToTheMovingList(primaryOrSelectedObject);
        }
    }

    /// <summary>
    /// Scans first-level objects of the filtered types and pulls in those touching a primary hot
    /// spot, skipping objects marked MovedObject, DragExclusivelyConnectedWire or
    /// DragPrimaryObject. Because AddSingleObjectToTheMovingList adds hot spots while the scan
    /// runs, an object can match a hot spot of one added earlier in the same pass, so the result
    /// depends on iteration order. It relies on the primary objects having been added first.
    /// </summary>
    public void AddAllTheStaggeredMovingObjectsToTheMovingList()
    {        
        SchIterator iterator = new(document, TLookupDepth.eLookupFirstLevel, new TObjectSet(staggeredObjectFilter));
        foreach (IGraphicalObject graphicalObject in iterator.GetObjects<IGraphicalObject>())
        {
            int dragState = ObjectDraggerUtils.GetDragState(graphicalObject);
            if (dragState == ObjectDraggerUtils.MovedObject
                || dragState == ObjectDraggerUtils.DragExclusivelyConnectedWire
                || dragState == ObjectDraggerUtils.DragPrimaryObject)
            {
                continue;
            }

            if (ObjectHasAtLeastOneHotSpotCommonWithThePrimaryHotSpots(graphicalObject))
            {
                // Graphic primitives, symbols and parameter sets are moved along; bus entries, net
                // labels and harness parts are not added to the moving list and get connecting
                // wires or buses inserted at the shared hot spots instead.
                switch (graphicalObject.GetState_ObjectId())
                {
                    case TObjectId.eArc:
                    case TObjectId.eBezier:
                    case TObjectId.eLine:
                    case TObjectId.eSpline:
                    case TObjectId.eSymbol:
                    case TObjectId.eIEEESymbolLine:
                    case TObjectId.eParameterSet:
                    case TObjectId.eEllipticalArc:
                        AddSingleObjectToTheMovingList(graphicalObject);
                        break;
                    case TObjectId.eBusEntry:
                    case TObjectId.eNetLabel:
                    case TObjectId.eHarnessConnector:
                    case TObjectId.eHarnessEntry:
                    case TObjectId.eHarnessObject:
                        ConnectAllTheCommonHotSpotByWireOrBus(graphicalObject);
                        break;
                    default:
                        // Any other type is moved only if it is one of
                        // ObjectDraggerUtils.WireBelongObjects; the rest are ignored.
                        if (graphicalObject.GetState_ObjectId().OneOf(ObjectDraggerUtils.WireBelongObjects))
                        {
                            AddSingleObjectToTheMovingList(graphicalObject);
                        }

                        break;
                }
            }
        }
    }
    
    /// <summary>
    /// Adds extra locations to the warehouse array; a null sequence is ignored.
    /// AddGraphicalObjectAndWireConnectionsHotSpots resets that array, so locations added before it
    /// are lost.
    /// </summary>
    public void AddHotSpots(IEnumerable<TLocation> hotSpots)
    {
        if (hotSpots is null)
        {
            return;
        }

        foreach (TLocation singleLocation in hotSpots)
        {
            wareHouseHotSpotArray.AddSingleLocation(singleLocation);
        }
    }

    /// <summary>
    /// Find hot spots that cannot be moved away from (that would make objects connection with wires or busses be lost) because they are connected also to some unmoved object.
    /// </summary>
    public void AddGraphicalObjectAndWireConnectionsHotSpots(List<IGraphicalObject> graphicalObjects)
    {
        // Starts from an empty warehouse array, so each call replaces what earlier calls and
        // AddHotSpots stored.
        this.wareHouseHotSpotArray.Reset();
        
        // Find hot spots on all graphical objects
        
        foreach (IGraphicalObject graphicalObject in graphicalObjects)
        {
            wareHouseHotSpotArray.AddObjectHotSpots(graphicalObject);
        }

        // Find hot spots on all wiring objects connections
        if (this.document as ISheet is not { } sheet)
        {
            return;
        }

        int connectionCount = sheet.GetState_WireConnections().GetState_ConnectionsCount();
        for (int i = 0; i < connectionCount; i++)
        {
            IConnection connection = sheet.GetState_WireConnections().GetState_Connection(i);
            // Only connections joining three or more objects are recorded; a connection between
            // two objects is skipped.
            if (connection.GetState_ObjectsCount() >= 3)
            {
                wareHouseHotSpotArray.AddSingleLocation(connection.GetState_Location());
            }
        }
    }

    /// <summary>
    /// Splits a polyline into its axis-aligned segments, from vertex pair 1 and 2 up to the last
    /// pair, skipping zero-length and diagonal pieces; each segment records the object id and its
    /// first vertex index. With a collection given, segments go only there; with null they go to
    /// this engine's horizontal or vertical list. Example: vertices (0,0), (0,30), (40,30) give a
    /// vertical segment at index 1 and a horizontal one at index 2.
    /// </summary>
    public void AddPolyLineSegments(IBasicPolyline poly, ICollection<Segment> allSegments)
    {
        for (int i = 1, count = poly.GetState_VerticesCount(); i < count; ++i)
        {
            TLocation start = poly.GetState_Vertex(i);
            TLocation end = poly.GetState_Vertex(i + 1);
            bool isHorizontal, isVertical;
            isHorizontal = start.Y == end.Y && start.X != end.X;
            isVertical = start.X == end.X && start.Y != end.Y;
            if (!isHorizontal && !isVertical)
            {
                continue;
            }
            
            Segment segment = new(poly.GetState_ObjectId(), i, start, end);
            if (allSegments is not null)
            {
                allSegments.Add(segment);
                continue;
            }

            if (isHorizontal)
            {
                horizontalSegments.Add(segment);
            }
            else
            {
                verticalSegments.Add(segment);
            }
        }
    }
    
    /// <summary>
    /// Inserts a connecting wire of the given type at each location in tempHotSpots that is also a
    /// primary hot spot; the caller must fill tempHotSpots first.
    /// </summary>
    private void InsertConnectingWireOrBus(TObjectId objectId)
    {
        int tempHotSpotCount = tempHotSpots.GetState_Count();
        for (int j = 1; j <= tempHotSpotCount; j++)
        {
            if (primaryHotSpots.GetState_AllLocationOnHotSpot(tempHotSpots.GetState_HotSpot(j)) == 0)
            {
                continue;
            }

            InsertConnectingWireOrBus(tempHotSpots.GetState_HotSpot(j), objectId);
        }
    }

    /// <summary>
    /// Creates a zero-length four-vertex wire at location, built from a wire already passing there
    /// or from the factory object of that type, registers it in the document and marks it
    /// InsertedWireDragState. Nothing is created for a type outside WireObjectsArray, when such a
    /// wire already sits there, or when no source wire is found.
    /// </summary>
    private void InsertConnectingWireOrBus(TLocation location, TObjectId objectId)
    {
        if (!Rt_Schematic.Consts.WireObjectsArray.Contains(objectId) || WireAlreadyInsertedAtLocation(location, objectId))
        {
            return;
        }

        IWire from = GetInitialWireOrBus(location, objectId);
        if (from is null)
        {
            return;
        }

        // The source is emptied before it is replicated, so the new wire starts with no vertices
        // and gets exactly the four inserted below.
        from.SetState_VerticesCount(0);

        if (from.I_Replicate_ForgetOriginal() is not IWire wire)
        {
            return;
        }

        // A freshly generated unique id keeps the copy from sharing the id of the wire it was
        // replicated from.
        wire.SetState_UniqueId(document.GenerateUniqueID());
        document.I_RegisterInDocument(wire);
        // Four vertices all at location form the shape WireAlreadyInsertedAtLocation looks for,
        // and supply the vertex indices 1 to 3 that FindStaggeredWires uses for inserted wires.
        wire.InsertVertex(1);
        wire.InsertVertex(2);
        wire.InsertVertex(3);
        wire.InsertVertex(4);
        wire.SetState_Vertex(1, location);
        wire.SetState_Vertex(2, location);
        wire.SetState_Vertex(3, location);
        wire.SetState_Vertex(4, location);
        wire.SetState_xSizeySize();
        ObjectDraggerUtils.ClearMovedListMark(wire);
        ObjectDraggerUtils.SetDragState(wire, InsertedWireDragState);
        wire.SetEnableDraw(true);
    }

    /// <summary>
    /// Picks the source for a new connecting wire: a replica of the dragged wire if the location
    /// lies on it, else a replica of the first main move wire through the location, else the
    /// factory object for the five wire-like ids. Any other id gives null.
    /// </summary>
    private IWire GetInitialWireOrBus(TLocation location, TObjectId objectId)
    {
        if (ObjectToMove is IWire wire && wire.IsPointOnPolyline(location, true) != 0)
        {
            return wire.I_Replicate_ForgetOriginal() as IWire;
        }
        
        foreach (IWire mainMoveWire in MainMoveObjects.OfType<IWire>())
        {
            if (mainMoveWire.IsPointOnPolyline(location, true) != 0)
            {
                return mainMoveWire.I_Replicate_ForgetOriginal() as IWire;
            }
        }
        
        return objectId switch
        {
            TObjectId.eWire or TObjectId.eBus or TObjectId.eHarness or TObjectId.eSignalHarness or TObjectId.eHarnessWire =>
                ObjectsFactory.Instance.GetGlobalObject(objectId, document.GetState_UnitSystem()) as IWire,
            _ => null
        };
    }
    
    /// <summary>
    /// Count all hot spots layered on the same location as sheet objects. They can be either wires or regular schematic objects . . .
    /// </summary>
    public bool CountHotSpotsOnSheetMoreThan(IWire wire, TLocation location, int value)
    {
        // Counts warehouse hot spots at location that do not belong to wire and returns true as
        // soon as the count exceeds value. Otherwise a sheet junction of three or more objects at
        // location adds its object count. Example with value 1: one foreign hot spot alone gives
        // false, but with a three-object junction the total 1 + 3 = 4 gives true.
        int count = 0;
        int index = wareHouseHotSpotArray.GetState_AllLocationIndexCount(location);
        if (index > 0)
        {
            // Reads entries 0 through the returned count, inclusive; entries of -1 are passed
            // over.
            for (int i = 0; i <= index; i++)
            {
                int hotSpot = wareHouseHotSpotArray.GetState_AllLocationIndex(location, i);
                if (hotSpot != -1 
                    && !ObjectDraggerUtils.LocationBelongsToWire(
                        wire,
                        wareHouseHotSpotArray.GetState_HotSpotObjects(hotSpot)) && ++count > value)
                {
                    return true;
                }
            }   
        }

        // . . . also there could be a wire connection object at that location . . .
        if (document as ISheet is not { } sheet)
        {
            return false;
        }

        IConnection wireConnectionAt = sheet.GetState_WireConnections().GetConnectionAt(location);
        // Without a junction of at least three objects the answer is false, whatever count reached
        // above.
        if (wireConnectionAt is null || wireConnectionAt.GetState_ObjectsCount() < 3)
        {
            return false;
        }

        return count + wireConnectionAt.GetState_ObjectsCount() > value;
    }
    
    /// <summary>
    /// See whether wires have any primary hot spots, and also count the other ones
    /// </summary>
    public bool WireIsExclusivelyConnected(IWire aWire)
    {
        // a wire inserted to preserve connections should be moved always entirely
        if (ObjectDraggerUtils.IsWireInserted(aWire))
        {
            return false;
        }
        
        // A wire counts as exclusively connected when at least one vertex is on a primary hot spot
        // and none of its other vertices has more than one foreign hot spot or junction. Example:
        // a wire from a moving pin to a free end gives true; if that end sits on a three-object
        // junction it gives false.
        bool isExclusivelyConnected = false;
            
        int count = aWire.GetState_VerticesCount();
        for (int j = 1; j <= count; j++)
        {
            TLocation location = aWire.GetState_Vertex(j);
            if (primaryHotSpots.GetState_AllLocationOnHotSpot(location) != 0)
            {
                isExclusivelyConnected = true;
            }
            // count the other hot spots, too
            else if (CountHotSpotsOnSheetMoreThan(aWire, location, 1))
            {
                return false;
            }
        }

        return isExclusivelyConnected;
    }
    
    public bool ObjectHasAtLeastOneHotSpotCommonWithThePrimaryHotSpots(IGraphicalObject graphicalObject)
    {
        // tempHotSpots is reset here and is left holding this object's locations after the call.
        this.tempHotSpots.Reset();

        // for wires, take into account only their ending locations
        if (ObjectDraggerUtils.WireBelongObjects.Contains(graphicalObject.GetState_ObjectId()))
        {
            tempHotSpots.AddSingleLocation(graphicalObject.GetState_Location());
        }
        else
        {
            tempHotSpots.AddObjectHotSpots(graphicalObject);
        }

        // True as soon as one collected location is also a primary hot spot.
        int tempHotSpotCount = tempHotSpots.GetState_Count();
        for (int j = 1; j <= tempHotSpotCount; j++)
        {
            if (primaryHotSpots.GetState_AllLocationOnHotSpot(tempHotSpots.GetState_HotSpot(j)) != 0)
            {
                return true;
            }
        }

        return false;
    }
    
    /// <summary>
    /// Adds a vertex to the wire at each warehouse hot spot that lies on it but does not belong to
    /// it, so every such attachment point becomes a vertex. Only hot spots inside the wire's
    /// bounding rectangle are visited, and the filter returns -1 when none remain.
    /// </summary>
    public void BreakPolylineAtHotSpots(IWire wire)
    {
        BrNoParameterNoHiddenObject br = new(wire);
        TCoordRect coordRect = br.Calculate();
        int hsIdx = wareHouseHotSpotArray.SetState_HotSpotFilter(coordRect);
        while (hsIdx != -1)
        {
            TLocation hotspotLocation = wareHouseHotSpotArray.GetState_HotSpot(hsIdx);
            int polyInsertVertix = wire.IsPointOnPolyline(hotspotLocation, true);
            if (polyInsertVertix != 0 && !ObjectDraggerUtils.LocationBelongsToWire(wire, wareHouseHotSpotArray.GetState_HotSpotObjects(hsIdx)))
            {
                // The new vertex goes in at the returned index plus one and takes the hot spot's
                // location.
                wire.InsertVertex(polyInsertVertix + 1);
                wire.SetState_Vertex(polyInsertVertix + 1, hotspotLocation);
            }
            hsIdx = wareHouseHotSpotArray.GetState_HotSpotFilterNext();
        }
    }
    
    /// <summary>
    /// Chooses the wire type per kind of hot spot: net labels, bus entries and harness connectors
    /// and entries get wires at their non-bus hot spots, buses at bus hot spots and harnesses at
    /// harness hot spots; harness objects get signal harnesses; any other object gets plain wires
    /// at all its hot spots. tempHotSpots is reset before each pass because
    /// InsertConnectingWireOrBus reads the whole array.
    /// </summary>
    public void ConnectAllTheCommonHotSpotByWireOrBus(IGraphicalObject graphicalObject)
    {
        if (graphicalObject.GetState_ObjectId().OneOf(TObjectId.eNetLabel, TObjectId.eBusEntry, TObjectId.eHarnessConnector, TObjectId.eHarnessEntry))
        {
            tempHotSpots.Reset();
            tempHotSpots.AddObjectHotSpots_NoBusObject(graphicalObject);
            InsertConnectingWireOrBus(TObjectId.eWire);
            
            tempHotSpots.Reset();
            tempHotSpots.AddObjectHotSpots_OnlyBusObject(graphicalObject);
            InsertConnectingWireOrBus(TObjectId.eBus);
            
            tempHotSpots.Reset();
            tempHotSpots.AddObjectHotSpots_OnlyHarnessObject(graphicalObject);
            InsertConnectingWireOrBus(TObjectId.eHarness);
        }
        else if (graphicalObject.GetState_ObjectId().OneOf(TObjectId.eHarnessObject))
        {
            tempHotSpots.Reset();
            tempHotSpots.AddObjectHotSpots_NoBusObject(graphicalObject);
            InsertConnectingWireOrBus(TObjectId.eSignalHarness);
        }
        else
        {
            tempHotSpots.Reset();
            tempHotSpots.AddObjectHotSpots(graphicalObject);
            InsertConnectingWireOrBus(TObjectId.eWire);
        }
    }

    /// <summary>
    /// A vertex counts as used when either the moved item list or the grouping provider already
    /// holds it, which keeps FindStaggeredWires from recording it twice.
    /// </summary>
    private bool LocationAlreadyUsed(IWire wire, int index)
    {
        return NativeMovedItemList.IsLocationAlreadyUsed(wire, index) ||
               providers.NetGroupingProvider().IsLocationAlreadyUsed(wire, index);
    }

    /// <summary>
    /// Recognises a wire made earlier by InsertConnectingWireOrBus at the same location: an
    /// inserted wire of the given type with exactly four vertices, all at location. This stops a
    /// second connecting wire from being made when several objects share a hot spot.
    /// </summary>
    private bool WireAlreadyInsertedAtLocation(TLocation location, TObjectId objectId)
    {
        SchIterator iterator = new(document, TLookupDepth.eLookupFirstLevel, objectId);
        foreach (IGraphicalObject collectObject in iterator.GetObjects<IGraphicalObject>())
        {
            if (collectObject is not IWire existingWire)
            {
                continue;
            }

            if (ObjectDraggerUtils.IsWireInserted(existingWire)
                && existingWire.GetState_VerticesCount() == 4
                && GeometryUtils.LocationsEqual(existingWire.GetState_Vertex(1), location)
                && GeometryUtils.LocationsEqual(existingWire.GetState_Vertex(2), location)
                && GeometryUtils.LocationsEqual(existingWire.GetState_Vertex(3), location)
                && GeometryUtils.LocationsEqual(existingWire.GetState_Vertex(4), location))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Yields the primary hot spots lazily, so an enumeration reads the array as it is at each
    /// step.
    /// </summary>
    private IEnumerable<TLocation> GetPrimaryLocations()
    {
        int count = primaryHotSpots.GetState_Count();

        // This loop reads from 1 up to count, like the other loops here.
        for (int i = 1; i <= count; i++)
        {
            yield return primaryHotSpots.GetState_HotSpot(i);
        }
    }

    /// <summary>
    /// Hands WireIsExclusivelyConnected to the grouping provider as its predicate; that method
    /// reads primaryHotSpots and the warehouse array, so both should be filled first.
    /// </summary>
    public void FindLocationsForOffsetCalculation()
    {
        providers.NetGroupingProvider.Invoke().InitializeForOffsetCalculation(WireIsExclusivelyConnected);
    }

    /// <summary>
    /// Inserts two vertices beside each anchored end: a vertex off the primary hot spots with more
    /// than one foreign hot spot, next to a vertex on them. The first pass handles an anchored
    /// vertex before a moving one, the second an anchored vertex after one. Inserted wires and
    /// schematic block objects are left alone.
    /// </summary>
    public void ExtendVerticesForStagger(
        DocumentWiresContext documentWires,
        IWire wire)
    {
        if (ObjectDraggerUtils.IsWireInserted(wire) || wire.GetState_IsSchematicBlockObject())
        {
            return;
        }
        
        for (int i = 2; i <= wire.GetState_VerticesCount(); i++)
        {
            if (primaryHotSpots.GetState_AllLocationOnHotSpot(wire.GetState_Vertex(i)) != 0 &&
                primaryHotSpots.GetState_AllLocationOnHotSpot(wire.GetState_Vertex(i - 1)) == 0 &&
                CountHotSpotsOnSheetMoreThan(wire, wire.GetState_Vertex(i - 1), 1))
            {
                // Both vertices go in at i - 1, pushing the anchored vertex to i + 1 and the
                // moving one to i + 2; adding 2 plus the loop increment resumes with the moving
                // vertex and its successor, so the pair is not matched again.
                wire.InsertVertex(i - 1);
                wire.InsertVertex(i - 1);
                i += 2;
            }
        }

        // The loop bound is read each pass, so vertices inserted here are included in the walk.
        for (int i = 1; i < wire.GetState_VerticesCount(); i++)
        {
            if (primaryHotSpots.GetState_AllLocationOnHotSpot(wire.GetState_Vertex(i)) != 0 &&
                primaryHotSpots.GetState_AllLocationOnHotSpot(wire.GetState_Vertex(i + 1)) == 0 &&
                CountHotSpotsOnSheetMoreThan(wire, wire.GetState_Vertex(i + 1), 1))
            {
                // The anchored vertex moves to i + 3, where the next pair starts; being off the
                // primary hot spots, it cannot match again.
                wire.InsertVertex(i + 1);
                wire.InsertVertex(i + 1);
                i += 2;
            }
        }
    }
    
    /// <summary>
    /// Wraps the indexed wire in a NativeStaggeredWire, with its half-bend capability checked
    /// against the document wires, and registers it with the grouping provider.
    /// </summary>
    public void AddStaggeredWire(DocumentWiresContext documentWires, StaggerIndexedWire indexedWire)
    {
        bool isHalfBendable = WireHalfBendFunctionality.CheckIsWireHalfBendable(documentWires, indexedWire.WireToBeChanged);
        providers.NetGroupingProvider().AddStaggeredWire(new NativeStaggeredWire(this, indexedWire, isHalfBendable));
    }
    
    public bool IsAllStaggeredReset(string groupName)
    {
        return providers.NetGroupingProvider().IsAllStaggeredReset(groupName);
    }
    
 
    /// <summary>
    /// Records each vertex on a primary hot spot as a moved item and, unless the wire is
    /// exclusively connected, registers staggered entries for the free neighbours on either side; a
    /// neighbour already used or itself moving gets none. addToLists is called once if any vertex
    /// moved. Inserted connecting wires take a fixed layout instead: vertex 1 moves, with index 3,
    /// corresponding vertex 2 and end vertex 3.
    /// </summary>
    public void FindStaggeredWires(DocumentWiresContext documentWires, IWire wire)
    {
        if (ObjectDraggerUtils.IsWireInserted(wire))
        {
            int hotSpot = primaryHotSpots.GetState_AllLocationOnHotSpot(wire.GetState_Vertex(1));
            NativeMovedItemList.AddLocation(new NativeMovedItem(wire, 1, primaryHotSpots, hotSpot, false));
            AddStaggeredWire(documentWires, new StaggerIndexedWire(wire, 3, 2, 3, 1, primaryHotSpots, hotSpot, false));
            addToLists?.Invoke(wire);

            return;
        }
        
        bool anyPointMoved = false;
        bool exclusivelyConnected = WireIsExclusivelyConnected(wire);
        int vertices = wire.GetState_VerticesCount();
        for (int i = 1; i <= vertices; i++)
        {
            if (LocationAlreadyUsed(wire, i))
            {
                continue;
            }

            int hotSpotIndex = primaryHotSpots.GetState_AllLocationOnHotSpot(wire.GetState_Vertex(i));
            if (hotSpotIndex == 0)
            {
                continue;
            }

            NativeMovedItemList.AddLocation(new NativeMovedItem(wire, i, primaryHotSpots, hotSpotIndex, exclusivelyConnected));
            anyPointMoved = true;
            // Exclusively connected wires only record moved items; no staggered entry is added for
            // them.
            if (exclusivelyConnected)
            {
                continue;
            }
            
            // Forward neighbour: vertex i + 1 exists, is not yet used and is not moving.
            if (i < wire.GetState_VerticesCount() && !LocationAlreadyUsed(wire, i + 1) && primaryHotSpots.GetState_AllLocationOnHotSpot(wire.GetState_Vertex(i + 1)) == 0)
            {
                int correspondingVertex = i + 1;
                int endVertex = i + 2;
                int index;
                // When vertices i + 1 and i + 2 coincide, i + 2 is the end vertex and i + 3 the
                // index; otherwise the index is i + 2, or 0 past the last vertex, and the end
                // vertex is 0. Example on a five-vertex wire with i = 1: equal vertices 2 and 3
                // give index 4 and end 3, distinct ones give index 3 and end 0.
                if (GeometryUtils.LocationsEqual(wire.GetState_Vertex(correspondingVertex), wire.GetState_Vertex(endVertex)))
                {
                    index = i + 3;
                }
                else
                {
                    index = endVertex <= wire.GetState_VerticesCount() ? endVertex : 0;
                    endVertex = 0;
                }

                bool index3;
                // The flag is set when the neighbour has more than one foreign hot spot and three
                // or more segments meet at vertex i + 3; HasTJunction gives false for an index
                // outside the wire.
                if (CountHotSpotsOnSheetMoreThan(wire, wire.GetState_Vertex(i + 1), 1) && HasTJunction(wire, i + 3))
                {
                    index3 = true;
                }
                else
                {
                    index3 = false;
                }

                AddStaggeredWire(documentWires, new StaggerIndexedWire(wire, index, correspondingVertex, endVertex, i, primaryHotSpots, hotSpotIndex, index3));
            }

            // Backward neighbour, mirrored: skipped for the first vertex or when vertex i - 1 is
            // used or moving.
            if (i <= 1 || LocationAlreadyUsed(wire, i - 1) || primaryHotSpots.GetState_AllLocationOnHotSpot(wire.GetState_Vertex(i - 1)) != 0)
            {
                continue;
            }
            
            int correspondingVertexPrev = i - 1;
            int endVertexPrev = i - 2;
            int indexPrev;
            // Same choice downwards: coinciding i - 1 and i - 2 give index i - 3 and end i - 2;
            // otherwise the index is i - 2, or 0 if negative, and the end vertex is 0.
            if (GeometryUtils.LocationsEqual(wire.GetState_Vertex(correspondingVertexPrev), wire.GetState_Vertex(endVertexPrev)))
            {
                indexPrev = i - 3;
            }
            else
            {
                indexPrev = endVertexPrev >= 0 ? endVertexPrev : 0;
                endVertexPrev = 0;
            }

            bool index3b;
            if (CountHotSpotsOnSheetMoreThan(wire, wire.GetState_Vertex(i - 1), 1) && HasTJunction(wire, i - 3))
            {
                index3b = true;
            }
            else
            {
                index3b = false;
            }

            AddStaggeredWire(documentWires, new StaggerIndexedWire(wire, indexPrev, correspondingVertexPrev, endVertexPrev, i, primaryHotSpots, hotSpotIndex, index3b));
        }

        // The wire is reported once, after all its vertices, and only when at least one vertex was
        // recorded.
        if (anyPointMoved)
        {
            addToLists?.Invoke(wire);
        }
    }

    /// <summary>
    /// Clears only the engine's own segment lists, not collections passed to AddPolyLineSegments.
    /// </summary>
    public void ResetSegments()
    {
        horizontalSegments.Clear();
        verticalSegments.Clear();
    }

    /// <summary>
    /// Counts segments of sourceList whose line contains location, continuing from the shared
    /// count, and returns true once the count reaches 3.
    /// </summary>
    private bool GetSegmentsAtLocationFromList(List<Segment> sourceList, TLocation location, ref int count)
    {
        IEnumerable<Segment> relevantSegments = sourceList.Where(segment => GeometryUtils.LocationOnLine(segment.StartLocation, segment.EndLocation, location));
        foreach (Segment s in relevantSegments)
        {
            if (++count >= 3)
            {
                return true;
            }
        }

        return false;
    }
    
    private bool ThreeOrMoreSegmentsAtLocation(TLocation location)
    {
        int count = 0;
        // count is shared, so horizontal and vertical hits add up: two horizontal and one vertical
        // segment through a point reach 3, and the vertical list is not scanned once the
        // horizontal one has reached 3.
        return GetSegmentsAtLocationFromList(horizontalSegments, location, ref count) ||
               GetSegmentsAtLocationFromList(verticalSegments, location, ref count);
    }
    
    /// <summary>
    /// True when three or more stored segments pass through the given vertex; inserted wires and
    /// indices outside 1 to the vertex count give false. It depends on segments added by
    /// AddPolyLineSegments with no target collection.
    /// </summary>
    private bool HasTJunction(IWire wire, int vertex)
    {
        if (ObjectDraggerUtils.IsWireInserted(wire))
        {
            return false;
        }
        if (vertex <= 0 || vertex > wire.GetState_VerticesCount())
        {
            return false;
        }
        return ThreeOrMoreSegmentsAtLocation(wire.GetState_Vertex(vertex));
    }
}
