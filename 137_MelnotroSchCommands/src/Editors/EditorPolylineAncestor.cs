/*
 * Places a polyline or wire one point at a time, lets the user edit each point, and decides after
 * each point whether to keep going. PlaceAllPointsAsync repeats two steps: it raises the vertex
 * count and edits the newest vertex, then CheckToEndPolyLinePointPlacement decides whether to
 * continue. When the point editor answers Pending, a click callback takes over and repeats the
 * same steps through PlacementCompleted. Placement ends on abort or failure, or when any point
 * after the first lands on a document hot spot, a hot-spot line or an entry container.
 */
using Melnotro.Edp.Interfaces;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.Utils;
using Basic;
using Rt_Schematic;
using RT_ClientServerInterface;
using RT_SchDataModel;
using RT_SchInteractive;
using RT_Workspace;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.Commands.Editors;

public class EditorPolylineAncestor : EditorPolygon
{
    private readonly IHotSpotArrayFactory hotSpotArrayFactory;

    private readonly IPreferences preferences;

    /// <summary>
    /// Its placement mode may be switched to auto for one placement and is restored in
    /// TerminateEditing. It is toggled after every point that continues the line.
    /// </summary>
    private readonly IWirerManager wirerManager;

    public EditorPolylineAncestor(IHotSpotArrayFactory hotSpotArrayFactory, IPreferences preferences,
        IWirerManager wirerManager)
    {
        this.hotSpotArrayFactory = hotSpotArrayFactory;
        this.preferences = preferences;
        this.wirerManager = wirerManager;
    }

    protected IWirerManager WirerManager => wirerManager;

    /// <summary>
    /// Checks the placed vertex against every whole-document hot-spot point first, then against
    /// hot-spot lines, and stops at the first match. For wires, a hit counts only if the hot spot
    /// holds at least one object that is neither a bus nor a bus entry. Other polygons accept any
    /// hit.
    /// </summary>
    private bool IsDocumentTerminatingHotSpotHit(IPolygon aPolygon, bool altDown)
    {
        var wholeDocumentHotSpots = hotSpotArrayFactory.HotSpotArray_WholeDocument();

        var found = false;

        // Without Alt the vertex just past the counted ones is tested; with Alt, the last counted
        // one is. With 3 counted vertices, vertex 4 is tested normally and vertex 3 while Alt is
        // held.
        var arrayIndex = altDown ? aPolygon.GetState_VerticesCount() : aPolygon.GetState_VerticesCount() + 1;
        var polylineLastVertex = aPolygon.GetState_Vertex(arrayIndex);

        var index = 1;
        // Both local checks read the captured loop variable index, so each one inspects the
        // objects of the hot spot currently being compared.
        bool IsTerminatingPointCondition()
        {
            if (aPolygon.GetState_ObjectId() != TObjectId.eWire)
            {
                return true;
            }

            var hotSpotObjects = wholeDocumentHotSpots.GetState_HotSpotObjects(index);

            var result = false;
            // An empty object list leaves result false, so a wire never ends on a hot spot that
            // carries no objects.
            for (var i = 0; i <= hotSpotObjects.GetCount_ISafeInterfaceList() - 1 && !result; i++)
            {
                var objectIdHit = ((IGraphicalObject)hotSpotObjects.Get_ISafeInterfaceList(i)).GetState_ObjectId();
                result = objectIdHit != TObjectId.eBus && objectIdHit != TObjectId.eBusEntry;
            }

            return result;
        }

        bool IsTerminatingLineCondition()
        {
            if (aPolygon.GetState_ObjectId() != TObjectId.eWire)
            {
                return true;
            }

            var hotSpotLineObjects = wholeDocumentHotSpots.GetState_HotSpotLineObjects(index);

            var result = false;
            for (var i = 0; i <= hotSpotLineObjects.GetCount_ISafeInterfaceList() - 1 && !result; i++)
            {
                var objectIdHit = ((IGraphicalObject)hotSpotLineObjects.Get_ISafeInterfaceList(i)).GetState_ObjectId();
                result = objectIdHit != TObjectId.eBus && objectIdHit != TObjectId.eBusEntry;
            }

            return result;
        }

        // The hot-spot arrays are 1-based, so index runs from 1 through Count inclusive.
        while (index <= wholeDocumentHotSpots.GetState_Count() && !found)
        {
            found = GeometryUtils.LocationsEqual(wholeDocumentHotSpots.GetState_HotSpot(index), polylineLastVertex)
                && IsTerminatingPointCondition();

            index += 1;
        }

        if (found)
        {
            return true;
        }

        index = 1;
        while (index <= wholeDocumentHotSpots.GetState_LineCount() && !found)
        {
            found = GeometryUtils.LocationOnLine(
                        wholeDocumentHotSpots.GetState_HotSpotLine(index).Location1,
                        wholeDocumentHotSpots.GetState_HotSpotLine(index).Location2,
                        polylineLastVertex
                    )
                    && IsTerminatingLineCondition();

            index += 1;
        }

        return found;
    }

    /// <summary>
    /// Copies the last counted vertex into a slot beyond the count. With more than one vertex it
    /// writes slot count+2 (count 3: vertex 5 = vertex 3). Otherwise it writes slot count+1 (count
    /// 1: vertex 2 = vertex 1).
    /// </summary>
    private void SetAllVerticesToLastVertex(IPolygon polygon)
    {
        if (polygon.GetState_VerticesCount() > 1)
        {
            polygon.SetState_Vertex(polygon.GetState_VerticesCount() + 2,
                polygon.GetState_Vertex(polygon.GetState_VerticesCount()));
        }
        else
        {
            polygon.SetState_Vertex(polygon.GetState_VerticesCount() + 1,
                polygon.GetState_Vertex(polygon.GetState_VerticesCount()));
        }
    }

    /// <summary>
    /// Fills the list once per placement with every entry container at any depth; the list is then
    /// reused for each point.
    /// </summary>
    private void GetEntryContainersOnDocument(ISchDocument document, List<IRectangularEntryContainer> containers)
    {
        var containerIterator =
            new SchIterator(document, TLookupDepth.LOOKUP_DEPTH_ALL_CHILDREN,
                SchDataConsts.EntryContainerObjectSet);
        containers.Clear();
        containers.AddRange(containerIterator.GetObjects<IRectangularEntryContainer>());
    }

    /// <summary>
    /// True when the location lies inside the own bounding rectangle of any container. Always false
    /// while the auto sheet entries preference is off, or when the list is empty.
    /// </summary>
    private bool HasHitEntryContainerEdge(TLocation location, List<IRectangularEntryContainer> containers)
    {
        if (!preferences.Get_AutoSheetEntries())
        {
            return false;
        }

        var hitEntryEdge = false;
        for (var i = 0; i < containers.Count && !hitEntryEdge; ++i)
        {
            var boundingRect = containers[i].GetState_OwnBoundingRectangle();
            hitEntryEdge = GeometryUtils.LocationInsideRect(location, boundingRect);
        }

        return hitEntryEdge;
    }

    protected override ICmd CreatePolygonPointEditor(ISCH_GraphicalViewInterface view, IPolygon polygon, int index)
    {
        return ProcessFactory.GetProcessGraphicallyEditPolyLinePointCmd(view, polygon, index);
    }

    /// <summary>
    /// Fails at once when the polygon is not a basic polyline or has no owner document. Otherwise
    /// it returns a final result, or Pending when the click and escape callbacks carry placement
    /// on.
    /// </summary>
    protected override async Task<TPlacementResult> PlaceAllPointsAsync(IPolygon polygon, ISCH_GraphicalViewInterface view)
    {
        var polyline = polygon as SCHInterfaces.IBasicPolyline;
        if (polyline == null)
        {
            return TPlacementResult.ePlacementResult_Failed;
        }

        var shouldContinue = false;
        var firstPoint = false;
        var altDown = false;
        var schDocument = polygon.GetOwnerDocumentExt();
        if (schDocument == null)
        {
            return TPlacementResult.ePlacementResult_Failed;
        }

        // Force all angle mode off for the duration of the polyline placement
        PlacementResult = TPlacementResult.ePlacementResult_Failed;
        var savePlacementMode = wirerManager.GetState_PlacementMode();
        if (SupportsAnyAngleSegments(polygon))
        {
            wirerManager.SetState_PlacementMode(TLinePlaceMode.eLPM_Auto);
        }

        var containers = new List<IRectangularEntryContainer>();
        GetEntryContainersOnDocument(schDocument, containers);

        // Vertices 1 and 2 get the gridded cursor and the count goes to 0, so the first update
        // edits vertex 1, which already sits at the cursor.
        if (ResetAllPointsBeforePlacement)
        {
            view.UpdateLogicalCursorPosition();
            polyline.SetState_Vertex(1, view.GetState_GriddedCursor());
            polyline.SetState_Vertex(2, polyline.GetState_Vertex(1));
            polyline.SetState_VerticesCount(0);
        }

        // The synchronous path loops while shouldContinue is set. A Pending edit hands control to
        // the click callback and leaves the loop.
        do
        {
            await UpdatePolyLineWithPointEditAsync();

            if (PlacementResult == TPlacementResult.ePlacementResult_Pending)
            {
                await StepPolyLinePointsAsync();
                shouldContinue = false;
            }
            else
            {
                CheckToEndPolyLinePointPlacement();
            }
        } while (shouldContinue);

        if (PlacementResult == TPlacementResult.ePlacementResult_Pending)
        {
            view.ObjectEditor().RegisterCallback(TInteractiveEvent.eIE_Escape,
                new InteractiveEventActions(TerminateEditing));
        }
        else
        {
            TerminateEditing();
        }

        return PlacementResult;

        async Task UpdatePolyLineWithPointEditAsync()
        {
            // Alt is sampled per point. It picks which vertex the hot-spot test uses and whether
            // the end vertex is kept.
            altDown = global::DXP.RtUtils.AltKeyDown;

            polyline.SetState_VerticesCount(polyline.GetState_VerticesCount() + 1);

            // At exactly two vertices, the wire mode is taken from the primitives next to vertex
            // 1.
            if (polygon.GetState_VerticesCount() == 2)
            {
                // Set wire auto mode
                wirerManager.SetModeFromAdjacentPrimitives(polyline, polyline.GetState_Vertex(1));
            }

            firstPoint = polygon.GetState_VerticesCount() == 1;

            PlacementResult = await EditPointAsync(polyline, view, polyline.GetState_VerticesCount());
        }

        void CheckToEndPolyLinePointPlacement()
        {
            var documentHit = SupportsStopOnHotSpot()
                              && IsDocumentTerminatingHotSpotHit(polyline, altDown);

            // Entry containers are always tested at vertex count+1, whatever the Alt state.
            var containerHit = SupportsStopOnHotSpot()
                              && HasHitEntryContainerEdge(polygon.GetState_Vertex(polyline.GetState_VerticesCount() + 1), containers);

            // Continue only after a successful, unaborted edit that hit nothing or was the first
            // point. A successful second point on a hot spot has documentHit true and firstPoint
            // false, so placement stops.
            shouldContinue = !EditingAborted && PlacementResult == TPlacementResult.ePlacementResult_Successful
                             && (!(documentHit || containerHit) || firstPoint);

            if (shouldContinue)
            {
                SetAllVerticesToLastVertex(polyline);

                wirerManager.AutoToggleToNextMode();
                // Change mouse icon after auto toggle of wire mode
                Notify_InteractiveEvent((int)TInteractiveEvent.eIE_PlacingAdjustCenter, polygon);
            }
            else if(PlacementResult == TPlacementResult.ePlacementResult_Successful)
            {
                // Ending on a hit without Alt adds the tested vertex, which sits past the count,
                // to the polyline; with Alt that vertex was already counted.
                if ((documentHit || containerHit) && (!firstPoint && !altDown))
                {
                    polyline.SetState_VerticesCount(polyline.GetState_VerticesCount() + 1);
                }
            }
            else
            {
                // A failed or aborted edit drops the vertex that was being placed.
                polyline.SetState_VerticesCount(polyline.GetState_VerticesCount() - 1);
            }
        }

        // Success and abort both lead to PlacementCompleted. While placement continues, that
        // method registers a fresh handler through this method, one click per point.
        async Task StepPolyLinePointsAsync()
        {
            view.ObjectEditor().RegisterCallback(TInteractiveEvent.eIE_Click,
                new InteractiveEventAsyncActions(async () =>
                    {
                        PlacementResult = TPlacementResult.ePlacementResult_Successful;
                        await PlacementCompleted();
                    },
                    async () =>
                    {
                        PlacementResult = TPlacementResult.ePlacementResult_Aborted;
                        await PlacementCompleted();
                    },
                    view));
        }

        async Task PlacementCompleted()
        {
            CheckToEndPolyLinePointPlacement();

            if (!shouldContinue)
            {
                return;
            }

            await UpdatePolyLineWithPointEditAsync();

            await StepPolyLinePointsAsync();
        }

        // Restores the saved mode only for plain polylines. Succeeds only when placement was not
        // aborted and at least two vertices remain.
        void TerminateEditing()
        {
            if (polygon.GetState_ObjectId() == TObjectId.ePolyline) 
            {
                wirerManager.SetState_PlacementMode(savePlacementMode);
            }
            if (EditingAborted || polyline.GetState_VerticesCount() < 2)
            {
                PlacementResult = TPlacementResult.ePlacementResult_Failed;
            }
            else
            {
                PlacementResult = TPlacementResult.ePlacementResult_Successful;
            }
        }
    }

    /*
     * This used to be a per object check, however we only need to support wire segments to behave this way
     * Long term wire placement will only use any angle mode
     */
    protected virtual bool SupportsAnyAngleSegments(IPolygon polygon)
    {
        return polygon.GetState_ObjectId() == TObjectId.ePolyline;
    }

    /// <summary>
    /// Returning false skips both the hot-spot and the entry-container tests, so only abort or
    /// failure ends placement.
    /// </summary>
    protected virtual bool SupportsStopOnHotSpot()
    {
        return true;
    }
}
