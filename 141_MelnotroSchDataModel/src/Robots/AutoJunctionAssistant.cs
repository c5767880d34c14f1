/*
 * Keeps a document-wide hot-spot array in step with schematic edits and uses it to add junction
 * connections and, when the preference is on, to break wires at those points. Edit, placement,
 * clipboard, undo/redo and object-list notifications each pick a start-object set and rebuild the
 * shared array through RefreshDocumentHotSpotArray. For wire-like objects the set is the common
 * set minus buses; for buses it is the set minus wire-like types. That refresh gathers objects,
 * records their hot spots, optionally splits wires and recomputes crossovers. Placement handlers
 * then compare the placed object's own hot spots against that shared array, so the array's last
 * refresh decides which junctions appear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Basic;
using rt_basic;
using Rt_Schematic;
using SCHInterfaces;
using Melnotro.Sch.DataModel.Interfaces;
using Melnotro.Sch.DataModel.ObjectDragger;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils.HotSpot;

namespace Melnotro.Sch.DataModel.Robots
{
    /// <summary>
    /// Each Handle_ override casts the notification to the interface it needs and returns silently
    /// when the cast fails.
    /// </summary>
    public class AutoJunctionAssistant : AbstractAssistant
    {
        /// <summary>
        /// Built once in the constructor and shared by all handlers. Every refresh path that
        /// rebuilds it starts with Reset, so it holds only the most recent refresh, and
        /// CheckLocationForConnection and CheckLineForConnections read it as the document's current
        /// hot spots. The AddLocation calls cast it to HotSpotArray, so the factory must return
        /// that type or the cast throws InvalidCastException.
        /// </summary>
        private readonly IHotSpotArray documentHotSpotArray;

        /// <summary>
        /// Builds a new HashSet copy on each access, so callers can Remove types from it without
        /// altering AutoJunctionObjectSets.CommonStartObjectSet or each other's sets.
        /// </summary>
        private static HashSet<TObjectId> StartObjectSet => new HashSet<TObjectId>(AutoJunctionObjectSets.CommonStartObjectSet);

        public AutoJunctionAssistant(IAssistantContext assistantContext)
            : base(assistantContext)
        {
            documentHotSpotArray = context.HotSpotArrayFactory.CreateHotSpotArray();
        }

        public override bool CanHandleNotification(IAssistantNotification aNotification)
        {
            // The handlers below return early when their own cast fails.
            return aNotification is IEditObjectNotification or IEditObjectListNotification;
        }

        protected override void Handle_InteractivePlacementBegin(IAssistantNotification aNotification)
        {
            IEditObjectNotification editObjectNotification = aNotification as IEditObjectNotification;
            if (editObjectNotification == null) return;
            // Passes false for both flags, so no splices are inserted and redundant vertices are
            // not cleared. Clearing is the only step in the refresh that fills its object list, so
            // no objects are gathered in this call.
            RefreshDocumentHotSpotArray(editObjectNotification.GetState_GraphicalObject(), false, false);
        }

        protected override void Handle_InteractivePlacementPartial(IAssistantNotification aNotification)
        {
            IEditObjectNotification editObjectNotification = aNotification as IEditObjectNotification;
            if (editObjectNotification == null) return;
            // No refresh happens here, so the placed object's hot spots are checked against
            // whatever the array held after the last refresh.
            AddWireOrBusConnectionsForPlacedObject(editObjectNotification.GetState_GraphicalObject());
        }

        protected override void Handle_InteractivePlacementSuccess(IAssistantNotification aNotification)
        {
            IEditObjectNotification editObjectNotification = aNotification as IEditObjectNotification;
            if (editObjectNotification == null) return;
            IGraphicalObject aGraphicalObject = editObjectNotification.GetState_GraphicalObject();
            // Refreshing before adding connections lets the junction checks below compare against
            // the updated document hot spots.
            bool insertSplice = context.OptimizePolylineWrapper.HarnessSpliceShouldBeInserted(aGraphicalObject?.GetOwnerDocumentExt());
            RefreshDocumentHotSpotArray(aGraphicalObject, insertSplice, true);
            AddWireOrBusConnectionsForPlacedObject(aGraphicalObject);
        }

        protected override void Handle_EditLocationBegin(IAssistantNotification aNotification)
        {
            IEditObjectNotification editObjectNotification = aNotification as IEditObjectNotification;
            if (editObjectNotification == null) return;
            // Before a move starts, wire connections inside the object's current bounding
            // rectangle are emptied so junctions at the old position do not linger;
            // Handle_EditLocationSuccess rebuilds the array afterwards.
            InvalidateConnectionsForObjectBoundingRectangle(editObjectNotification.GetState_GraphicalObject());
        }

        protected override void Handle_EditLocationSuccess(IAssistantNotification aNotification)
        {
            IEditObjectNotification editObjectNotification = aNotification as IEditObjectNotification;
            if (editObjectNotification == null) return;
            // Splice insertion and vertex clearing are both on after a move, whereas the placement
            // handlers ask the wrapper whether a splice is needed.
            RefreshDocumentHotSpotArray(editObjectNotification.GetState_GraphicalObject(), true, true);
        }

        protected override void Handle_EditPropertyBegin(IAssistantNotification aNotification)
        {
            IEditObjectNotification editObjectNotification = aNotification as IEditObjectNotification;
            if (editObjectNotification == null) return;
            // Same pairing as the location edit: connections are invalidated here and the array is
            // rebuilt in Handle_EditPropertySuccess.
            InvalidateConnectionsForObjectBoundingRectangle(editObjectNotification.GetState_GraphicalObject());
        }

        protected override void Handle_EditPropertySuccess(IAssistantNotification aNotification)
        {
            IEditObjectNotification editObjectNotification = aNotification as IEditObjectNotification;
            if (editObjectNotification == null) return;
            RefreshDocumentHotSpotArray(editObjectNotification.GetState_GraphicalObject(), true, true);
        }

        protected override void Handle_ClipboardPaste(IAssistantNotification aNotification)
        {
            IEditObjectNotification editObjectNotification = aNotification as IEditObjectNotification;
            if (editObjectNotification == null) return;
            // Paste and clear only refresh when the notified object is the sheet itself; see
            // RefreshDocumentHotSpotArrayForSheet.
            RefreshDocumentHotSpotArrayForSheet(editObjectNotification.GetState_GraphicalObject());
        }

        protected override void Handle_ClipboardClear(IAssistantNotification aNotification)
        {
            IEditObjectNotification editObjectNotification = aNotification as IEditObjectNotification;
            if (editObjectNotification == null) return;
            RefreshDocumentHotSpotArrayForSheet(editObjectNotification.GetState_GraphicalObject());
        }

        protected override void Handle_UndoRedo(IAssistantNotification aNotification)
        {
            IUndoObjectNotification undoObjectNotification = aNotification as IUndoObjectNotification;
            if (undoObjectNotification == null) return;

            // Two independent flags let one undo/redo step that touched both wires and buses
            // refresh both families, each at most once.
            bool doRefreshNonBusHotSpotArray = false;
            bool doRefreshBusHotSpotArray = false;
            ISchDocument aDoc = null;
            for (int i = 0; i < undoObjectNotification.GetState_ObjectsCount(); i++)
            {
                // Once both refreshes are known to be needed, the remaining objects cannot change
                // the outcome.
                if (doRefreshNonBusHotSpotArray && doRefreshBusHotSpotArray)
                    break;

                TUndoActionCode undoActionCode = undoObjectNotification.GetState_ActionCode(i);
                // Only no-event, modify and place entries count; any other action code is skipped
                // and affects neither the flags nor the document choice.
                if (undoActionCode != TUndoActionCode.NoEvent &&
                    undoActionCode != TUndoActionCode.eUndoRedo_Modify &&
                    undoActionCode != TUndoActionCode.eUndoRedo_Place)
                {
                    continue;
                }

                IGraphicalObject graphicalObject = undoObjectNotification.GetState_Object(i);
                // The document comes from the first considered object that yields one; documents
                // of later objects are not consulted.
                if (aDoc == null)
                    aDoc = graphicalObject?.GetOwnerDocumentExt();

                if (!doRefreshNonBusHotSpotArray && IsSupportedNonBusObject(graphicalObject))
                    doRefreshNonBusHotSpotArray = true;

                if (!doRefreshBusHotSpotArray && IsSupportedBusObject(graphicalObject))
                    doRefreshBusHotSpotArray = true;
            }

            if (doRefreshNonBusHotSpotArray)
            {
                HashSet<TObjectId> startObjectSet = StartObjectSet;
                startObjectSet.Remove(TObjectId.eBus);
                // Passes null as the object, so the harness-wire test before polyline optimisation
                // is false and BreakWiresAtHotSpots gets no specific object; splice insertion is
                // on.
                RefreshDocumentHotSpotArray(aDoc, startObjectSet.ToArray(), null, true);
            }

            // When both flags are set, this second refresh resets the array again, leaving it
            // holding only the bus-side hot spots.
            if (doRefreshBusHotSpotArray)
            {
                HashSet<TObjectId> startObjectSet = StartObjectSet;
                startObjectSet.Remove(TObjectId.eWire);
                startObjectSet.Remove(TObjectId.eParameterSet);
                startObjectSet.Remove(TObjectId.eBezier);
                startObjectSet.Remove(TObjectId.eArc);
                RefreshDocumentHotSpotArray(aDoc, startObjectSet.ToArray(), null, true);
            }
        }

        protected override void Handle_ObjectPlace(IAssistantNotification aNotification)
        {
            IEditObjectNotification editObjectNotification = aNotification as IEditObjectNotification;
            if (editObjectNotification == null) return;
            IGraphicalObject aGraphicalObject = editObjectNotification.GetState_GraphicalObject();
            bool insertSplice = context.OptimizePolylineWrapper.HarnessSpliceShouldBeInserted(aGraphicalObject?.GetOwnerDocumentExt());
            // Unlike Handle_InteractivePlacementSuccess, no junction connections are added here;
            // only the array is rebuilt.
            RefreshDocumentHotSpotArray(aGraphicalObject, insertSplice, true);
        }

        protected override void Handle_EditObjectList(IAssistantNotification aNotification)
        {
            IEditObjectListNotification editObjectListNotification = aNotification as IEditObjectListNotification;
            if (editObjectListNotification == null) return;

            // Same scan as Handle_UndoRedo but without the action-code filter: every listed object
            // is considered.
            bool doRefreshNonBusHotSpotArray = false;
            bool doRefreshBusHotSpotArray = false;
            ISchDocument aDoc = null;
            for (int i = 0; i < editObjectListNotification.GetState_ObjectsCount(); i++)
            {
                if (doRefreshNonBusHotSpotArray && doRefreshBusHotSpotArray)
                    break;

                IGraphicalObject graphicalObject = editObjectListNotification.GetState_Object(i);
                if (aDoc == null)
                    aDoc = graphicalObject?.GetOwnerDocumentExt();

                if (!doRefreshNonBusHotSpotArray && IsSupportedNonBusObject(graphicalObject))
                    doRefreshNonBusHotSpotArray = true;

                if (!doRefreshBusHotSpotArray && IsSupportedBusObject(graphicalObject))
                    doRefreshBusHotSpotArray = true;
            }

            if (doRefreshNonBusHotSpotArray)
            {
                HashSet<TObjectId> startObjectSet = StartObjectSet;
                startObjectSet.Remove(TObjectId.eBus);
                RefreshDocumentHotSpotArray(aDoc, startObjectSet.ToArray(), null, true);
            }

            if (doRefreshBusHotSpotArray)
            {
                HashSet<TObjectId> startObjectSet = StartObjectSet;
                startObjectSet.Remove(TObjectId.eWire);
                startObjectSet.Remove(TObjectId.eParameterSet);
                startObjectSet.Remove(TObjectId.eBezier);
                startObjectSet.Remove(TObjectId.eArc);
                RefreshDocumentHotSpotArray(aDoc, startObjectSet.ToArray(), null, true);
            }
        }

        /// <summary>
        /// BeforeUpdate and AfterUpdate are handed to BreakWiresAtHotSpots as callbacks; each
        /// forwards the object to the robot manager with its own fixed message code and zero
        /// pointer arguments.
        /// </summary>
        private void BeforeUpdate(IGraphicalObject graphicalObject)
        {
            context.RobotManager.SendMessage(graphicalObject, IntPtr.Zero, 2, IntPtr.Zero);
        }

        private void AfterUpdate(IGraphicalObject graphicalObject)
        {
            context.RobotManager.SendMessage(graphicalObject, IntPtr.Zero, 3, IntPtr.Zero);
        }

        private void RefreshDocumentHotSpotArray(ISchDocument aDoc, TObjectId[] aObjectSet, IGraphicalObject aGraphicalObject, bool aInsertSplice, bool shouldClearVertices = true)
        {
            // Reset comes before the null check, so a null document still leaves the array empty
            // instead of holding an earlier refresh's hot spots.
            documentHotSpotArray.Reset();
            if (aDoc == null) return;

            // The list's tolerance is the internal tolerance for the document's unit system.
            LineList objects = new LineList(Rt_Schematic.Consts.cSchInternalTolerance[aDoc.GetState_UnitSystem()]);
            if (shouldClearVertices)
            {
                // This is the only call in the method that can fill objects; when
                // shouldClearVertices is false, the loop and the wire-breaking step see an empty
                // list.
                context.OptimizePolylineWrapper.ClearRedundantPolyVertices(aDoc, new TObjectSet(aObjectSet), objects);
            }

            // Iterates backwards because non-wire objects are removed as they are processed;
            // removing at i leaves lower indices valid. After the loop only wires and harness
            // wires remain in objects.
            for (int i = objects.Count - 1; i >= 0; i--)
            {
                // Harness wires are tested before IWire, so they never reach the wire branch. Only
                // their first and last vertices are added (vertex indices are 1-based), each tied
                // to the harness wire.
                if (objects[i] is ISchHarnessWire harnessWire)
                {
                    int numVertices = harnessWire.GetState_VerticesCount();
                    ((HotSpotArray)documentHotSpotArray).AddLocation(harnessWire.GetState_Vertex(1), harnessWire);
                    ((HotSpotArray)documentHotSpotArray).AddLocation(harnessWire.GetState_Vertex(numVertices), harnessWire);
                }
                else if (objects[i] is IWire wire)
                {
                    documentHotSpotArray.AddObjectHotSpots(wire);
                    // Besides the wire's own hot spots, each interior vertex is added as a bare
                    // location: a four-vertex wire adds vertices 2 and 3, and a two-vertex wire
                    // adds none.
                    int numVertices = wire.GetState_VerticesCount();
                    for (int i2 = 2; i2 < numVertices; i2++)
                    {
                        documentHotSpotArray.AddSingleLocation(wire.GetState_Vertex(i2));
                    }
                }
                else
                {
                    // Any other gathered object contributes its hot spots but is dropped from the
                    // list, so only wires are passed on to BreakWiresAtHotSpots.
                    IGraphicalObject? graphicalObject = objects[i];
                    if (graphicalObject != null)
                    {
                        documentHotSpotArray.AddObjectHotSpots(graphicalObject);
                    }
                    objects.RemoveAt(i);
                }
            }

            if (context.Preferences.Get_BreakWiresAtAutojunctions())
            {
                List<IGraphicalObject> updatedObjectList = new List<IGraphicalObject>();
                // Segment lists are built after the removals above, so they cover only the
                // remaining wires.
                objects.BuildSegmentLists();
                context.OptimizePolylineWrapper.BreakWiresAtHotSpots(objects, documentHotSpotArray, aDoc,
                    BeforeUpdate, AfterUpdate, aInsertSplice, aGraphicalObject, updatedObjectList);

                // Parameter-set polylines are re-optimised only when the break step reported
                // updated objects or the triggering object is a harness wire; a null object
                // satisfies neither test.
                if (updatedObjectList.Count > 0 || aGraphicalObject is ISchHarnessWire)
                {
                    context.OptimizePolylineWrapper.OptimizePolyLinesOfType(TObjectId.eParameterSet, aDoc, null, updatedObjectList);
                }
            }

            if (context.Preferences.Get_DisplayCrossOvers())
            {
                // Crossovers are recalculated for the whole document on every refresh with this
                // preference on, whether or not any wire was broken.
                CrossOverCalculator.CalculateAllWireCrossOvers(aDoc);
            }
        }

        private void RefreshDocumentHotSpotArrayForSheet(IGraphicalObject aGraphicalObject)
        {
            ISchDocument aDoc = aGraphicalObject?.GetOwnerDocumentExt();
            if (aDoc == null) return;

            // Check if the graphical object is a sheet.
            if (aGraphicalObject.GetState_ObjectId() == TObjectId.eSchFile)
            {
                // Only a sheet-level object triggers a refresh, using the non-bus start set with
                // splices on and passing the sheet as the object. Any other object leaves the
                // array as it was, since the reset happens only inside the called refresh.
                HashSet<TObjectId> startObjectSet = StartObjectSet;
                startObjectSet.Remove(TObjectId.eBus);
                RefreshDocumentHotSpotArray(aDoc, startObjectSet.ToArray(), aGraphicalObject, true);
            }
        }

        private void RefreshDocumentHotSpotArray(IGraphicalObject aGraphicalObject, bool aInsertSplice, bool shouldClearVertices = true)
        {
            // Reset comes first, so an object without a document or of an unsupported type leaves
            // the array empty.
            documentHotSpotArray.Reset();

            ISchDocument aDoc = aGraphicalObject?.GetOwnerDocumentExt();
            if (aDoc == null) return;

            HashSet<TObjectId> startObjectSet = StartObjectSet;
            // The non-bus test runs first; a match drops only buses from the start set, and an
            // unsupported object exits before any refresh work.
            if (IsSupportedNonBusObject(aGraphicalObject))
            {
                startObjectSet.Remove(TObjectId.eBus);
            }
            else if (IsSupportedBusObject(aGraphicalObject))
            {
                startObjectSet.Remove(TObjectId.eWire);
                startObjectSet.Remove(TObjectId.eParameterSet);
                startObjectSet.Remove(TObjectId.eBezier);
                startObjectSet.Remove(TObjectId.eArc);
            }
            else
            {
                // Exit early if the object is not supported.
                return;
            }

            // shouldClearVertices is forwarded unchanged, so the false from
            // Handle_InteractivePlacementBegin reaches the gathering step.
            RefreshDocumentHotSpotArray(aDoc, startObjectSet.ToArray(), aGraphicalObject, aInsertSplice, shouldClearVertices);
        }

        private static bool IsSupportedNonBusObject(IGraphicalObject aGraphicalObject)
        {
            // A port outside the non-bus set still qualifies when IsBusPort returns false for it.
            bool isSupportedNonBusObject = AutoJunctionObjectSets.NonBusObjectSet.Contains(aGraphicalObject.GetState_ObjectId());
            if (!isSupportedNonBusObject && aGraphicalObject is ISchPort port)
            {
                isSupportedNonBusObject = !IsBusPort(port);
            }

            return isSupportedNonBusObject;
        }

        private static bool IsSupportedBusObject(IGraphicalObject aGraphicalObject)
        {
            // Plain buses qualify directly; other objects qualify only if they are ports that
            // IsBusPort accepts.
            bool isSupportedBusObject = aGraphicalObject.GetState_ObjectId() == TObjectId.eBus;
            if (!isSupportedBusObject && aGraphicalObject is ISchPort port)
            {
                return IsBusPort(port);
            }

            return isSupportedBusObject;
        }

        /// <summary>
        /// Returns true if the port is a bus port; otherwise false.
        /// </summary>
        private static bool IsBusPort(ISchPort aPort)
        {
            // A null port is classed as a bus port.
            if (aPort == null) return true;
            // A name containing two consecutive dots counts as a bus: "D[0..7]" gives IndexOf 3,
            // so true, while "CLK" gives -1, so false. A null name makes the expression null, and
            // null != -1 is true, so unnamed ports are treated as bus ports too.
            return aPort.GetState_Name()?.IndexOf("..", StringComparison.Ordinal) != -1;
        }

        private void InvalidateConnectionsForObjectBoundingRectangle(IGraphicalObject aGraphicalObject)
        {
            // Null objects and objects whose document is not an ISheet are ignored.
            ISheet oSheet = aGraphicalObject?.GetOwnerDocumentExt() as ISheet;
            if (oSheet == null) return;

            TObjectSet tObjects = new TObjectSet();
            // The rectangle is calculated with the sheet bounding type for this object; tObjects
            // is passed by reference to the factory and not used afterwards.
            TCoordRect objectRect = context.BoundingRectangleFactory
                .Create(TBoundingRectangleType.eBRT_Sheet, aGraphicalObject, ref tObjects)
                .Calculate();

            // Only wire connections are examined, never bus connections. Matching connections stay
            // in the array with their object count set to zero.
            for (int i = 0; i < oSheet.GetState_WireConnections().GetState_ConnectionsCount(); i++)
            {
                IConnection connection = oSheet.GetState_WireConnections().GetState_Connection(i);
                if (GeometryUtils.LocationInsideRect(connection.GetState_Location(), objectRect))
                {
                    connection.SetState_ObjectsCount(0);
                }
            }
        }

        private void CheckLocationForConnection(TLocation location, IConnectionsArray connectionsArray, bool isWireCorner)
        {
            bool addConnections = false;

            // A wire corner starts at one, so it needs one fewer match: with isWireCorner true,
            // two document hot spots at the location reach three and form a junction.
            int count = isWireCorner ? 1 : 0;
            int hotSpotCount = documentHotSpotArray.GetState_Count();
            // Hot-spot indices are 1-based and run to the count inclusive.
            for (int i = 1; i <= hotSpotCount; i++)
            {
                if (GeometryUtils.LocationsEqual(documentHotSpotArray.GetState_HotSpot(i), location))
                {
                    count++;
                }
            }

            // Three or more matching document hot spots at one location count as a junction; two
            // matches (the placed end and one other) are only an end-to-end or end-to-pin contact
            // and get no junction.
            if (count >= 3)
            {
                addConnections = true;
            }
            else
            {
                // With fewer than three matching points, a junction still forms where the location
                // lies on a hot-spot line but is not one of its end points, i.e. a T onto the
                // middle of a segment.
                int lineCount = documentHotSpotArray.GetState_LineCount();
                for (int i = 1; i <= lineCount; i++)
                {
                    TLocation location1 = documentHotSpotArray.GetState_HotSpotLine(i).Location1;
                    TLocation location2 = documentHotSpotArray.GetState_HotSpotLine(i).Location2;
                    // Every line is tested even after a hit; addConnections is only a flag, so
                    // several matching lines still add one set of connections.
                    if (GeometryUtils.HitLineSegment(location, location1, location2, 2, 0) &&
                        !GeometryUtils.LocationsEqual(location, documentHotSpotArray.GetState_HotSpotLine(i).Location1) &&
                        !GeometryUtils.LocationsEqual(location, documentHotSpotArray.GetState_HotSpotLine(i).Location2))
                    {
                        addConnections = true;
                    }
                }
            }

            // At most one set of connections is added per call, however many hot spots or lines
            // matched.
            if (addConnections)
            {
                // Add wire connections so a wire or bus junction is displayed here.
                connectionsArray.AddConnection(location);
                connectionsArray.AddConnection(location);
                connectionsArray.AddConnection(location);
            }
        }

        private void CheckLineForConnections(TLocation location1, TLocation location2, IConnectionsArray connectionsArray)
        {
            int hotSpotCount = documentHotSpotArray.GetState_Count();
            for (int i = 1; i <= hotSpotCount; i++)
            {
                // Each document hot spot lying strictly inside the placed line gets its own three
                // connections, so one line can yield several junctions; hot spots at either end
                // point are left to CheckLocationForConnection.
                TLocation point = documentHotSpotArray.GetState_HotSpot(i);
                if (GeometryUtils.HitLineSegment(point, location1, location2, 2, 0) &&
                    !GeometryUtils.LocationsEqual(point, location1) &&
                    !GeometryUtils.LocationsEqual(point, location2))
                {
                    // Add wire connections so a wire or bus junction is displayed here.
                    connectionsArray.AddConnection(point);
                    connectionsArray.AddConnection(point);
                    connectionsArray.AddConnection(point);
                }
            }
        }

        private void AddWireOrBusConnectionsForPlacedObject(IGraphicalObject aGraphicalObject)
        {
            ISheet oSheet = aGraphicalObject?.GetOwnerDocumentExt() as ISheet;
            if (oSheet == null) return;

            IConnectionsArray connArray = null;

            ISchPort port = aGraphicalObject as ISchPort;
            TObjectId objectId = aGraphicalObject.GetState_ObjectId();
            // Wires and non-bus ports use the sheet's wire connections, and buses and bus ports
            // use its bus connections; any other object type gets no connection update.
            if (objectId == TObjectId.eWire || (port != null && !IsBusPort(port)))
            {
                connArray = oSheet.GetState_WireConnections();
            }
            else if (objectId == TObjectId.eBus || (port != null && IsBusPort(port)))
            {
                connArray = oSheet.GetState_BusConnections();
            }

            if (connArray == null) return;

            // A fresh array holds just this object's points and lines, leaving the shared document
            // array untouched.
            IHotSpotArray hotSpotArray = context.HotSpotArrayFactory.CreateHotSpotArray();
            hotSpotArray.AddObjectHotSpots(aGraphicalObject);

            int count = hotSpotArray.GetState_Count();
            for (int i = 1; i <= count; i++)
            {
                // Existing connections at the object's points and along its lines are removed
                // first, so stale junctions disappear before the checks below add back those the
                // document array still supports.
                connArray.RemoveAllConnectionsAt(hotSpotArray.GetState_HotSpot(i));
            }

            count = hotSpotArray.GetState_LineCount();
            for (int i = 1; i <= count; i++)
            {
                connArray.RemoveAllConnectionsForLine(
                    hotSpotArray.GetState_HotSpotLine(i).Location1,
                    hotSpotArray.GetState_HotSpotLine(i).Location2);
            }

            // Each of the placed object's points is matched against the document array, then each
            // of its lines is scanned for document hot spots lying on it.
            count = hotSpotArray.GetState_Count();
            TObjectId objId = aGraphicalObject.GetState_ObjectId();
            bool isWireOrBus = objId == TObjectId.eWire || objId == TObjectId.eBus;

            for (int i = 1; i <= count; i++)
            {
                bool isWireCorner = i >= 1 && i <= count;
                CheckLocationForConnection(hotSpotArray.GetState_HotSpot(i), connArray, isWireOrBus && !isWireCorner);
            }

            count = hotSpotArray.GetState_LineCount();
            for (int i = 1; i <= count; i++)
            {
                CheckLineForConnections(
                    hotSpotArray.GetState_HotSpotLine(i).Location1,
                    hotSpotArray.GetState_HotSpotLine(i).Location2,
                    connArray);
            }
        }
    }
}
