/*
 * Extension helpers over the PCB API that turn board, group, net and component iterators into
 * finished lists, resolve union (accordion) objects by union index, collect copper connected to a
 * primitive, rotate primitives, and test whether tracks, arcs, pads and vias meet at their
 * endpoints. Every iterator-based query runs inside a using block and calls ToList, so the list is
 * complete before the wrapper destroys its iterator. Temporary groups returned by the board's
 * copper connectivity queries have their members copied out, and the group itself is then
 * destroyed in a finally block.
 */
using Basic;
using PCB;
using PCBInterfaces;
using RT_PCB;

namespace Melnotro.Plugins.ReuseTopology;

internal static class PcbExtensions
{
    /// <summary>
    /// The caller owns the returned wrapper and has to dispose it so the underlying iterator is
    /// destroyed.
    /// </summary>
    public static GroupIteratorWrapper GetIterator(this IPCB_Group group)
    {
        return new GroupIteratorWrapper(group);
    }
    public static BoardIteratorWrapper GetIterator(this IPCB_Board board)
    {
        return new(board);
    }

    public static IEnumerable<IPCB_Primitive> GetPrimitives(this IPCB_Group group)
    {
        using GroupIteratorWrapper iterator = group.GetIterator();
        // ToList runs the whole iteration here; returning the lazy sequence would let the using
        // block destroy the iterator before the caller enumerates.
        return iterator.AsEnumerable().ToList();
    }

    public static IEnumerable<IPCB_Pad> GetPads(this IPCB_Component component)
    {
        using GroupIteratorWrapper iterator = component.GetIterator();
        // A component is iterated as a group, and members are filtered by object ID before the
        // cast so Cast only ever sees pads.
        return iterator.Where(x => x.GetState_ObjectID() == TObjectId.ePadObject).Cast<IPCB_Pad>().ToList();
    }
    public static IEnumerable<IPCB_Net> GetNets(this IPCB_Component component)
    {
        // Pads with no net are skipped, and Distinct collapses pads on the same net so each net is
        // listed once.
        return component.GetPads().Where(x => x.GetState_Net() != null).Select(x => x.GetState_Net()).Distinct().ToList();
    }

    public static IEnumerable<IPCB_Pad> GetPads(this IPCB_Net net)
    {
        using GroupIteratorWrapper iterator = net.GetIterator();
        // The same pad filter as the component overload, applied to the members of a net.
        return iterator.Where(x => x.GetState_ObjectID() == TObjectId.ePadObject).Cast<IPCB_Pad>().ToList();
    }

    public static IEnumerable<IPCB_Primitive> GetPrimitives(this IPCB_Accordion accordion)
    {
        var result = new List<IPCB_Primitive>();
        // Indexed access to member primitives needs the IPCB_Accordion2 interface; entries are
        // read for indexes 0 to count-1 in order.
        var accordionEx = accordion as IPCB_Accordion2;
        int count = accordionEx.PrimListCount();
        for (int i = 0; i < count; i++)
        {
            result.Add(accordionEx.PrimListAt(i));
        }
        return result;
    }

    public static IEnumerable<IPCB_Accordion> GetAccordions(this IPCB_Net net)
    {
        // A set is used because many primitives of one net share the same union index and would
        // otherwise add the same accordion repeatedly.
        var result = new HashSet<IPCB_Accordion>();

        var unionManager = net.GetState_Board() as IPCB_BoardUnionManager;
        using (GroupIteratorWrapper iterator = net.GetIterator())
        {

            // Union index 0 is skipped and treated here as meaning no union.
            foreach (var primitive in iterator.Where(x => x.GetState_UnionIndex() != 0))
            {
                // Indexes whose union is not an accordion resolve to null and are ignored.
                var accordion = unionManager.GetSmartUnionByIndex(primitive.GetState_UnionIndex()) as IPCB_Accordion;
                if (accordion != null)
                {
                    result.Add(accordion);
                }
            }
        }
        return result.ToList();
    }
    public static IEnumerable<IPCB_Accordion> GetAccordions(this IPCB_Board board, IEnumerable<int> unionIndexes)
    {
        var result = new HashSet<IPCB_Accordion>();

        // Union lookups go through the board's union-manager interface; repeated indexes collapse
        // in the set and non-accordion unions are dropped.
        var unionManager = board as IPCB_BoardUnionManager;
        foreach (var unionIndex in unionIndexes)
        {
            var accordion = unionManager.GetSmartUnionByIndex(unionIndex) as IPCB_Accordion;
            if (accordion != null)
            {
                result.Add(accordion);
            }
        }
        return result.ToList();
    }

    public static IEnumerable<IPCB_Polygon> GetPolys(this IPCB_Net net)
    {
        // A null net gives an empty sequence instead of throwing.
        if (net == null)
        {
            return Enumerable.Empty<IPCB_Polygon>();
        }
        using BoardIteratorWrapper iterator = net.GetState_Board().GetIterator();
        // Polygons are found by scanning every board object and keeping polygon objects whose net
        // is this exact net object, so the cost grows with the size of the board.
        return iterator.Where(x => x.GetState_ObjectID() == TObjectId.ePolyObject
                                         && x.GetState_Net() == net).Cast<IPCB_Polygon>().ToList();
    }

    public static IEnumerable<IPCB_Component> GetComponents(this IPCB_Net net)
    {
        // Only pads that sit inside a component contribute; free pads are skipped, and Distinct
        // lists each component once.
        return net.GetPads().Where(x => x.GetState_InComponent()).Select(x => x.GetState_Component()).Distinct().ToList();
    }

    public static bool ContainsPoint(this IPCB_Primitive pcbPrimitive, int x, int y)
    {
        TCoordRect rect = pcbPrimitive.BoundingRectangle();
        // The test uses the bounding rectangle with its edges included, so a point inside the box
        // but outside the real shape still counts; e.g. box (0,0)-(10,10) contains (10,5).
        return rect.x1 <= x && x <= rect.x2 && rect.y1 <= y && y <= rect.y2;
    }

    public static IEnumerable<IPCB_Primitive> GetSelectedObjects(this IPCB_Board board, Func<IPCB_Primitive, bool> filter = null)
    {
        // Selected objects are read by index, the optional filter decides which to keep (a null
        // filter keeps all), and the set drops any repeats.
        var result = new HashSet<IPCB_Primitive>();
        int count = board.GetState_SelectecObjectCount();
        for (int i = 0; i < count; i++)
        {
            var pcbPrimitive = board.GetState_SelectecObject(i);
            if (pcbPrimitive.GetState_ObjectID() == TObjectId.ePadObject)
            {
                pcbPrimitive = pcbPrimitive as IPCB_Pad;
            }
            if (filter == null || filter(pcbPrimitive))
            {
                result.Add(board.GetState_SelectecObject(i));
            }
        }
        return result;
    }

    #region getPrimitives
    public static IEnumerable<IPCB_Primitive> GetPrimsConnectedByCopper(this IPCB_Primitive prim)
    {
        var result = new List<IPCB_Primitive>();
        // Connectivity queries belong to the board's IPCB_PrimPrim interface; a board without it
        // yields an empty list.
        var board = prim.GetState_Board() as IPCB_PrimPrim;
        if (board == null)
        {
            return result;
        }
        // The query returns a temporary group that this method owns. Its members are copied into
        // the result, and the group is destroyed in finally so it is freed even if iteration
        // throws.
        IPCB_Group bondedPrims = board.GetPrimsConnectedByCopper(prim);
        if (bondedPrims != null)
        {
            try
            {
                HashSet<IPCB_Primitive> primitives = new(bondedPrims.GetPrimitives());
                foreach (var item in bondedPrims.GetPrimitives())
                {
                    result.Add(item);
                }
            }
            finally
            {
                IPCB_Primitive primitiveToDestroy = bondedPrims;
                GlobalVars.PCBServer.DestroyPCBObject(ref primitiveToDestroy);
            }
        }
        return result;
    }

    public static IEnumerable<IPCB_Primitive> GetCopperBetweenPads(this IPCB_Pad pad, IPCB_Pad otherPad)
    {
        var result = new List<IPCB_Primitive>();
        var board = pad.GetState_Board() as IPCB_PrimPrim;
        if (board == null)
        {
            return result;
        }
        // The same ownership pattern as the connected-copper query, but only the members that
        // IsCopperPrim accepts are kept from the group found between the two pads.
        IPCB_Group copperJoin = board.GetCopperPrimsBetweenPad(pad, otherPad);
        if (copperJoin != null)
        {
            try
            {
                HashSet<IPCB_Primitive> primitives = new(copperJoin.GetPrimitives());
                foreach (var item in copperJoin.GetPrimitives())
                {
                    if (item.IsCopperPrim())
                    {
                        result.Add(item);
                    }
                }
            }
            finally
            {
                IPCB_Primitive primitiveToDestroy = copperJoin;
                GlobalVars.PCBServer.DestroyPCBObject(ref primitiveToDestroy);
            }
        }
        return result;
    }
    #endregion
    public static IEnumerable<IPCB_PlacementGrid> GetPlacementGrids(this IPCB_Board board)
    {
        // A board that is not IPCB_Board2, or one with no grid manager, gives an empty sequence.
        var gridManager = (board as IPCB_Board2)?.GetState_GridManager(); //已经可以判断是否为null
        if (gridManager == null)
        {
            return Enumerable.Empty<IPCB_PlacementGrid>();
        }

        var result = new List<IPCB_PlacementGrid>();
        var gridIterator = gridManager.CreatePlacementGridIterator();
        // The grid iterator is walked from First until Next returns null, collecting every
        // placement grid in order.
        var grid = gridIterator.First();
        while (grid != null)
        {
            result.Add(grid);
            grid = gridIterator.Next();
        }
        return result;
    }

    #region Poly Prim
    public static bool IsPolyConnectPad(this IPCB_Polygon poly, IPCB_Pad prim)
    {
        var polyNet = poly.GetState_Net();
        // A polygon connects a pad only when the polygon has a net, the pad is on that same net
        // object, and the polygon's hit test reports the pad; a polygon with no net never
        // connects.
        return polyNet != null && polyNet == prim.GetState_Net() && poly.GetState_HitPrimitive(prim);
    }
    #endregion

    /// <summary>
    /// A primitive counts as selected when it is selected itself, or when its union index resolves
    /// to an accordion that is selected.
    /// </summary>
    public static bool IsPrimInSelection(this IPCB_Primitive prim)
    {
        if (prim.GetState_Selected())
        {
            return true;
        }
        var unionManager = prim.GetState_Board() as IPCB_BoardUnionManager;
        if (unionManager != null)
        {
            var accordion = unionManager.GetSmartUnionByIndex(prim.GetState_UnionIndex()) as IPCB_Accordion;
            if (accordion != null && accordion.GetState_Selected())
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Each known object type is cast to its own interface so the matching RotateAroundXY runs
    /// about (cx, cy); the ?. skips the call if that cast fails.
    /// </summary>
    public static void RotateAroundByXY(this IPCB_Primitive prim, int cx, int cy, double angle)
    {
        var primObjId = prim.GetState_ObjectID();
        switch (primObjId)
        {
            case TObjectId.eComponentObject:
                (prim as IPCB_Component)?.RotateAroundXY(cx, cy, angle);
                break;
            case TObjectId.eTrackObject:
                (prim as IPCB_Track)?.RotateAroundXY(cx, cy, angle);
                break;
            case TObjectId.eArcObject:
                (prim as IPCB_Arc)?.RotateAroundXY(cx, cy, angle);
                break;
            case TObjectId.ePadObject:
                (prim as IPCB_Pad)?.RotateAroundXY(cx, cy, angle);
                break;
            case TObjectId.eViaObject:
                (prim as IPCB_Via)?.RotateAroundXY(cx, cy, angle);
                break;
            case TObjectId.eRegionObject:
                (prim as IPCB_Region)?.RotateAroundXY(cx, cy, angle);
                break;
            case TObjectId.ePolyObject:
                (prim as IPCB_Polygon)?.RotateAroundXY(cx, cy, angle);
                // After the polygon itself turns, each member primitive is rotated through
                // recursion by the same centre and angle.
                foreach (var primInPoly in (prim as IPCB_Group).GetPrimitives())
                {
                    RotateAroundByXY(primInPoly, cx, cy, angle);
                }
                break;
            case TObjectId.eFillObject:
                (prim as IPCB_Fill)?.RotateAroundXY(cx, cy, angle);
                break;
            default:
                // Unlisted object types are rotated only when they are smart union objects;
                // anything else is left unchanged.
                if (prim is IPCB_SmartUnionObject)
                {
                    (prim as IPCB_SmartUnionObject)?.RotateAroundXY(cx, cy, angle);
                }
                break;
        }
    }
    #region Track And Arc
    public static bool IsPrimTouch(this IPCB_Primitive primitive, IPCB_Primitive otherPrimitive)
    {
        // The touch test needs the IPCB_Primitive3 interface, so the primitive is cast to it
        // before asking.
        return (primitive as IPCB_Primitive3).PrimitivesTouch(otherPrimitive);
    }
    static TCoordPoint CreateCoordPoint(int x, int y)
    {
        return new TCoordPoint
        {
            x = x,
            y = y
        };
    }
    /// <summary>
    /// Points match when both coordinate differences are under 100 units, so nearly coincident ends
    /// count as joined; e.g. (0,0) and (99,-99) match, while (0,0) and (100,0) do not.
    /// </summary>
    static bool SamePoint(TCoordPoint p1, TCoordPoint p2) => Math.Abs(p1.x - p2.x) < 100 && Math.Abs(p1.y - p2.y) < 100;
    public static TCoordPoint GetStartPoint(this IPCB_Track track)
    {
        return CreateCoordPoint(track.GetState_X1(), track.GetState_Y1());
    }
    public static TCoordPoint GetEndPoint(this IPCB_Track track)
    {
        return CreateCoordPoint(track.GetState_X2(), track.GetState_Y2());
    }

    public static TCoordPoint GetStartPoint(this IPCB_Arc arc)
    {
        return CreateCoordPoint(arc.GetState_StartX(), arc.GetState_StartY());
    }
    public static TCoordPoint GetEndPoint(this IPCB_Arc arc)
    {
        return CreateCoordPoint(arc.GetState_EndX(), arc.GetState_EndY());
    }
    public static bool IsTrackConnectAtEndpoint(this IPCB_Track track, IPCB_Track otherTrack)
    {
        // A track is never reported as connected to itself; otherwise any of the four endpoint
        // pairings within tolerance counts.
        if (track == otherTrack)
        {
            return false;
        }
        var trackStart = track.GetStartPoint();
        var trackEnd = track.GetEndPoint();
        var otherTrackStart = otherTrack.GetStartPoint();
        var otherTrackEnd = otherTrack.GetEndPoint();

        return SamePoint(trackStart, otherTrackStart) || SamePoint(trackStart, otherTrackEnd)
            || SamePoint(trackEnd, otherTrackStart) || SamePoint(trackEnd, otherTrackEnd);
    }
    public static bool IsTrackConnectAtEndpoint(this IPCB_Track track, IPCB_Arc arc)
    {
        // Any of the four pairings between the track ends and the arc ends counts as a connection.
        var trackStart = track.GetStartPoint();
        var trackEnd = track.GetEndPoint();
        var otherTrackStart = arc.GetStartPoint();
        var otherTrackEnd = arc.GetEndPoint();

        return SamePoint(trackStart, otherTrackStart) || SamePoint(trackStart, otherTrackEnd)
                || SamePoint(trackEnd, otherTrackStart) || SamePoint(trackEnd, otherTrackEnd);
    }
    public static bool IsTrackConnectAtEndpoint(this IPCB_Track track, IPCB_Pad pad)
    {
        var trackStart = track.GetStartPoint();
        var trackEnd = track.GetEndPoint();
        // Only the pad's centre location is compared with the track ends, within the SamePoint
        // tolerance.
        var otherTrack = CreateCoordPoint(pad.GetState_XLocation(), pad.GetState_YLocation());
        return SamePoint(trackStart, otherTrack) || SamePoint(trackEnd, otherTrack);
    }
    public static bool IsTrackConnectAtEndpoint(this IPCB_Track track, IPCB_Via via)
    {
        var trackStart = track.GetStartPoint();
        var trackEnd = track.GetEndPoint();
        // As with pads, only the via's centre is compared with the two track ends.
        var otherTrack = CreateCoordPoint(via.GetState_XLocation(), via.GetState_YLocation());
        return SamePoint(trackStart, otherTrack) || SamePoint(trackEnd, otherTrack);
    }

    public static bool IsArcConnectAtEndpoint(this IPCB_Arc arc, IPCB_Arc otherArc)
    {
        // An arc is never reported as connected to itself.
        if (arc == otherArc)
        {
            return false;
        }
        var arcStart = arc.GetStartPoint();
        var arcEnd = arc.GetEndPoint();
        var otherTrackStart = otherArc.GetStartPoint();
        var otherTrackEnd = otherArc.GetEndPoint();
        return SamePoint(arcStart, otherTrackStart) || SamePoint(arcStart, otherTrackEnd)
            || SamePoint(arcEnd, otherTrackStart) || SamePoint(arcEnd, otherTrackEnd);
    }
    /// <summary>
    /// A track-arc connection is symmetric, so this delegates to the track overload.
    /// </summary>
    public static bool IsArcConnectAtEndpoint(this IPCB_Arc arc, IPCB_Track track) => track.IsTrackConnectAtEndpoint(arc);

    public static bool IsArcConnectAtEndpoint(this IPCB_Arc arc, IPCB_Pad pad)
    {
        var arcStart = arc.GetStartPoint();
        var arcEnd = arc.GetEndPoint();
        // Only the pad's centre location is compared with the arc ends.
        var otherArc = CreateCoordPoint(pad.GetState_XLocation(), pad.GetState_YLocation());
        return SamePoint(arcStart, otherArc) || SamePoint(arcEnd, otherArc);
    }
    public static bool IsArcConnectAtEndpoint(this IPCB_Arc arc, IPCB_Via via)
    {
        var arcStart = arc.GetStartPoint();
        var arcEnd = arc.GetEndPoint();
        // Only the via's centre location is compared with the arc ends.
        var otherArc = CreateCoordPoint(via.GetState_XLocation(), via.GetState_YLocation());
        return SamePoint(arcStart, otherArc) || SamePoint(arcEnd, otherArc);
    }

    public static bool IsPrimConnectAtEndpoint(this IPCB_Primitive primitive, IPCB_Primitive otherPrimitive)
    {
        // Dispatch depends on the object IDs of both sides; a track or arc first is matched
        // against a track, arc, pad or via second, and any other pairing returns false.
        var primObjId = primitive.GetState_ObjectID();
        var otherPrimObjId = otherPrimitive.GetState_ObjectID();

        if (primObjId == TObjectId.eTrackObject)
        {
            var track = primitive as IPCB_Track;
            if (otherPrimObjId == TObjectId.eTrackObject)
            {
                return track.IsTrackConnectAtEndpoint(otherPrimitive as IPCB_Track);
            }
            if (otherPrimObjId == TObjectId.eArcObject)
            {
                return track.IsTrackConnectAtEndpoint(otherPrimitive as IPCB_Arc);
            }
            if (otherPrimObjId == TObjectId.ePadObject)
            {
                return track.IsTrackConnectAtEndpoint(otherPrimitive as IPCB_Pad);
            }
            if (otherPrimObjId == TObjectId.eViaObject)
            {
                return track.IsTrackConnectAtEndpoint(otherPrimitive as IPCB_Via);
            }
        }
        else if (primObjId == TObjectId.eArcObject)
        {
            var arc = primitive as IPCB_Arc;
            if (otherPrimObjId == TObjectId.eTrackObject)
            {
                return arc.IsArcConnectAtEndpoint(otherPrimitive as IPCB_Track);
            }
            else if (otherPrimObjId == TObjectId.eArcObject)
            {
                return arc.IsArcConnectAtEndpoint(otherPrimitive as IPCB_Arc);
            }
            else if (otherPrimObjId == TObjectId.ePadObject)
            {
                return arc.IsArcConnectAtEndpoint(otherPrimitive as IPCB_Pad);
            }
            else if (otherPrimObjId == TObjectId.eViaObject)
            {
                return arc.IsArcConnectAtEndpoint(otherPrimitive as IPCB_Via);
            }
        }
        else if (otherPrimObjId == TObjectId.eTrackObject || otherPrimObjId == TObjectId.eArcObject)
        {
            // When only the second side is a track or arc, the arguments are swapped, so a pad or
            // via against a track gives the same answer as the reverse call.
            return IsPrimConnectAtEndpoint(otherPrimitive, primitive);
        }
        return false;
    }
    #endregion

    public static bool IsCopperPrim(this IPCB_Primitive primitive)
    {
        // The set is built on each call; only arcs, tracks, fills, vias, pads and regions can
        // qualify at all.
        HashSet<TObjectId> copperObjIds = new()
        {
            TObjectId.eArcObject, TObjectId.eTrackObject, TObjectId.eFillObject, TObjectId.eViaObject, TObjectId.ePadObject, TObjectId.eRegionObject
            //铺铜和Split Plane有联合体与Component都无法获取对应的ObjId，只通过layer判断
        };
        var primObjId = primitive.GetState_ObjectID();
        if (!copperObjIds.Contains(primObjId))
        {
            return false;
        }
        var layer = primitive.GetState_Layer();
        // Any layer whose enum value lies between eTopLayer and eBottomLayer inclusive counts as
        // copper.
        if (layer >= TV6_Layer.eTopLayer && layer <= TV6_Layer.eBottomLayer)
        {
            return true;
        }
        if (layer == TV6_Layer.eMultiLayer)
        {
            // On the multi layer only pads and vias count; any other object there fails the test.
            if (primObjId == TObjectId.ePadObject
                || primObjId == TObjectId.eViaObject)
            {
                return true;
            }
        }

        return false;
    }
}
