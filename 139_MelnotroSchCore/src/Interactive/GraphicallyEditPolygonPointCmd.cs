/*
 * Moves one vertex of a polygon to the grid-snapped cursor, with handlers that add a vertex after
 * the last one or remove the current one. When the last vertex is edited, a trailing copy is kept
 * in the slot one past the vertex count, and TransformObject, GetHotSpotsOfInterest and
 * DrawInverted all read that slot. When vertex 1 of a polygon with more than one vertex is edited
 * outside placement, the vertex order is reversed so the edited point becomes the last one. That
 * order is undone around the edit dialog and before the changes are applied. For harness wires,
 * linked logical signals are hidden in Init, drawn inverted during the drag and restored in
 * OnFinish.
 */
using System.Collections.Generic;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.Harness;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils.HotSpot;
using Melnotro.Sch.DataModel.EngineObjects.Utils.Interfaces;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Objects.Harness;
using Melnotro.Sch.Layer2Base.Interactive;
using Melnotro.Sch.SCHSimCommon;
using Newtonsoft.Json.Linq;
using RT_SchDataModel;
using Rt_Schematic;
using SCHInterfaces;
using rt_basic;

namespace Melnotro.Sch.Core.Interactive
{
    // Edit, insert, or remove one end (vertex) of a polygon
    public partial class GraphicallyEditPolygonPointCmd : GraphicallyEditObjectNotifyViewsCmd
    {
        private const string MessageEditWire = "Hit Spacebar to change mode";
        private const string IndexParam = "Index";

        protected readonly IWirerManager WirerManager;
        private readonly List<SchHarnessLogicalSignal> harnessLogicalSignals = new List<SchHarnessLogicalSignal>();

        /// <summary>
        /// Vertex indices are treated as 1-based here: GetState_Vertex(GetState_VerticesCount()) is
        /// the last vertex. A pointIndex equal to the count marks the last-vertex case that the
        /// methods below test for.
        /// </summary>
        private int pointIndex;
        public int PointIndex
        {
            get { return pointIndex; }
        }

        /// <summary>
        /// True while SetupHasReversed has reversed the vertex order. Handle_EditWithDialog and
        /// ApplyToObject read it to undo the reversal, and ApplyToObject clears it once the order
        /// is put back.
        /// </summary>
        private bool hasReversed;

        public GraphicallyEditPolygonPointCmd(ISCH_GraphicalViewInterface schView, IGraphicalObject handleToObject, int index)
            : base(schView, handleToObject)
        {
            pointIndex = index;
            WirerManager = IoCProvider.Resolve<IWirerManager>();
        }

        public GraphicallyEditPolygonPointCmd(ISCH_GraphicalViewInterface schView)
            : base(schView)
        {
            // -1 means no vertex has been chosen yet; SetStateFromObject can replace it with a
            // stored index.
            pointIndex = -1;
            WirerManager = IoCProvider.Resolve<IWirerManager>();
        }

        protected override void AddCreationParams(JObject dataObject)
        {
            base.AddCreationParams(dataObject);
            // Stored so that SetStateFromObject can recreate the command on the same vertex.
            dataObject.Add(IndexParam, pointIndex);
        }

        public override bool SetStateFromObject(JObject dataObject)
        {
            if (!base.SetStateFromObject(dataObject))
                return false;
            // Read only after the base state has been restored successfully.
            pointIndex = dataObject[IndexParam].ToObject<int>();
            return true;
        }

        public override void Init()
        {
            if (ObjectHandle is IPolygon polygon)
            {
                // The reversal must come before base.Init and before the checks below, because it
                // moves pointIndex from 1 to the vertex count.
                SetupHasReversed(polygon);

                base.Init();
                // The insert handler is registered only when the last vertex is edited and
                // IsHandleInsertVertex allows it; Handle_InsertVertex checks the same condition
                // again.
                if (pointIndex == polygon.GetState_VerticesCount() && IsHandleInsertVertex())
                    AddHandler("@PLSCH:InteractiveInsertVertex", Handle_InsertVertex);
                
                if (polygon.GetState_VerticesCount() == pointIndex)
                {
                    // Seeds the slot one past the count with a copy of the last vertex.
                    // TransformObject and DrawInverted use this slot as the trailing point.
                    polygon.SetState_Vertex(pointIndex + 1, polygon.GetState_Vertex(pointIndex)); 
                    
                    // Set the status bar information.
                    DXP.Utils.StatusBarSetState(2, MessageEditWire);
                }
            }
            // Puts the edited vertex at the current cursor before the first real mouse move.
            OnMouseMove(LastCursorLocation);
            
            InitLogicalSignals();
        }

        /// <summary>
        /// Subclasses can return false so that Init does not register the insert-vertex handler.
        /// </summary>
        protected virtual bool IsHandleInsertVertex()
        {
            return true;
        }

        protected virtual void SetupHasReversed(IPolygon polygon)
        {
            // Example: with 4 vertices, pointIndex 1 and no placement in progress, the vertices
            // are reversed and pointIndex becomes 4, so the old first vertex is edited as the last
            // one. A single-vertex polygon, or one still being placed, is left as it is.
            hasReversed = pointIndex == 1 && polygon.GetState_VerticesCount() > 1
                && !ObjectIsBeingPlaced();
            if (hasReversed)
            {
                polygon.ReverseVertices();
                pointIndex = polygon.GetState_VerticesCount();
            }
        }

        protected virtual void Handle_InsertVertex()
        {
            if (ObjectHandle is IPolygon polygon)
            {
                // Only the last vertex can be extended; for any other index this handler only
                // refreshes the highlights.
                if (polygon.GetState_VerticesCount() == pointIndex)
                {
                    // Example: when vertex 3 of a 3-vertex polygon is edited, a vertex is inserted
                    // at 3 and pointIndex moves to 4, which receives the snapped cursor. Slot 5 is
                    // then seeded with the same point, so the drag continues on the new vertex.
                    polygon.InsertVertex(pointIndex);
                    pointIndex++;
                    polygon.SetState_Vertex(pointIndex, GetState_ClosestGridPoint(LastCursorLocation));
                    polygon.SetState_Vertex(pointIndex + 1, polygon.GetState_Vertex(pointIndex)); 
                }
                SchDocument?.SetState_HighlightedSpotsArrays(ObjectHandle);
            }
        }
        
        protected override void Handle_EditWithDialog()
        {
            if (ObjectHandle is IPolygon polygon)
            {
                // The reversal is undone so the dialog works on the polygon's own vertex order.
                // The finally block reapplies it even if the dialog throws, so the drag keeps its
                // reversed indexing.
                if (hasReversed)
                    polygon.ReverseVertices();

                bool result;
                try
                {
                    result = polygon.Import_FromUser_VertexReadOnly();
                }
                finally
                {
                    if (hasReversed)
                        polygon.ReverseVertices();
                }
                if (result)
                {
                    // Only an accepted dialog moves the cursor to the object's last vertex; the
                    // mouse move below re-snaps the edited vertex in both cases.
                    base.UpdateCursorFromObject();
                }

                OnMouseMove(LastCursorLocation);
            }
            else
                base.Handle_EditWithDialog();
        }
        
        protected virtual void Handle_RemoveVertex()
        {
            if (ObjectHandle is IPolygon polygon)
            {
                // Two vertices are the minimum: with two or fewer, nothing is removed and only the
                // highlights are refreshed.
                if (polygon.GetState_VerticesCount() > 2)
                {
                    WirerManager.AutoToggleToNextMode();

                    // pointIndex is passed by reference so RemoveVertex can change which vertex is
                    // being edited.
                    polygon.RemoveVertex(ref pointIndex);

                    // The vertex now at pointIndex is snapped and passed through TransformObject,
                    // which also refreshes the trailing slot if this is the last vertex.
                    TLocation loc = GetState_ClosestGridPoint(polygon.GetState_Vertex(pointIndex)); 
                    TransformObject(loc);

                    // While the object is being placed, the removal is applied at once.
                    if (ObjectIsBeingPlaced())
                        ApplyToObject();
                    SchDocument?.SetState_HighlightedSpotsArrays(ObjectHandle);
                }
                SchDocument?.SetState_HighlightedSpotsArrays(ObjectHandle);
            }
        }

        public override void OnMouseMove(TLocation argPoint)
        {
            // The snapped point goes to TransformObject, while base.OnMouseMove still receives the
            // raw cursor position.
            TLocation point = GetState_ClosestGridPoint(argPoint);

            base.OnMouseMove(argPoint);
            TransformObject(point);
            SchDocument?.SetState_HighlightedSpotsArrays(ObjectHandle);
        }

        // Called when the mouse moves.
        protected override void TransformObject(TLocation location)
        {
            if (ObjectHandle is IPolygon polygon)
            {
                // In the last-vertex case the cursor is written to the trailing slot. If the
                // cursor lands exactly on the previous vertex, the current vertex takes the value
                // read back from that slot. pointIndex 1 is excluded because it has no previous
                // vertex.
                if (pointIndex != 1 && polygon.GetState_VerticesCount() == pointIndex)
                {
                    polygon.SetState_Vertex(pointIndex + 1, location);
                    TLocation prev = polygon.GetState_Vertex(pointIndex - 1);
                    TLocation curr = location;
                    TLocation next = polygon.GetState_Vertex(pointIndex + 1);
                    if (curr.X == prev.X && curr.Y == prev.Y)
                        curr = next;
                    polygon.SetState_Vertex(pointIndex, curr);
                }
                else
                    polygon.SetState_Vertex(pointIndex, location);

                LastLocation = location;
            }
        }

        protected override IAssistantNotification CreateAssistantNotification(int code)
        {
            if (ObjectHandle is IPolygon polygon)
            {
                // The polygon object itself is passed as both the edited and the original polygon,
                // together with the current index and the reversal flag.
                IPolygon original = polygon;
                int index = pointIndex;
                return new Melnotro.Edp.Classes.EditPolygonPointNotification(code, polygon, original, index, hasReversed);
            }
            return base.CreateAssistantNotification(code);
        }

        // Update hotspots as we modify the object.
        protected override void GetHotSpotsOfInterest(IHotSpotArray hotSpotArray)
        {
            if (ObjectHandle is IPolygon polygon)
            {
                hotSpotArray.Reset();
                // Mirrors TransformObject: in the last-vertex case the hotspot follows the
                // trailing slot, otherwise it sits on the vertex itself.
                if (pointIndex != 1 && polygon.GetState_VerticesCount() == pointIndex)
                    hotSpotArray.AddSingleLocation(polygon.GetState_Vertex(pointIndex + 1));
                else
                    hotSpotArray.AddSingleLocation(polygon.GetState_Vertex(pointIndex));
            }
        }

        // Called when the object is being edited to show the outline of the poly before any modifications are performed
        protected override void DrawInverted()
        {
            if (ObjectHandle is IPolygon polygon)
            {
                // If we are inserting a new point inbetween the vertices
                if (pointIndex > 1 && polygon.GetState_VerticesCount() == pointIndex)
                {
                    // Display the polygon with an "imaginary" extra vertex.
                    polygon.SetState_VerticesCount(polygon.GetState_VerticesCount() + 1);
                    UpdateLogicalSignals();
                    SchView.DrawInverted(ObjectHandle);
                    // The count is restored right after drawing, so the extra vertex exists only
                    // for this draw call.
                    polygon.SetState_VerticesCount(polygon.GetState_VerticesCount() - 1);
                }
                else
                {
                    UpdateLogicalSignals();
                    SchView.DrawInverted(ObjectHandle);
                }
            }
        }

        private void UpdateLogicalSignals()
        {
            // Draws each logical signal hidden by InitLogicalSignals in inverted mode alongside
            // the polygon.
            foreach (var harnessLogicalSignal in harnessLogicalSignals)
                SchView.DrawInverted(harnessLogicalSignal);
        }

        private void InitLogicalSignals()
        {
            // Cleared first so that a repeated Init keeps no signals from an earlier call.
            harnessLogicalSignals.Clear();

            if (ObjectHandle is not ISchHarnessWire harnessWire)
                return;

            var schDoc = harnessWire.GetDocument();

            // If exactly one end is connected, the connected-wire search runs. If both ends are
            // free, the disconnected-wire search runs. If both ends are connected, the list stays
            // empty.
            if (harnessWire.GetState_IsEndVertex1ConnectedToAnyObject() == harnessWire.GetState_IsEndVertex2ConnectedToAnyObject())
            {
                if (!harnessWire.GetState_IsEndVertex1ConnectedToAnyObject())
                    InitLogicalSignalsForDisconnectedWire(harnessWire);
            }
            else
                InitLogicalSignalsForConnectedWire(harnessWire);
        }

        private void InitLogicalSignalsForConnectedWire(ISchHarnessWire harnessWire)
        {
            // Takes the unique id of the object on the connected end, checking end 1 first. That
            // id is matched against both connection pin ids of each logical signal in the
            // container.
            string connectedVertexId = harnessWire.GetState_IsEndVertex1ConnectedToAnyObject()
                ? harnessWire.GetState_EndVertex1ConnectedObjectUniqueId()
                : harnessWire.GetState_EndVertex2ConnectedObjectUniqueId();
            foreach (var obj in new SchIterator(harnessWire.GetState_Container(), TLookupDepth.eDepthFirstRecursive, new TObjectSet(TObjectId.eHarnessLogicalSignal)))
            {
                if (obj is SchHarnessLogicalSignal harnessLogicalSignal
                    && (harnessLogicalSignal.GetState_Connection1Pin() == connectedVertexId || harnessLogicalSignal.GetState_Connection2Pin() == connectedVertexId))
                {
                    // Matching signals are kept for OnFinish, stop drawing normally and are
                    // invalidated while the wire is dragged.
                    harnessLogicalSignals.Add(harnessLogicalSignal);
                    harnessLogicalSignal.SetState_EnableDraw(false);
                    harnessLogicalSignal.GraphicallyInvalidate();
                }
            }
        }

        private void InitLogicalSignalsForDisconnectedWire(ISchHarnessWire harnessWire)
        {
            // Vertex 1 is used below; a wire with fewer than 2 vertices skips the search.
            if (harnessWire.GetState_VerticesCount() < 2)
                return;
            TLocation vertexPosition = 
                (harnessWire.GetState_Vertex(1));
            // The signal search runs only when the position of vertex 1 is among the highlighted
            // hotspot locations.
            if (HotSpotArrayFactory.Instance.HotSpotArray_HighlightedHotSpots().GetState_AllLocationIndexCount(vertexPosition) > 0)
            {
                foreach (var obj in new SchIterator(harnessWire.GetState_Container(), TLookupDepth.eDepthFirstRecursive, new TObjectSet(TObjectId.eHarnessLogicalSignal)))
                {
                    if (obj is SchHarnessLogicalSignal harnessLogicalSignal)
                    {
                        // Each end of the signal is resolved to a location and compared with
                        // vertex 1; the same pinLocation variable is reused for the second end.
                        if (GetPinLocation(harnessLogicalSignal.GetState_Connection1Comp(), harnessLogicalSignal.GetState_Connection1Pin(), out TLocation pinLocation))
                        {
                            UpdateLogicalSignal(harnessLogicalSignal, vertexPosition, pinLocation, harnessWire);
                        }
                        if (GetPinLocation(harnessLogicalSignal.GetState_Connection2Comp(), harnessLogicalSignal.GetState_Connection2Pin(), out pinLocation))
                        {
                            UpdateLogicalSignal(harnessLogicalSignal, vertexPosition, pinLocation, harnessWire);
                        }
                    }
                }
            }
        }

        private void UpdateLogicalSignal(SchHarnessLogicalSignal harnessLogicalSignal, TLocation vertexLocation, TLocation location, ISchHarnessWire harnessWire)
        {
            // Only an exact location match makes this wire the signal's routing wire and hides the
            // signal; OnFinish clears the routing wire again.
            if (vertexLocation.Equals(location))
            {
                // The as cast gives null when the wire's data object is not a SchDataHarnessWire.
                harnessLogicalSignal.SetRoutingWire(harnessWire.GetSchDataObject() as SchDataHarnessWire);
                harnessLogicalSignals.Add(harnessLogicalSignal);
                harnessLogicalSignal.SetState_EnableDraw(false);
                harnessLogicalSignal.GraphicallyInvalidate();
            }
        }

        private bool GetPinLocation(string componentId, string pinId, out TLocation pinLocation)
        {
            // Assigned first because an out parameter must be set on every return path, including
            // those that return false.
            pinLocation = new TLocation{X = 0, Y = 0};
            // Ids that do not resolve to a basic container return false.
            if (!SchDocument.SupportsObject(componentId, typeof(ISch_BasicContainer).GUID, out ISch_BasicContainer component))
                return false;
            switch (component)
            {
                case SchHarnessComponent harnessComponent:
                    foreach (var obj in new SchIterator(harnessComponent, TLookupDepth.eDepthFirstRecursive,
                                 new TObjectSet(TObjectId.eHarnessPin)))
                    {
                        // Harness pins are matched by unique id anywhere under the component, and
                        // the pin's end location is returned.
                        if (obj is SchHarnessPin pin && pin.GetState_UniqueId() == pinId)
                        {
                            pinLocation = ((SchDataPin)pin.DataObject).GetEndLocation(); 
                            return true;
                        }
                    }
                    // A harness component with no matching pin falls through to false, as does any
                    // other container type.
                    break;
                case SchHarnessNoConnect noConnect:
                    // For a no-connect, its own location is returned whatever the pin id is.
                    pinLocation = noConnect.GetState_Location();
                    return true;
            }
            return false;
        }

        protected override void ApplyToObject()
        {
            // Restores the original vertex order before the base apply; the placement check
            // matches the one in SetupHasReversed.
            if (hasReversed && !ObjectIsBeingPlaced())
            {
                if (ObjectHandle is IPolygon polygon)
                    polygon.ReverseVertices();
            }
            // Cleared so that a later dialog edit or apply does not reverse the vertices again.
            hasReversed = false;
            base.ApplyToObject();
        }
        
        protected override TLocation GetCursorLocationFromObject()
        {
            // Returns the last vertex, which after a reversal is the one being edited.
            if (ObjectHandle is IPolygon polygon && polygon.GetState_VerticesCount() > 0)
                return polygon.GetState_Vertex(polygon.GetState_VerticesCount());
            
            return base.GetCursorLocationFromObject();
        }

        protected override bool NeedInteractiveUpdate()
        {
            return true;
        }

        protected override void InitHandlers()
        {
            base.InitHandlers();
            DoInitHandlers();
        }

        protected override void OnFinish()
        {
            // Each signal hidden by InitLogicalSignals gets its routing wire cleared and its
            // drawing re-enabled; a repaint is requested only when the command is cancelled.
            foreach (var harnessLogicalSignal in harnessLogicalSignals)
            {
                harnessLogicalSignal.SetRoutingWire(null);
                harnessLogicalSignal.SetState_EnableDraw(true);
                if (IsCancelled())
                    harnessLogicalSignal.GraphicallyInvalidate();
            }
            harnessLogicalSignals.Clear();
            base.OnFinish();
        }
    }
}
