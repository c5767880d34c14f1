/*
 * Moves one vertex of a polygon interactively, snapping the cursor to the grid on each mouse move
 * and writing it into the vertex at pointIndex, with vertices addressed from 1 to
 * GetState_VerticesCount(). Editing the first vertex of a polygon that has more than one vertex,
 * and is not being placed, becomes editing the last one: Init reverses the vertex order, and
 * ApplyToObject (or the dialog handler, for its duration) flips it back. While the tail vertex is
 * edited, a spare slot one past the count holds a copy that DrawInverted briefly counts in, so the
 * trailing segment shows during the drag. For harness wires, Init collects the logical signals
 * tied to the wire's free end and hides them. DrawInverted draws them inverted with the wire, and
 * OnFinish makes them drawable again.
 */
using Melnotro.DataModel;
using Melnotro.Dxp.Classes;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Commands.CommandRunner;
using Melnotro.Sch.CommandsUtils;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.Harness;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils.HotSpot;
using Melnotro.Sch.DataModel.Objects.Harness;
using Newtonsoft.Json.Linq;
using rt_basic;
using Rt_Schematic;
using RT_SchDataModel;
using RTGlobalTypes;
using SCHInterfaces;
using System;
using System.Collections.Generic;

namespace Melnotro.Sch.Commands.Interactive
{
    public class GraphicallyEditPolygonPointCmd : GraphicallyEditObjectNotifyViewsCmd
    {
        private const string MessageEditWire = "Hit Spacebar to change mode";
        private const string IndexParam = "Index";
        protected readonly IWirerManager WirerManager;
        /// <summary>
        /// Vertex being edited, counted from 1. SetupHasReversed, Handle_InsertVertex and
        /// Handle_RemoveVertex can all rewrite it.
        /// </summary>
        private int pointIndex;
        /// <summary>
        /// True while the polygon's vertex order is reversed for this edit. ApplyToObject clears it
        /// so the order is restored only once.
        /// </summary>
        private bool hasReversed;
        /// <summary>
        /// Signals hidden during the edit. InitLogicalSignals fills it, DrawInverted draws it, and
        /// OnFinish restores and empties it.
        /// </summary>
        private readonly List<SchHarnessLogicalSignal> harnessLogicalSignals = new List<SchHarnessLogicalSignal>();


        public int PointIndex => pointIndex;

        public GraphicallyEditPolygonPointCmd(ISCH_GraphicalViewInterface schView, IGraphicalObject handleToObject, int index)
            : base(schView, handleToObject)
        {
            pointIndex = index;
            WirerManager = IoCProvider.Resolve<IWirerManager>();
        }

        public GraphicallyEditPolygonPointCmd(ISCH_GraphicalViewInterface schView)
            : base(schView)
        {
            // No vertex is chosen yet. SetStateFromObject can supply the index later.
            pointIndex = -1;
            WirerManager = IoCProvider.Resolve<IWirerManager>();
        }

        protected override void AddCreationParams(JObject dataObject)
        {
            base.AddCreationParams(dataObject);
            // Stored so that SetStateFromObject can rebuild the command for the same vertex.
            dataObject.Add(IndexParam, pointIndex);
        }

        public override bool SetStateFromObject(JObject dataObject)
        {
            if (!base.SetStateFromObject(dataObject))
            {
                return false;
            }

            // A missing Index entry yields 0 rather than a failure.
            pointIndex = dataObject[IndexParam]?.ToObject<int>() ?? default(int);

            return true;
        }

        public override void Init()
        {
            if (ObjectHandle is IPolygon polygon)
            {
                // Reversal runs before the tail checks below, because it can move pointIndex from
                // 1 to the vertex count.
                SetupHasReversed(polygon);
                base.Init();

                // Insert-vertex handling is offered only when the tail vertex is edited. For
                // example, with 4 vertices, pointIndex 4 qualifies, and so does pointIndex 1 once
                // it has been reversed to 4.
                if (pointIndex == polygon.GetState_VerticesCount() && IsHandleInsertVertex())
                {
                    AddHandler("@PLSCH:InteractiveInsertVertex", Handle_InsertVertex);
                }

                if (polygon.GetState_VerticesCount() == pointIndex)
                {
                    // Seeds the spare slot past the last vertex with a copy of that vertex.
                    // TransformObject, GetHotSpotsOfInterest and DrawInverted all use this slot.
                    polygon.SetState_Vertex(pointIndex + 1, polygon.GetState_Vertex(pointIndex));
                    DXP.Utils.StatusBarSetState(2, MessageEditWire);
                }
            }

            // Pulls the edited vertex to the current snapped cursor straight away.
            OnMouseMove(LastCursorLocation);

            InitLogicalSignals();
        }

        protected virtual bool IsHandleInsertVertex()
        {
            return true;
        }

        protected virtual void SetupHasReversed(IPolygon polygon)
        {
            // For example, with 5 vertices and pointIndex 1, the order is reversed and pointIndex
            // becomes 5, so the old first vertex is edited as the tail.
            hasReversed = pointIndex == 1 && polygon.GetState_VerticesCount() > 1 && !ObjectIsBeingPlaced();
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
                // Inserts only at the tail. With 3 vertices and pointIndex 3, a vertex is inserted
                // at 3 and pointIndex becomes 4. Vertex 4 takes the snapped cursor, and slot 5
                // receives a copy of it.
                if (polygon.GetState_VerticesCount() == pointIndex)
                {
                    polygon.InsertVertex(pointIndex);
                    ++pointIndex;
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
                // The dialog must see the document's vertex order, so a reversed polygon is
                // flipped back while it runs. The finally block re-reverses it even if the dialog
                // throws, keeping pointIndex pointing at the same vertex.
                if (hasReversed)
                {
                    polygon.ReverseVertices();
                }

                bool result;
                try
                {
                    result = polygon.Import_FromUser_VertexReadOnly();
                }
                finally
                {
                    if (hasReversed)
                    {
                        polygon.ReverseVertices();
                    }
                }

                // Only accepted dialog changes reposition the cursor. Either way, the vertex is
                // then re-snapped to the cursor.
                if (result)
                {
                    UpdateCursorFromObject();
                }

                OnMouseMove(LastCursorLocation);
            }
            else
            {
                base.Handle_EditWithDialog();
            }
        }

        protected virtual void Handle_RemoveVertex()
        {
            if (ObjectHandle is IPolygon polygon)
            {
                // The polygon keeps at least three vertices before a removal. With two or fewer,
                // only the highlights are refreshed.
                if (polygon.GetState_VerticesCount() > 2)
                {
                    WirerManager.AutoToggleToNextMode();
                    // RemoveVertex takes the index by ref and may change which vertex is edited.
                    // The following lines snap that vertex to the grid and write it back.
                    polygon.RemoveVertex(ref pointIndex);

                    TLocation point = GetState_ClosestGridPoint(polygon.GetState_Vertex(pointIndex));
                    TransformObject(point);

                    // While the object is being placed, the removal is committed at once.
                    if (ObjectIsBeingPlaced())
                    {
                        ApplyToObject();
                    }

                    SchDocument?.SetState_HighlightedSpotsArrays(ObjectHandle);
                }

                SchDocument?.SetState_HighlightedSpotsArrays(ObjectHandle);
            }
        }

        public override void OnMouseMove(TLocation point)
        {
            // The grid point is taken from the raw cursor before the base handler runs, and the
            // vertex follows the snapped point.
            TLocation mayGrid = GetState_ClosestGridPoint(point);

            base.OnMouseMove(point);

            TransformObject(mayGrid);

            SchDocument?.SetState_HighlightedSpotsArrays(ObjectHandle);
        }

        protected override void TransformObject(TLocation location)
        {
            if (ObjectHandle is IPolygon polygon)
            {
                // Writes the vertex directly unless it is the tail with an index above 1. At the
                // tail, both the spare slot and the tail vertex receive the location. If the
                // location equals the previous vertex, the tail takes the spare slot's value
                // instead.
                if (pointIndex == 1 || polygon.GetState_VerticesCount() != pointIndex)
                {
                    polygon.SetState_Vertex(pointIndex, location);
                }
                else
                {
                    polygon.SetState_Vertex(pointIndex + 1, location);

                    var prevLocation = polygon.GetState_Vertex(pointIndex - 1);
                    var actualLocation = location;
                    var nextLocation = polygon.GetState_Vertex(pointIndex + 1);

                    if (actualLocation.X == prevLocation.X && actualLocation.Y == prevLocation.Y)
                    {
                        actualLocation = nextLocation;
                    }
                    polygon.SetState_Vertex(pointIndex, actualLocation);
                }

                LastLocation = location;
            }
        }

        protected virtual void DoInitHandlers()
        {
            // Remove-vertex is always registered. The dialog handler is skipped while
            // CmdUtils.PauseInteractiveProcesses is set.
            AddHandler("@PLSCH:InteractiveRemoveVertex", Handle_RemoveVertex);
            if (!CmdUtils.PauseInteractiveProcesses)
            {
                AddHandler("@PLSCH:InteractiveEditWithDialog", Handle_EditWithDialog);
            }
        }

        protected override IAssistantNotification CreateAssistantNotification(int code)
        {
            if (ObjectHandle is IPolygon preObjectHandle)
            {
                // Passes the reversal flag along with the index, since pointIndex refers to the
                // reversed order while hasReversed is true.
                return new EditPolygonPointNotification(code, preObjectHandle, preObjectHandle, pointIndex, hasReversed);
            }
            return base.CreateAssistantNotification(code);
        }

        protected override void GetHotSpotsOfInterest(IHotSpotArray hotSpotArray)
        {
            if (ObjectHandle is IPolygon polygon)
            {
                hotSpotArray.Reset();
                // Offers the same vertex that TransformObject writes: the spare slot at the tail,
                // otherwise the vertex at pointIndex.
                if (pointIndex == 1 || polygon.GetState_VerticesCount() != pointIndex)
                {
                    hotSpotArray.AddSingleLocation(polygon.GetState_Vertex(pointIndex));
                }
                else
                {
                    hotSpotArray.AddSingleLocation(polygon.GetState_Vertex(pointIndex + 1));
                }
            }
        }

        protected override void DrawInverted()
        {
            if (ObjectHandle is IPolygon polygon)
            {
                // At the tail, the count is raised by one just for drawing, so the spare slot
                // appears as an extra segment. For example, 4 vertices are drawn as 5 and then
                // restored to 4.
                if (pointIndex > 1 && polygon.GetState_VerticesCount() == pointIndex)
                {
                    polygon.SetState_VerticesCount(polygon.GetState_VerticesCount() + 1);
                    UpdateLogicalSignals();
                    SchView.DrawInverted(ObjectHandle);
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
            foreach (var signal in harnessLogicalSignals)
            {
                SchView.DrawInverted(signal);
            }
        }

        private void InitLogicalSignals()
        {
            harnessLogicalSignals.Clear();

            // Only harness wires have logical signals to track. For any other polygon the list
            // stays empty.
            if (!(ObjectHandle is ISchHarnessWire harnessWire))
            {
                return;
            }

            var _ = harnessWire.GetDocument();

            // Exactly one end connected means signals are matched by the connected object's id.
            // Neither end connected means signals are matched by pin location at vertex 1. Both
            // ends connected collects nothing.
            if (harnessWire.GetState_IsEndVertex1ConnectedToAnyObject() != harnessWire.GetState_IsEndVertex2ConnectedToAnyObject())
            {
                InitLogicalSignalsForConnectedWire(harnessWire);
                return;
            }

            if (!harnessWire.GetState_IsEndVertex1ConnectedToAnyObject())
            {
                InitLogicalSignalsForDisconnectedWire(harnessWire);
            }
        }

        private void InitLogicalSignalsForConnectedWire(ISchHarnessWire harnessWire)
        {
            var connectedPinUniqueId = harnessWire.GetState_IsEndVertex1ConnectedToAnyObject() ? harnessWire.GetState_EndVertex1ConnectedObjectUniqueId() : harnessWire.GetState_EndVertex2ConnectedObjectUniqueId();

            // Scans only the wire's direct container for harness logical signals.
            foreach (var it in new SchIterator(harnessWire.GetState_Container(), TLookupDepth.eLookupDepth_OneLevel, new TObjectSet(TObjectId.eHarnessLogicalSignal)))
            {
                var harnessLogicalSignal = it as SchHarnessLogicalSignal;
                if (harnessLogicalSignal == null)
                {
                    continue;
                }
                if (harnessLogicalSignal.GetState_Connection1Pin() == connectedPinUniqueId || harnessLogicalSignal.GetState_Connection2Pin() == connectedPinUniqueId)
                {
                    harnessLogicalSignals.Add(harnessLogicalSignal);
                    // The signal stays hidden until OnFinish re-enables drawing.
                    // GraphicallyInvalidate makes the hidden state take effect on screen.
                    harnessLogicalSignal.SetState_EnableDraw(false);
                    harnessLogicalSignal.GraphicallyInvalidate();
                }
            }
        }

        private void InitLogicalSignalsForDisconnectedWire(ISchHarnessWire harnessWire)
        {
            if (harnessWire.GetState_VerticesCount() < 2)
            {
                return;
            }

            // Vertex 1 is the end tested. It must coincide with a highlighted hot spot, otherwise
            // nothing is collected.
            var location = harnessWire.GetState_Vertex(1);

            if (HotSpotArrayFactory.Instance.HotSpotArray_HighlightedHotSpots().GetState_AllLocationIndexCount(location) <= 0)
            {
                return;
            }

            foreach (var it in new SchIterator(harnessWire.GetState_Container(), TLookupDepth.eLookupDepth_OneLevel, new TObjectSet(TObjectId.eHarnessLogicalSignal)))
            {
                var harnessLogicalSignal = it as SchHarnessLogicalSignal;
                if (harnessLogicalSignal == null)
                {
                    continue;
                }

                // Each of a signal's two connection ends is checked separately, and a match on
                // either routes the signal through this wire.
                if (GetPinLocation(harnessLogicalSignal.GetState_Connection1Comp(), harnessLogicalSignal.GetState_Connection1Pin(), out var pinLocation))
                {
                    UpdateLogicalSignal(harnessLogicalSignal, location, pinLocation, harnessWire);
                }

                if (GetPinLocation(harnessLogicalSignal.GetState_Connection2Comp(), harnessLogicalSignal.GetState_Connection2Pin(), out pinLocation))
                {
                    UpdateLogicalSignal(harnessLogicalSignal, location, pinLocation, harnessWire);
                }
            }
        }

        private void UpdateLogicalSignal(SchHarnessLogicalSignal harnessLogicalSignal, TLocation vertexLocation, TLocation location, ISchHarnessWire harnessWire)
        {
            // Requires an exact location match; a pin one unit away does not count.
            if (vertexLocation.Equals(location))
            {
                harnessLogicalSignal.SetRoutingWire(harnessWire.GetSchDataObject() as SchDataHarnessWire);
                harnessLogicalSignals.Add(harnessLogicalSignal);
                harnessLogicalSignal.SetState_EnableDraw(false);
                harnessLogicalSignal.GraphicallyInvalidate();
            }
        }

        private bool GetPinLocation(string componentId, string pinId, out TLocation pinLocation)
        {
            // pinLocation is (0, 0) on every failure path, so callers go by the returned bool.
            pinLocation = new TLocation {X = 0, Y = 0};
            if (SchDocument?.SupportsObject(componentId, typeof(ISch_BasicContainer).GUID, out var objBasic) != true)
            {
                return false;
            }

            if (!(objBasic is SchHarnessComponent harnessComp))
            {
                // A harness no-connect counts as a pin at its own location. Component pins are
                // matched by unique id in the loop below.
                if (objBasic is SchHarnessNoConnect harnessNoConnect)
                {
                    pinLocation = harnessNoConnect.GetState_Location();
                    return true;
                }
                return false;
            }

            foreach (var it in new SchIterator(harnessComp, TLookupDepth.eLookupDepth_OneLevel, new TObjectSet(TObjectId.eHarnessPin)))
            {
                if (!(it is SchHarnessPin harnessPin) || harnessPin.GetState_UniqueId() != pinId)
                {
                    continue;
                }

                pinLocation = harnessPin.DataObject.GetEndLocation();
                return true;
            }
            return false;
        }

        protected override void ApplyToObject()
        {
            // The order is flipped back only when this edit reversed it and the object is not
            // being placed. Clearing hasReversed afterwards stops a second call from reversing
            // again.
            if (hasReversed && !ObjectIsBeingPlaced())
            {
                if (ObjectHandle is IPolygon polygon)
                {
                    polygon.ReverseVertices();
                }
            }

            hasReversed = false;

            base.ApplyToObject();
        }

        protected override TLocation GetCursorLocationFromObject()
        {
            // With 1-based addressing, index count is the last vertex, so the cursor starts at the
            // tail. An empty polygon falls back to the base location.
            if (ObjectHandle is IPolygon polygon && polygon.GetState_VerticesCount() > 0)
            {
                return polygon.GetState_Vertex(polygon.GetState_VerticesCount());
            }

            return base.GetCursorLocationFromObject();
        }

        protected override bool NeedInteractiveUpdate() => true;

        protected override void InitHandlers()
        {
            base.InitHandlers();

            DoInitHandlers();
        }

        protected override void OnFinish()
        {
            // Every collected signal gets its routing wire cleared and drawing re-enabled. Only a
            // cancelled edit also invalidates the signals for redraw.
            foreach (var harnessLogicalSignal in harnessLogicalSignals)
            {
                harnessLogicalSignal.SetRoutingWire(null);
                harnessLogicalSignal.SetState_EnableDraw(true);
                if (IsCancelled())
                {
                    harnessLogicalSignal.GraphicallyInvalidate();
                }
            }
            harnessLogicalSignals.Clear();

            base.OnFinish();
        }
    }
}
