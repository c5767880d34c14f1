/*
 * Runs one interactive drag, rotate or mirror of schematic objects, then either keeps the result
 * or rolls it back. SetupToMoveObject resets the drag marks of every spatial object and hands hot
 * spots and wire segments to the native stagger engine. The engine calls back AddToLists for each
 * object it will change, which records the object and a replicated backup. Each MoveByXY,
 * RotateBy90 or mirror goes through the engine and then Update, which repositions attached net
 * labels, directives and wire parameters and rebuilds the inverted preview lines. Drag junctions
 * come from comparing connection arrays and spatial-analysis net lists taken before the move with
 * fresh ones. UpdateAfterInteractive then either notifies and optimizes the wires, or restores the
 * backups when the drag was cancelled.
 */
using System.Diagnostics.CodeAnalysis;
using Melnotro.Dxp.Classes;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;
using Melnotro.Sch.DataModel.EngineObjects.Utils.HotSpot;
using Melnotro.Sch.DataModel.ObjectDragger.NativeNetStagger;
using Melnotro.Sch.DataModel.ObjectDraggerExtended;

namespace Melnotro.Sch.DataModel.ObjectDragger
{
    /// <summary>
    /// Note:
    /// There are issues associated with the diagram with the red border indicating that the group is a schematic block.
    /// The logic of the erase workspace rectangle function is to determine whether the remove wire is in the red border.
    /// However, the function traverses the wire vertices.
    /// If the wire passes through the red border and the red border intersects with the wire vertex, the connection of the two wires is removed.
    /// To solve the issue, just use the schematic block vertices as a hotspot for moving the wire individually. No changes have been made to the remove wire logic.
    /// </summary>
    internal class DragGroupDelphi : SCHInterfaces.IDragGroup
    {
        /// <summary>
        /// Objects the stagger engine reported as changing, in the order they were reported.
        /// AddToLists skips any object that already carries the moved-list mark, so each object
        /// appears once. RestoreBackToTheOriginalState may set entries to null and then calls Pack
        /// on the list.
        /// </summary>
        private readonly List<SCHInterfaces.IGraphicalObject> changingList = new();
        /// <summary>
        /// Replicated copies of each changing object and of each captured net label or directive.
        /// Every copy points back at its live original through SetState_GraphicalObjectField.
        /// RestoreBackup follows that link to roll the original back, and HasLockedObject reads the
        /// lock flag from these copies.
        /// </summary>
        private readonly List<SCHInterfaces.IGraphicalObject> backupList = new();
        /// <summary>
        /// Net labels and directives found lying on a changing wire-type polyline. They are
        /// repositioned through netLocations rather than added to changingList, but they are
        /// hidden, notified, registered for spatial analysis and redrawn alongside it.
        /// </summary>
        private readonly List<SCHInterfaces.IGraphicalObject> netLabelsAndDirectives = new();
        /// <summary>
        /// All four connection arrays are created only when the document is a sheet; on other
        /// documents they stay null. That is why every helper that touches them first checks for
        /// null or for ISheet. wireJunctions and busJunctions hold the connections of the changing
        /// objects at their current position.
        /// </summary>
        private readonly Rt_Schematic.IConnectionsArray wireJunctions;
        private readonly Rt_Schematic.IConnectionsArray busJunctions;
        /// <summary>
        /// Copies of the wire and bus junctions taken once during setup, before anything moves.
        /// DrawJunctions compares the live arrays against these, so unchanged junctions are not
        /// drawn during the drag.
        /// </summary>
        private readonly Rt_Schematic.IConnectionsArray existingWireJunctions;
        private readonly Rt_Schematic.IConnectionsArray existingBusJunctions;
        /// <summary>
        /// Net name mapped to (handle, net item data) pairs, read from spatial analysis in
        /// PrepareForInteractive before the drag starts. FindChangedNets uses it as the baseline.
        /// It is filled nowhere else, so without that call every current net counts as new.
        /// </summary>
        private readonly Dictionary<string, List<(string, NetItemData)>> existingNets = new();
        /// <summary>
        /// Locations of net items that appeared, disappeared or moved to another net between the
        /// baseline and the latest analysis. LocationIsConnectedToChangedNetItem uses it to filter
        /// drag junctions; when it is empty, no junction passes that filter.
        /// </summary>
        private readonly List<rt_basic.TLocation> changedNetItems = new();
        private readonly SCHInterfaces.ISchDocument document;
        private readonly SCHInterfaces.IRobotManager robotManager;
        private readonly SCHInterfaces.IPreferences preferences;

        /// <summary>
        /// Cursor read in the constructor and handed back through SetSavedCursor in Moved and
        /// DoFinalize.
        /// </summary>
        private readonly ulong saveCursor;

        // here IAdvSchUtils is used because we can't have MoveObjectMode just because we have almost all data to recreate it here
        private readonly SCHInterfaces.IAdvSchUtils advSchUtils;
        /// <summary>
        /// True when the whole selection moves rather than a single object. In that case setup
        /// passes no single object to the engine, AlignToGrid does nothing, and SnapToHotSpot uses
        /// the hot spots of every main move object.
        /// </summary>
        private readonly bool moveSelection;
        /// <summary>
        /// Nesting depth of BeginUpdate and EndUpdate. Update does its work only at depth zero,
        /// which lets MirrorY chain several transforms and refresh once at the end.
        /// </summary>
        private int updateCount;

        // This holds the native staggering engine wrapper, private
        private readonly NativeNetStaggerEngine nativeStaggerEngine;

        /// <summary>
        /// Taken from the document's selected objects when they are of the SelectedObjects type,
        /// otherwise null; every use goes through a null-conditional access.
        /// </summary>
        private readonly DragStrategyController dragStrategy;

        /// <summary>
        /// Optimized polylines built only for the inverted preview. OptimizeLinesForDrawing clears
        /// and refills the list on every Update, and Export_ToScreen_Invert draws it type by type.
        /// </summary>
        private readonly List<SCHInterfaces.IBasicPolyline> drawingLinesList = new();

        /// <summary>
        /// Both flags start true so that the first junction pass and the first redraw are not
        /// suppressed. Moved raises both again, Export_ToScreen_Invert clears redrawRequired, and
        /// RedrawJunctionsIfNeeded clears redrawJunctionsRequired.
        /// </summary>
        private bool redrawJunctionsRequired = true;
        private bool redrawRequired = true;

        /// <summary>
        /// One entry per captured net label or directive, pairing it with the polyline it lay on.
        /// OnVerticesMoving forwards vertex moves to the matching entries, and
        /// MoveNetLabelsAndDirectives calls Update on each entry.
        /// </summary>
        private readonly List<NetLabelLocation> netLocations = new();
        /// <summary>
        /// Every wire-type object and sheet entry seen during setup. The stagger engine uses it to
        /// extend vertices and find staggered wires, and its wires are handed to the schematic
        /// block prepare function.
        /// </summary>
        private readonly DocumentWiresContext documentWires;
        /// <summary>
        /// movingWires holds the changing objects that are SchWire instances. affectedWires holds
        /// the other wires and buses that have a vertex on a junction of a moving wire. Both sets
        /// are refilled when drawing stops and are read again by SafeClearRedundantVertices.
        /// </summary>
        private readonly HashSet<SchWire> movingWires = new();
        private readonly HashSet<SchWire> affectedWires = new();

        /// <summary>
        /// Tracks schematic block wires whose vertices were saved during setup. RotateBy90 and
        /// MirrorX restore those vertices before the engine runs and save them again afterwards;
        /// RestoreBackToTheOriginalState and DoFinalize restore them as well.
        /// </summary>
        private readonly DragGroupDelphiSchematicBlockController schematicBlockController = new();

        /// <summary>
        /// Built once from dragStrategy and passed to the native stagger engine in the constructor.
        /// </summary>
        private readonly StaggerEngineProviders staggerEngineProviders;

        /// <summary>
        /// Gathers all the relevant polylines of the expected type and convert them into 2-point segments for later processing.
        /// </summary>
        /// <param name="objectId"></param>
        /// <param name="newList"></param>
        private void GatherAndConvertObjectsToOptimizeFromDocument(Rt_Schematic.TObjectId objectId, List<SCHInterfaces.IBasicPolyline> newList)
        {
            // First-level iteration limited to the single requested polyline type.
            var iterator = new SchIterator(document, RT_SchDataModel.TLookupDepth.eLookupFirstLevel, objectId);
            foreach (SCHInterfaces.IBasicPolyline oldPolyline in iterator.GetObjects<SCHInterfaces.IBasicPolyline>())
            {
                // Skips polylines that are already in the moved list, and skips the engine's
                // object to move when it is this very polyline. This leaves only stationary
                // polylines to become obstacles. When the object to move is null or not a
                // polyline, the type test fails and every polyline passes.
                if (!ObjectDraggerUtils.IsAddedToMovedList(oldPolyline) && (nativeStaggerEngine.ObjectToMove is not SCHInterfaces.IBasicPolyline oldLine || !ReferenceEquals(oldPolyline, oldLine)))
                {
                    OptimizePolyline.ConvertPolyLineIntoSegments(oldPolyline, newList, null);
                }
            }
        }

        /// <summary>
        /// Converts all the 2-point segments planned to be optimized into standard segments so they can interact with the other obstacles.
        /// </summary>
        /// <param name="newList"></param>
        private void CreateExistingSegments(List<SCHInterfaces.IBasicPolyline> newList)
        {
            // The segments go into the engine's ExistingSegments list, which
            // OptimizeLinesForDrawing later passes as its collision list.
            newList.ForEach(polyline => { nativeStaggerEngine.AddPolyLineSegments(polyline, nativeStaggerEngine.ExistingSegments); });
        }

        /// <summary>
        /// This is the initial step in all polyline geometric optimization process.
        /// It gathers all the relevant polylines, converts them into 2-point segments, and additional segments
        /// for the existing lines not being changed, but used as obstacles. Then the collinear and
        /// connected polylines are merged. This is in preparation for the optimization step.
        /// </summary>
        /// <param name="objectId"></param>
        private void PreparePolyLinesOfType(Rt_Schematic.TObjectId objectId)
        {
            // The merge step needs a universal document. On any other document type, nothing is
            // added to ExistingSegments for this polyline type.
            if (document is not SCHInterfaces.IUniversalDocument doc)
            {
                return;
            }
            var newList = new List<SCHInterfaces.IBasicPolyline>();
            GatherAndConvertObjectsToOptimizeFromDocument(objectId, newList);
            // The collinear merge runs before the connected merge. Both receive newList, and
            // CreateExistingSegments then reads the result back from that same list.
            OptimizePolyline.MergeCollinearPolylinesInList(newList);
            OptimizePolyline.MergeConnectedPolylinesInList(doc, newList);
            CreateExistingSegments(newList);
        }

        private void AddToLists(SCHInterfaces.IGraphicalObject graphicalObject)
        {
            // Callback handed to the stagger engine. A null object, or one that already carries
            // the moved-list mark, returns at once, so repeated callbacks for the same object add
            // it only once.
            if (graphicalObject == null || ObjectDraggerUtils.IsAddedToMovedList(graphicalObject))
            {
                return;
            }
            ObjectDraggerUtils.MarkAsAddedToMovedList(graphicalObject);
            changingList.Add(graphicalObject);
            // The replica keeps the state from before the drag. Pointing it back at the live
            // object is what lets RestoreBackup find which object to restore on cancel.
            var copy = (SCHInterfaces.IGraphicalObject)graphicalObject.I_Replicate_SetOriginal();
            copy.SetState_GraphicalObjectField(graphicalObject);
            backupList.Add(copy);
        }

        /// <summary>
        /// Returns true when some wire of the given type passes through location and also through a
        /// location in changedNetItems. For example, a new junction at (100,200) on a wire that
        /// also passes a pin whose net changed is drawn, while a junction on a wire touching no
        /// changed item is not. With no changed items it returns false without iterating.
        /// </summary>
        private bool LocationIsConnectedToChangedNetItem(rt_basic.TLocation location, Rt_Schematic.TObjectId objectId)
        {
            if (changedNetItems.Count == 0)
            {
                return false;
            }
            var iterator = new SchIterator(document, RT_SchDataModel.TLookupDepth.eLookupFirstLevel, objectId);
            
            foreach (SCHInterfaces.IWire wire in iterator.GetObjects<SCHInterfaces.IWire>())
            {
                // Any nonzero result of IsPointOnPolyline counts as a hit; the same true argument
                // is passed for both the junction test and the changed-item test.
                if (wire.IsPointOnPolyline(location, true) != 0)
                {
                    foreach (rt_basic.TLocation key in changedNetItems)
                    {
                        if (wire.IsPointOnPolyline(key, true) != 0)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Engine callback raised when a wire's vertices move. The vertex list is forwarded only to
        /// entries whose owner is that same wire instance, compared by reference.
        /// </summary>
        public void OnVerticesMoving(MoveVerticesWrapper wrapper)
        {
            foreach (NetLabelLocation netLocation in netLocations)
            {
                if (netLocation.PolyLine != null && ReferenceEquals(netLocation.PolyLine, wrapper.WireToBeChanged))
                {
                    netLocation.OnVerticesMoving(wrapper.MoveVertexList);
                }
            }
        }

        #region --- ENVIRONMENT SAVE --------------------------------------------

        /// <summary>
        /// Adds the connections a changing wire creates to both the wire and bus arrays, and those
        /// of a component to the wire array only. Other object types, and documents that are not
        /// sheets, add nothing.
        /// </summary>
        private void GetJunctionsFromGraphicalObject(SCHInterfaces.IGraphicalObject g)
        {
            if (document is not SCHInterfaces.ISheet sheet)
            {
                return;
            }

            if (g is SCHInterfaces.IWire wire)
            {
                wireJunctions.AddJunctionsFromWire(sheet.GetState_WireConnections(), (Rt_Schematic.ISch_Wire)wire);
                busJunctions.AddJunctionsFromWire(sheet.GetState_BusConnections(), (Rt_Schematic.ISch_Wire)wire);
            }
            else if (g is SCHInterfaces.ISchComponent component)
            {
                wireJunctions.AddJunctionsFromComponent(sheet.GetState_WireConnections(), (Rt_Schematic.ISch_Component)component);
            }
        }

        /// <summary>
        /// Rebuilds wireJunctions and busJunctions from scratch for the current positions of every
        /// changing object. The reset keeps connections from earlier positions from piling up.
        /// </summary>
        private void RefreshJunctionConnections()
        {
            if (document is not SCHInterfaces.ISheet)
            {
                return;
            }

            ResetConnections();

            foreach (SCHInterfaces.IGraphicalObject g in changingList)
            {
                GetJunctionsFromGraphicalObject(g);
            }
        }

        /// <summary>
        /// Snapshots the current junctions into the existing arrays. Setup calls it right after
        /// RefreshJunctionConnections, so the baseline holds the connections of the changing
        /// objects before they move.
        /// </summary>
        private void StoreExistingConnections()
        {
            static void CopyConnections(Rt_Schematic.IConnectionsArray connectionsArraySrc, Rt_Schematic.IConnectionsArray connectionArrayDst)
            {
                if (connectionsArraySrc == null || connectionArrayDst == null)
                {
                    return;
                }

                // count is the last index, so the loop runs zero times when the source array is
                // empty.
                var count = connectionsArraySrc.GetState_ConnectionsCount() - 1;
                for (var index = 0; index <= count; index++)
                {
                    var connection = connectionsArraySrc.GetState_Connection(index);
                    connectionArrayDst.AddConnection(connection.GetState_Location());
                }
            }

            CopyConnections(wireJunctions, existingWireJunctions);
            CopyConnections(busJunctions, existingBusJunctions);
        }

        /// <summary>
        /// Null-conditional because both arrays exist only for sheet documents.
        /// </summary>
        private void ResetConnections()
        {
            wireJunctions?.ResetAllConnections();
            busJunctions?.ResetAllConnections();
        }

        protected void BeginUpdate()
        {
            updateCount++;
        }

        /// <summary>
        /// Update runs only when this brings the counter back to zero. Calls must pair with
        /// BeginUpdate: the counter is not clamped, so an extra EndUpdate takes it below zero and
        /// Update then does nothing.
        /// </summary>
        protected void EndUpdate()
        {
            updateCount--;
            if (updateCount == 0)
            {
                Update();
            }
        }

        /// <summary>
        /// Rolls each live original back to its backed-up copy. Invalidating before and after the
        /// restore marks both the area the object covered during the drag and the area it returns
        /// to.
        /// </summary>
        private void RestoreBackup()
        {
            foreach (SCHInterfaces.IGraphicalObject o in backupList)
            {
                SCHInterfaces.IGraphicalObject original = o.GetState_GraphicalObjectField();
                if (original != null)
                {
                    original.GraphicallyInvalidate();
                    original.I_RestoreFromCopy(o);
                    original.GraphicallyInvalidate();
                }
            }
        }

        #endregion --- ENVIRONMENT SAVE --------------------------------------------
        #region --- ROTATE N MOVE NETLABELS -------------------------------------------

        /// <summary>
        /// Records a net label or directive lying on a changing polyline and ties it to that
        /// polyline for later repositioning. It also backs the object up in the same way as a
        /// changing object. Unlike AddToLists, it sets no moved-list mark.
        /// </summary>
        private void ProcessNetLabelOrDirective(SCHInterfaces.IGraphicalObject aNetLabelOrDirective, SCHInterfaces.IBasicPolyline aOwnerPolyLine)
        {
            netLabelsAndDirectives.Add(aNetLabelOrDirective);
            netLocations.Add(new NetLabelLocation(aNetLabelOrDirective, aOwnerPolyLine));
            var copy = (SCHInterfaces.IGraphicalObject)aNetLabelOrDirective.I_Replicate_SetOriginal();
            copy.SetState_GraphicalObjectField(aNetLabelOrDirective);
            backupList.Add(copy);
        }

        /// <summary>
        /// True only for wire-type polylines whose line passes through the location. Components and
        /// other non-polyline changing objects never own a label here.
        /// </summary>
        private bool IsLocationOnPolyline(SCHInterfaces.IGraphicalObject aPolyline, rt_basic.TLocation netLabelOrDirectiveLocation) => 
            aPolyline is SCHInterfaces.IBasicPolyline basicPolyline &&
            basicPolyline.GetState_ObjectId().OneOf(Rt_Schematic.Consts.WireObjectsArray) &&
            basicPolyline.IsPointOnPolyline(netLabelOrDirectiveLocation, true) != 0;

        /// <summary>
        /// Scans first-level objects of the WireBelongObjects types whose drag state is 0. Each one
        /// lying on a changing wire-type polyline is attached to the first such polyline in
        /// changingList order.
        /// </summary>
        private void RemoveNetLabelsAndDirectives()
        {
            var iterator = new SchIterator(document, RT_SchDataModel.TLookupDepth.eLookupFirstLevel, new Rt_Schematic.TObjectSet(ObjectDraggerUtils.WireBelongObjects));
            foreach (var netLabelOrDirective in iterator.GetObjects<SCHInterfaces.IGraphicalObject>().Where(g => ObjectDraggerUtils.GetDragState(g) == 0))
            {
                var locationToTest = netLabelOrDirective.GetState_Location();
                SCHInterfaces.IBasicPolyline ownerPolyLine = null;
                foreach (SCHInterfaces.IGraphicalObject polyLine in changingList)
                {
                    if (!IsLocationOnPolyline(polyLine, locationToTest))
                    {
                        continue;
                    }

                    ownerPolyLine = (SCHInterfaces.IBasicPolyline)polyLine;
                    break;
                }

                // A label or directive that lies on no changing polyline is left untouched and is
                // not backed up.
                if (ownerPolyLine != null)
                {
                    ProcessNetLabelOrDirective(netLabelOrDirective, ownerPolyLine);
                }
            }
        }

        #endregion --- ROTATE N MOVE NETLABELS -------------------------------------------

        /// <summary>
        /// Undoes a cancelled drag. Schematic block vertices are restored first, then every
        /// backed-up original, and then the replicas are destroyed. Wires that the drag inserted
        /// into the document are unregistered from it.
        /// </summary>
        private void RestoreBackToTheOriginalState()
        {
            schematicBlockController.RestoreVertices();
            RestoreBackup();
            // The replicas are needed only for the restore above, so they are destroyed right
            // after it.
            foreach (SCHInterfaces.IGraphicalObject graphicalObject in backupList)
            {
                graphicalObject.DestroyObject();
            }
            {
                var lastIndex = changingList.Count - 1;
                for (var index = 0; index <= lastIndex; ++index)
                {
                    SCHInterfaces.IGraphicalObject changingObject = changingList[index];
                    if (changingObject == null || !ObjectDraggerUtils.IsWireInserted(changingObject))
                    {
                        continue;
                    }

                    // The slot is set to null rather than removed, so the indices the loop walks
                    // stay valid until Pack runs after it.
                    changingList[index] = null;
                    document.I_UnRegisterFromDocument(changingObject);
                }
            }
            
            changingList.Pack();
        }

        /// <summary>
        /// This calls all the steps needed to completely optimize the polylines of a certain type.
        /// The steps are prepare, optimize, and update.
        /// The update stage removes the original polyline from the document and creates the new optimized
        /// polyline(s) in the document.
        /// </summary>
        /// <param name="performSpatialAnalysis"></param>
        private void PerformWireOptimization(Action? performSpatialAnalysis = null)
        {
            // Optimizes each polyline type in turn against the engine's current object to move and
            // main move objects. The optional callback is passed down to every type, and
            // UpdateAfterInteractive uses it to rerun spatial analysis.
            SCHInterfaces.IGraphicalObject objectToMove = nativeStaggerEngine.ObjectToMove;
            IReadOnlyList<SCHInterfaces.IGraphicalObject> mainMoveObjects = nativeStaggerEngine.MainMoveObjects;
            OptimizePolyline.OptimizePolyLinesOfType(Rt_Schematic.TObjectId.eWire, document, objectToMove, mainMoveObjects, performSpatialAnalysis);
            OptimizePolyline.OptimizePolyLinesOfType(Rt_Schematic.TObjectId.eBus, document, objectToMove, mainMoveObjects, performSpatialAnalysis);
            OptimizePolyline.OptimizePolyLinesOfType(Rt_Schematic.TObjectId.eSignalHarness, document, objectToMove, mainMoveObjects, performSpatialAnalysis);
            OptimizePolyline.OptimizePolyLinesOfType(Rt_Schematic.TObjectId.eHarnessWire, document, objectToMove, mainMoveObjects, performSpatialAnalysis);
            OptimizePolyline.OptimizePolyLinesOfType(Rt_Schematic.TObjectId.eHarnessBundle, document, objectToMove, mainMoveObjects, performSpatialAnalysis);
        }
        /// <summary>
        /// This overload fills oldList and newList for one type. RedrawJunctionsIfNeeded then
        /// unregisters the old polylines and registers the new ones itself, only for the span of a
        /// spatial analysis.
        /// </summary>
        private void PerformWireOptimization(List<SCHInterfaces.IBasicPolyline> oldList, List<SCHInterfaces.IBasicPolyline> newList, Rt_Schematic.TObjectId objectId) => 
            OptimizePolyline.PerformWireOptimization(objectId, document, oldList, newList, nativeStaggerEngine.ObjectToMove, nativeStaggerEngine.MainMoveObjects);
        
        /// <summary>
        /// Rebuilds the preview lines from changingList, checking collisions against the stationary
        /// segments prepared in setup. Types run from harness bundle down to plain wire, which is
        /// the reverse of the order Export_ToScreen_Invert draws them in.
        /// </summary>
        private void OptimizeLinesForDrawing()
        {
            // Clearing first keeps lines from a previous drag position out of the preview.
            ClearLinesForDrawing();

            List<Segment> collisionCheckingList = nativeStaggerEngine.ExistingSegments;

            OptimizePolyline.OptimizePolyLinesOfType(Rt_Schematic.TObjectId.eHarnessBundle, document, changingList, collisionCheckingList, drawingLinesList);
            OptimizePolyline.OptimizePolyLinesOfType(Rt_Schematic.TObjectId.eHarnessWire, document, changingList, collisionCheckingList, drawingLinesList);
            OptimizePolyline.OptimizePolyLinesOfType(Rt_Schematic.TObjectId.eSignalHarness, document, changingList, collisionCheckingList, drawingLinesList);
            OptimizePolyline.OptimizePolyLinesOfType(Rt_Schematic.TObjectId.eBus, document, changingList, collisionCheckingList, drawingLinesList);
            OptimizePolyline.OptimizePolyLinesOfType(Rt_Schematic.TObjectId.eWire, document, changingList, collisionCheckingList, drawingLinesList);
        }

        /// <summary>
        /// Runs once during setup and fills the engine's ExistingSegments with the stationary
        /// polylines of every type.
        /// </summary>
        private void PreparePolyLinesForDrawing()
        {
            PreparePolyLinesOfType(Rt_Schematic.TObjectId.eHarnessBundle);
            PreparePolyLinesOfType(Rt_Schematic.TObjectId.eHarnessWire);
            PreparePolyLinesOfType(Rt_Schematic.TObjectId.eSignalHarness);
            PreparePolyLinesOfType(Rt_Schematic.TObjectId.eBus);
            PreparePolyLinesOfType(Rt_Schematic.TObjectId.eWire);
        }

        private void ClearLinesForDrawing()
        {
            drawingLinesList.Clear();
        }

        /// <summary>
        /// Draws only the preview lines of one type, so the caller sets the drawing order by
        /// calling it once per type.
        /// </summary>
        private void DrawPolyLinesOfType(SCHInterfaces.ISCH_GraphicalViewInterface aView, Rt_Schematic.TObjectId objectId)
        {
            foreach (SCHInterfaces.IBasicPolyline polyline in drawingLinesList)
            {
                if (polyline.GetState_ObjectId() == objectId)
                {
                    aView.DrawInverted(polyline);
                }
            }
        }

        /// <summary>
        /// Fills nets with each net's full name mapped to the handle, sub-net index and location of
        /// its pins, ports, sheet entries and power objects. Nets with no net item are skipped.
        /// When two nets share a full name, only the first one is kept.
        /// </summary>
        private void GetNets(RT_Workspace.IDocument fromDocument, IDictionary<string, List<(string, NetItemData)>> nets)
        {
            // Cleared first so the dictionary holds only this document's nets.
            nets.Clear();
            var lastNetIndex = fromDocument.DM_NetCount() - 1;
            for (var netIndex = 0; netIndex <= lastNetIndex; ++netIndex)
            {
                RT_Workspace.INet net = fromDocument.DM_Nets(netIndex);
                if (nets.ContainsKey(net.DM_FullNetName()) || net.DM_AllNetItemCount() == 0)
                {
                    continue;
                }

                var netItems = new List<(string, NetItemData)>();
                var lastPinIndex = net.DM_PinCount() - 1;
                for (var pinIndex = 0; pinIndex <= lastPinIndex; ++pinIndex)
                {
                    RT_Workspace.INetItem netItem = net.DM_Pins(pinIndex);
                    netItems.Add((netItem.DM_SchHandle(), new NetItemData(netItem.DM_NetIndex_SubNet(), netItem.DM_LocationX(), netItem.DM_LocationY())));
                }
                var lastPortIndex = net.DM_PortCount() - 1;
                for (var portIndex = 0; portIndex <= lastPortIndex; ++portIndex)
                {
                    RT_Workspace.INetItem netItem = net.DM_Ports(portIndex);
                    netItems.Add((netItem.DM_SchHandle(), new NetItemData(netItem.DM_NetIndex_SubNet(), netItem.DM_LocationX(), netItem.DM_LocationY())));
                }
                var lastSheetEntryIndex = net.DM_SheetEntryCount() - 1;
                for (var sheetEntryIndex = 0; sheetEntryIndex <= lastSheetEntryIndex; ++sheetEntryIndex)
                {
                    RT_Workspace.INetItem netItem = net.DM_SheetEntrys(sheetEntryIndex);
                    netItems.Add((netItem.DM_SchHandle(), new NetItemData(netItem.DM_NetIndex_SubNet(), netItem.DM_LocationX(), netItem.DM_LocationY())));
                }
                var lastPowerObjectIndex = net.DM_PowerObjectCount() - 1;
                for (var powerObjectIndex = 0; powerObjectIndex <= lastPowerObjectIndex; ++powerObjectIndex)
                {
                    RT_Workspace.INetItem netItem = net.DM_PowerObjects(powerObjectIndex);
                    netItems.Add((netItem.DM_SchHandle(), new NetItemData(netItem.DM_NetIndex_SubNet(), netItem.DM_LocationX(), netItem.DM_LocationY())));
                }
                nets.Add(net.DM_FullNetName(), netItems);
            }
        }

        /// <summary>
        /// Generate the native documents of the current document after the drag operation.
        /// This is because too many of the moved elements are embedded into the group,
        /// such as wires (vertices), parameters (location), netlabels (location), etc.
        /// </summary>
        /// <param name="docObjectId"></param>
        /// <param name="nets"></param>
        /// <returns></returns>
        private bool PerformSpatialAnalysis(Rt_Schematic.TObjectId docObjectId, IDictionary<string, List<(string, NetItemData)>>? nets)
        {
            // Fallback used when the context yields no document: it asks the focused project for a
            // scrap document matching the server document's file name. It returns null when there
            // is no project or no server document.
            RT_Workspace.IDocument? LoadDocumentFromProject()
            {
                RT_Workspace.IProject project = IoCProvider.ResolveOptional<RT_Workspace.IWorkspace>()?.DM_FocusedProject();
                if (project != null && document.ServerDocumentBasic() != null)
                {
                    return project.DM_GetScrapDocument(document.ServerDocumentBasic().GetFileName());
                }
                return null;
            }

            // The context registers every changing object, label and directive to be updated. It
            // may be null, in which case only the fallback document is tried.
            var spatialAnalysisContext = GenerateSpatialAnalysisContext(docObjectId);
            try
            {
                spatialAnalysisContext?.PerformSpatialAnalysis();
                var doc = spatialAnalysisContext?.GenerateDMDocument();
                if (doc == null)
                {
                    doc = LoadDocumentFromProject();                    
                }

                if (doc == null)
                {
                    return false;
                }

                // A null nets argument means the caller only wants the native documents refreshed,
                // as in the cancel path and the optimization callbacks.
                if (nets != null)
                {
                    GetNets(doc, nets);
                }
                return true;
            }
            catch (Exception)
            {
                // Any exception from analysis, document generation or net reading is reported as
                // false.
                return false;
            }
            finally
            {
                // The context for this document name is destroyed on success, on failure and on
                // exception alike.
                SpatialAnalysisContextsManager(docObjectId).DestroyContext(document.GetState_DocumentName());
            }
        }

        private void FillWiresAndHotSpots(ICollection<SCHInterfaces.IGraphicalObject> aWires, SCHInterfaces.IHotSpotArray aHotSpotArray)
        {
            // The filter keeps the spatial object types minus WireBelongObjects, buses and
            // junctions.
            var filter = new Rt_Schematic.TObjectSet(Rt_Schematic.Consts.SpatialObjectsArray.Except(ObjectDraggerUtils.WireBelongObjects.Append(Rt_Schematic.TObjectId.eBus).Append(Rt_Schematic.TObjectId.eJunction)).ToArray());
            var iterator = new SchIterator(document, RT_SchDataModel.TLookupDepth.eLookupFirstLevel, filter);
            foreach (SCHInterfaces.IGraphicalObject n in iterator.GetObjects<SCHInterfaces.IGraphicalObject>())
            {
                if (n is SCHInterfaces.ISchHarnessWire schHarnessWire)
                {
                    // Vertices are numbered from 1, so index is the last vertex. A harness wire
                    // with 4 vertices contributes vertices 1 and 4 only, not its inner corners.
                    var index = schHarnessWire.GetState_VerticesCount();
                    ((HotSpotArray)aHotSpotArray).AddLocation(schHarnessWire.GetState_Vertex(1), schHarnessWire);
                    ((HotSpotArray)aHotSpotArray).AddLocation(schHarnessWire.GetState_Vertex(index), schHarnessWire);
                }
                else
                {
                    // Every object outside the harness-wire case adds its full set of hot spots.
                    aHotSpotArray.AddObjectHotSpots(n);
                }
                if (n is SCHInterfaces.IWire wire)
                {
                    aWires.Add(wire);
                }
            }
        }

        /// <summary>
        /// BeforeUpdate and AfterUpdate are the callbacks given to BreakWiresAtHotSpots. Both do
        /// nothing when no robot manager is registered, and they differ only in the extra argument
        /// 3.
        /// </summary>
        private void BeforeUpdate(SCHInterfaces.IGraphicalObject graphicalObject)
        {
            robotManager?.SendMessage(graphicalObject, IntPtr.Zero);
        }

        private void AfterUpdate(SCHInterfaces.IGraphicalObject graphicalObject)
        {
            robotManager?.SendMessage(graphicalObject, IntPtr.Zero, 3);
        }

        /// <summary>
        ///     Cut each wire in the document into a number of wires when a wire hotspot collides with other objects hotspot.
        /// </summary>
        private void UpdateWiresAutoJunctions()
        {
            var hotSpotArray = new HotSpotArray();
            // The tolerance is looked up by the document's unit system.
            var aWires = new LineList(Rt_Schematic.Consts.cSchInternalTolerance[document.GetState_UnitSystem()]);
            FillWiresAndHotSpots(aWires, hotSpotArray);
            // The segment lists are built after every wire has been added and before any wire is
            // broken at a hot spot.
            aWires.BuildSegmentLists();
            var enableSchHarnessAutoJunctions = OptimizePolyline.HarnessSpliceShouldBeInserted(document);
            List<SCHInterfaces.IGraphicalObject> changedList = new ();
            OptimizePolyline.BreakWiresAtHotSpots(aWires, hotSpotArray, document, BeforeUpdate, AfterUpdate, enableSchHarnessAutoJunctions, null, changedList);
            // Harness wires are re-optimized, limited to the changed objects, only when breaking
            // actually changed something.
            if (changedList.Count > 0)
            {
                OptimizePolyline.OptimizePolyLinesOfType(Rt_Schematic.TObjectId.eHarnessWire, document, null, changedList);
            }
        }

        /// <summary>
        /// Returns false only when the drag consists of exactly this one object and that object is
        /// a net label or a graphical component body. Every other case allows spatial analysis.
        /// </summary>
        private bool CanAnalyze([NotNull]SCHInterfaces.IGraphicalObject graphicalObject)
        {
            return
                !(changingList.Count == 1 && ReferenceEquals(changingList[0], graphicalObject)
                    && (graphicalObject.GetState_ObjectId() == Rt_Schematic.TObjectId.eNetLabel ||
                        (graphicalObject.GetState_ObjectId() == Rt_Schematic.TObjectId.OBJECT_COMPONENT_BODY
                            && graphicalObject is SCHInterfaces.ISchComponent schComponent
                            && schComponent.GetState_ComponentKind() == RT_Workspace.TComponentKind.eComponentKind_Graphical)));
        }

        private bool SpatialAnalysisRequired()
        {
            var graphicalObject = nativeStaggerEngine.ObjectToMove;
            // Analysis needs the preference turned on. With a single object to move it also needs
            // CanAnalyze; with no object to move, as in a selection move, the preference alone
            // decides.
            return preferences.Get_SpatialAnalysisDuringDragging() && (graphicalObject == null || CanAnalyze(graphicalObject));
        }

        /// <summary>
        /// Compares the baseline nets with the current ones and records the location of every
        /// differing item in changedNetItems. Nets present on only one side contribute all their
        /// items. Items of nets present on both sides are matched by handle. aNewNets is consumed:
        /// matched nets and matched items are removed from it.
        /// </summary>
        private void FindChangedNets(IReadOnlyDictionary<string, List<(string, NetItemData)>> aOldNets, IDictionary<string, List<(string, NetItemData)>> aNewNets)
        {
            void FindChangedNetItems(IReadOnlyList<(string, NetItemData)> aOldItems, List<(string, NetItemData)> aNewItems)
            {
                foreach (var aNetItem in aOldItems)
                {
                    // Handles are matched with an ordinal string comparison. A matched new item is
                    // removed so it cannot match twice. For example, old [A,B] and new [B,C]
                    // record the locations of A and then C.
                    if (aNewItems.FindIndex(item => string.Equals(item.Item1, aNetItem.Item1, StringComparison.Ordinal)) is var index && index >= 0)
                    {
                        aNewItems.RemoveAt(index);
                    }
                    else
                    {
                        changedNetItems.Add(aNetItem.Item2.Location);
                    }
                }
                foreach (var netItem in aNewItems)
                {
                    changedNetItems.Add(netItem.Item2.Location);
                }
            }

            changedNetItems.Clear();
            // Without a focused project no comparison runs and changedNetItems stays empty, so no
            // drag junction passes the filter.
            if (IoCProvider.ResolveOptional<RT_Workspace.IWorkspace>()?.DM_FocusedProject() == null)
            {
                return;
            }
            foreach (var oldNet in aOldNets)
            {
                if (aNewNets.TryGetValue(oldNet.Key, out var aNewItems))
                {
                    FindChangedNetItems(oldNet.Value, aNewItems);
                    // Removing the matched net leaves only nets that are new after the move for
                    // the loop below.
                    aNewNets.Remove(oldNet.Key);
                }
                else
                {
                    changedNetItems.AddRange(oldNet.Value.Select(el => el.Item2.Location));
                }
            }

            foreach (var newNet in aNewNets)
            {
                changedNetItems.AddRange(newNet.Value.Select(el => el.Item2.Location));
            }
        }

        private void AlignToGrid()
        {
            // Only single-object drags are aligned.
            if (moveSelection)
            {
                return;
            }

            var alignDelta = nativeStaggerEngine.GetOffset_ForBestGrid();

            // Shifts the drag by the engine's best-grid offset and calls Moved so junctions and
            // the view are refreshed; a zero offset changes nothing.
            if (alignDelta.X != 0 || alignDelta.Y != 0)
            {
                MoveByXY(alignDelta.X, alignDelta.Y);
                Moved();
            }
        }

        /// <summary>
        ///     The bus must be at the back of the search path.
        ///     This is mainly used for electrical components that need to be connected to the bus but hold wires. Moving to the
        ///     back of the queue ensures no selection issues.
        /// </summary>
        private void SortWireObjects()
        {
            // Wire-type objects are sorted into buckets by object id; any other id in the set
            // falls to default and is ignored.
            var wires = new List<SCHInterfaces.IWire>();
            var busses = new List<SCHInterfaces.IWire>();
            var harnesses = new List<SCHInterfaces.IWire>();
            var harnessWires = new List<SCHInterfaces.IWire>();
            var harnessBundle = new List<SCHInterfaces.IWire>();

            void GetWires()
            {
                var iterator = new SchIterator(document, RT_SchDataModel.TLookupDepth.eLookupFirstLevel, SchDataConsts.WireObjectsSet);
                foreach (SCHInterfaces.IWire schPrimitive in iterator.GetObjects<SCHInterfaces.IWire>())
                {
                    switch (schPrimitive.GetState_ObjectId())
                    {
                        case Rt_Schematic.TObjectId.eWire:
                            wires.Add(schPrimitive);
                            break;
                        case Rt_Schematic.TObjectId.eBus:
                            busses.Add(schPrimitive);
                            break;
                        case Rt_Schematic.TObjectId.eSignalHarness:
                            harnesses.Add(schPrimitive);
                            break;
                        case Rt_Schematic.TObjectId.eHarnessWire:
                            harnessWires.Add(schPrimitive);
                            break;
                        case Rt_Schematic.TObjectId.eHarnessBundle:
                            harnessBundle.Add(schPrimitive);
                            break;
                        default: continue;
                    }
                }
            }

            // Each bucket is sorted with CmpPolyline and moved to the document's end one object at
            // a time. A later bucket therefore ends up behind an earlier one, giving the final
            // order buses, wires, harnesses, harness wires, bundles at the back.
            void MoveItemsToBack(List<SCHInterfaces.IWire> aList)
            {
                aList.Sort(ObjectDraggerUtils.CmpPolyline);
                foreach (var item in aList)
                {
                    document.MoveObjectToEnd(item);
                }
            }

            GetWires();

            MoveItemsToBack(busses);
            MoveItemsToBack(wires);
            MoveItemsToBack(harnesses);
            MoveItemsToBack(harnessWires);
            MoveItemsToBack(harnessBundle);
        }

        /// <summary>
        /// Moves items connected to the move item to connect paths.
        /// </summary>
        protected void MoveNetLabelsAndDirectives()
        {
            // Each entry recomputes its label from its owner polyline. Update calls this after the
            // engine has moved the wires.
            foreach (NetLabelLocation netLabelLocation in netLocations)
            {
                netLabelLocation.Update();
            }
        }

        /// <summary>
        /// Moves the schematic parameters of all wires attached to it
        /// </summary>
        protected void MoveParameters()
        {
            // Only wire-type objects that are also parametrized groups have their parameter
            // positions reset; harness wires additionally reset their designator and comment
            // positions.
            for (var index = 0; index < changingList.Count; index++)
            {
                if (changingList[index] is SCHInterfaces.IWire)
                {
                    if (changingList[index] is Rt_Schematic.ISch_ParametrizedGroup group)
                    {
                        group.ResetAllSchParametersPosition();
                        if (changingList[index] is SCHInterfaces.ISchHarnessWire harnessWire)
                        {
                            harnessWire.ResetDesignatorAndCommentPosition();
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Each captured label or directive is rotated 180 degrees and then mirrored about the same
        /// point. Net labels then turn another 180 degrees about their own location, which changes
        /// only their orientation and keeps their position.
        /// </summary>
        protected void YFlipNetLabelsAndDirectives(rt_basic.TLocation aLocation)
        {
            foreach (SCHInterfaces.IGraphicalObject netlabelOrDirective in netLabelsAndDirectives)
            {
                netlabelOrDirective.RotateBy90(aLocation, Rt_Schematic.TRotationBy90.eRotate180);
                netlabelOrDirective.Mirror(aLocation);
                if (netlabelOrDirective.GetState_ObjectId() == Rt_Schematic.TObjectId.eNetLabel)
                {
                    netlabelOrDirective.RotateBy90(netlabelOrDirective.GetState_Location(), Rt_Schematic.TRotationBy90.eRotate180);
                }
            }
        }

        protected virtual void Update()
        {
            // The engine update comes first because the label, parameter and preview steps read
            // the geometry it produces. Connections are only reset here;
            // RefreshJunctionConnections rebuilds them after a successful spatial analysis.
            if (updateCount == 0)
            {
                nativeStaggerEngine.Update();
                ResetConnections();
                MoveNetLabelsAndDirectives();
                MoveParameters();
                OptimizeLinesForDrawing();
            }
        }

        public DragGroupDelphi(SCHInterfaces.ISCH_DocumentInterface documentInterface, SCHInterfaces.IAdvSchUtils advSchUtils, bool moveSelection)
        {
            this.advSchUtils = advSchUtils;
            this.moveSelection = moveSelection;
            // The robot manager is optional and may stay null. The preferences service is resolved
            // as required.
            robotManager = IoCProvider.ResolveOptional<SCHInterfaces.IRobotManager>();
            preferences = IoCProvider.Resolve<SCHInterfaces.IPreferences>();

            document = documentInterface.GetIData();
            // The drag step size preference selects an entry of cDragStepArray.
            var cDragStep = Rt_Schematic.Consts.cDragStepArray[preferences.Get_DragStepSize()];

            // Connection arrays are created only for sheets; other documents leave all four null.
            if (document is SCHInterfaces.ISheet)
            {
                wireJunctions = new EngineObjects.BaseObjects.ConnectionsArray((SCHInterfaces.ISheet)document);
                busJunctions = new EngineObjects.BaseObjects.ConnectionsArray((SCHInterfaces.ISheet)document);
                existingWireJunctions = new EngineObjects.BaseObjects.ConnectionsArray((SCHInterfaces.ISheet)document);
                existingBusJunctions = new EngineObjects.BaseObjects.ConnectionsArray((SCHInterfaces.ISheet)document);
            }

            saveCursor = advSchUtils.GetCursor();

            // A selection that is not a SelectedObjects instance leaves dragStrategy null.
            dragStrategy = (document.GetState_SelectedObjects() as EngineObjects.BaseObjects.SelectedObjects)?.DragStrategy;

            staggerEngineProviders = new(dragStrategy, true, null);

            // AddToLists and OnVerticesMoving become engine callbacks, so the engine itself fills
            // changingList and feeds label tracking while it moves objects.
            nativeStaggerEngine = new(document, cDragStep, AddToLists, OnVerticesMoving, staggerEngineProviders);
            documentWires = new();
        }

        #region --- SCHATX INTERFACE --------------------------------------------

        public void MoveByXY(int dx, int dy)
        {
            nativeStaggerEngine.MoveByXY(dx, dy);
            Update();
            // An already raised flag is kept; a nonzero offset on either axis raises it.
            redrawRequired = redrawRequired || dx != 0 || dy != 0;
        }

        public void RotateBy90(rt_basic.TLocation aCenter, Rt_Schematic.TRotationBy90 aRotation)
        {
            // Schematic block vertices are restored before the engine runs and saved again
            // afterwards, so each transform starts from the stored vertices.
            schematicBlockController.RestoreVertices();
            nativeStaggerEngine.RotateBy90(aCenter, aRotation);
            Update();
            // A rotation of eRotate0 leaves the redraw flag as it was.
            redrawRequired = redrawRequired || aRotation != Rt_Schematic.TRotationBy90.eRotate0;
            schematicBlockController.SaveVertices();
        }

        public void MirrorX(rt_basic.TLocation axis)
        {
            schematicBlockController.RestoreVertices();
            nativeStaggerEngine.MirrorX(axis);
            Update();
            // A mirror always needs a redraw, whatever the axis.
            redrawRequired = true;
            schematicBlockController.SaveVertices();
        }

        public void MirrorY(rt_basic.TLocation axis)
        {
            // MirrorY is built as MirrorX followed by two 90-degree rotations about the same
            // point. BeginUpdate keeps the three inner Update calls from doing any work until
            // EndUpdate in finally runs a single one.
            BeginUpdate();
            try
            {
                MirrorX(axis);
                RotateBy90(axis, Rt_Schematic.TRotationBy90.eRotate90);
                RotateBy90(axis, Rt_Schematic.TRotationBy90.eRotate90);
                foreach (SCHInterfaces.IGraphicalObject o in nativeStaggerEngine.MainMoveObjects)
                {
                    // Net labels in the main move set, other than those the engine excludes from
                    // moving, turn 180 degrees about their own location.
                    if (o is SCHInterfaces.ISchNetLabel netLabel && !nativeStaggerEngine.MoveExcludedObjects.Contains(o))
                    {
                        netLabel.RotateBy90(netLabel.GetState_Location(), Rt_Schematic.TRotationBy90.eRotate180);
                    }
                }
                YFlipNetLabelsAndDirectives(axis);
            }
            finally
            {
                EndUpdate();
            }
        }

        public void SnapToHotSpot(SCHInterfaces.ISCH_GraphicalViewInterface aView)
        {
            // Collects the hot spots of every main move object for a selection move, or of the
            // single object to move otherwise.
            SCHInterfaces.IHotSpotArray hotSpotArray = new HotSpotArray();
            if (moveSelection)
            {
                foreach (SCHInterfaces.IGraphicalObject o in nativeStaggerEngine.MainMoveObjects)
                {
                    hotSpotArray.AddObjectHotSpots(o);
                }
            }
            else
            {
                hotSpotArray.AddObjectHotSpots(nativeStaggerEngine.ObjectToMove);
            }

            // The cursor is snapped for a selection move, or for a single object whose hot spot
            // array reports no lines.
            if (moveSelection || hotSpotArray.GetState_LineCount() == 0)
            {
                var shortestDistance = int.MaxValue;
                var snap = false;
                var x = 0;
                var y = 0;
                var hotSpotCount = hotSpotArray.GetState_Count();
                // Hot spots are numbered from 1, and distance is measured as |dx| + |dy|. Because
                // the test is >=, a later hot spot at equal distance replaces an earlier one: with
                // the cursor at (0,0), spots (10,0) and (0,10) both score 10, and (0,10) wins.
                for (var index = 1; index <= hotSpotCount; ++index)
                {
                    if (shortestDistance >= Math.Abs(aView.GetState_CursorX() - hotSpotArray.GetState_HotSpot(index).X) + Math.Abs(aView.GetState_CursorY() - hotSpotArray.GetState_HotSpot(index).Y))
                    {
                        x = hotSpotArray.GetState_HotSpot(index).X;
                        y = hotSpotArray.GetState_HotSpot(index).Y;
                        shortestDistance = Math.Abs(x - aView.GetState_CursorX()) + Math.Abs(y - aView.GetState_CursorY());
                        snap = true;
                    }
                }

                // With no hot spots, snap stays false and the cursor is left where it is.
                if (snap)
                {
                    aView.SetState_PhysicalCursorXY(x, y);
                    aView.SetState_CursorX(x);
                    aView.SetState_CursorY(y);
                    aView.UpdateLogicalCursorPosition();
                }
            }

            // Resets the whole-document hot spot array, then turns the add-to-hot-spots flag off
            // and on again. Once the loops finish, every main move object and every changing
            // object, plus the single object to move when there is one, ends with the flag set to
            // true.
            HotSpotArrayFactory.Instance.HotSpotArray_WholeDocument().Reset();
            foreach (SCHInterfaces.IGraphicalObject o in nativeStaggerEngine.MainMoveObjects)
            {
                o.SetState_EnableAddToHotSpots(false);
            }
            foreach (SCHInterfaces.IGraphicalObject o in changingList)
            {
                o.SetState_EnableAddToHotSpots(false);
            }
            if (!moveSelection)
            {
                nativeStaggerEngine.ObjectToMove.SetState_EnableAddToHotSpots(true);
            }

            foreach (SCHInterfaces.IGraphicalObject o in nativeStaggerEngine.MainMoveObjects)
            {
                o.SetState_EnableAddToHotSpots(true);
            }
            foreach (SCHInterfaces.IGraphicalObject o in changingList)
            {
                o.SetState_EnableAddToHotSpots(true);
            }
        }

        public bool GetBoundingRectangle(ref Basic.TCoordRect r1, ref Basic.TCoordRect r2)
        {
            // An empty drag reports no rectangle and leaves both arguments untouched.
            if (changingList.Count == 0)
            {
                return false;
            }

            for (var index = 0; index < changingList.Count; ++index)
            {
                SCHInterfaces.IGraphicalObject g = changingList[index];
                switch (g.GetState_ObjectId())
                {
                    // Components, sheet symbols and smart-dock components are measured with all
                    // their visible children; other objects are measured without parameters.
                    case Rt_Schematic.TObjectId.OBJECT_COMPONENT_BODY:
                    case Rt_Schematic.TObjectId.eSchDocument:
                    case Rt_Schematic.TObjectId.OBJECT_SCH_HARNESS_WIRE_SMARTDOCK_COMPONENT:
                    {
                        r2 = new BrAllVisibleChildren(g).Calculate();
                        break;
                    }
                    case Rt_Schematic.TObjectId.eWire:
                    case Rt_Schematic.TObjectId.eBus:
                    case Rt_Schematic.TObjectId.eSignalHarness:
                    case Rt_Schematic.TObjectId.eHarnessBundle:
                    case Rt_Schematic.TObjectId.eHarnessWire:
                    {
                        // A wire-type object counts only when it is exclusively connected or is a
                        // main move object. Otherwise r2 keeps the previous rectangle, which is
                        // merged again without changing r1.
                        if ((g is SCHInterfaces.IWire wire && nativeStaggerEngine.WireIsExclusivelyConnected(wire)) 
                            || nativeStaggerEngine.MainMoveObjects.IndexOf(g) >= 0)
                        {
                            r2 = new BrNoParameter(g).Calculate();
                        }
                        break;
                    }
                    default:
                    {
                        r2 = new BrNoParameter(g).Calculate();
                        break;
                    }
                }
                // r2 is merged into r1 on every pass, so whatever r1 held on entry becomes part of
                // the result.
                r1 = r2.EnclosingRectangle(r1);
            }

            return true;
        }


        /// <summary>
        /// The currently stored wire crossovers on the drag details need to be reset
        /// as all the wires have moved around, and these values are out of date.
        /// </summary>
        public void ResetWiresCrossOverArrays()
        {
            void ResetWires(SCHInterfaces.IGraphicalObject p)
            {
                // Non-wire objects have no cross-over array and are skipped.
                if (p is SCHInterfaces.IWire wire)
                {
                    wire.GetState_CrossOversArray().ResetAll();
                }
            }

            foreach (SCHInterfaces.IGraphicalObject g in changingList)
            {
                ResetWires(g);
            }
        }

        /// <summary>
        /// Clears every wire and bus connection of the sheet, not only those of the changing
        /// objects. It runs at the end of each inverted draw.
        /// </summary>
        private void RemoveDocumentConnections()
        {
            if (document is not SCHInterfaces.ISheet sheet)
            {
                return;
            }

            sheet.GetState_WireConnections().ResetAllConnections();
            sheet.GetState_BusConnections().ResetAllConnections();
        }

        /// <summary>
        /// Removes from the sheet's arrays every connection at a location where the changing
        /// objects currently have one, and then resets the drag arrays.
        /// </summary>
        public void RemoveConnections()
        {
            static void HideConnections(Rt_Schematic.IConnectionsArray connectionsSrc, Rt_Schematic.IConnectionsArray connectionsDst)
            {
                var lastIndex = connectionsSrc.GetState_ConnectionsCount() - 1;
                for (var index = 0; index <= lastIndex; ++index)
                {
                    var connection = connectionsSrc.GetState_Connection(index);
                    connectionsDst.RemoveAllConnectionsAt(connection.GetState_Location());
                }
            }

            if (document is not SCHInterfaces.ISheet sheet)
            {
                return;
            }
            HideConnections(wireJunctions, sheet.GetState_WireConnections());
            HideConnections(busJunctions, sheet.GetState_BusConnections());
            ResetConnections();
        }

        public void Export_ToScreen_Invert(SCHInterfaces.ISCH_GraphicalViewInterface aView)
        {
            void ExportToScreenInvertGraphicalObject(SCHInterfaces.IGraphicalObject g1)
            {
                // Wire types are skipped here because the optimized preview lines drawn below
                // stand in for them.
                switch (g1.GetState_ObjectId())
                {
                    case Rt_Schematic.TObjectId.eWire:
                    case Rt_Schematic.TObjectId.eBus:
                    case Rt_Schematic.TObjectId.eSignalHarness:
                    case Rt_Schematic.TObjectId.eHarnessBundle:
                    case Rt_Schematic.TObjectId.eHarnessWire:
                        break;
                    default:
                        aView.DrawInverted(g1);
                        break;
                }
            }

            // Draws a junction where the new array has a connection that the baseline lacks or
            // holds with a different object count, and only when it sits on a wire of the type
            // that touches a changed net item. For example, a point with 2 objects in the baseline
            // and 3 now qualifies, while an unchanged count of 2 does not.
            void DrawJunctions(Rt_Schematic.IConnectionsArray newConnectionsArray, Rt_Schematic.IConnectionsArray oldConnectionArray, uint color, Rt_Schematic.TSize size, Rt_Schematic.TObjectId objectId)
            {
                if (newConnectionsArray == null || oldConnectionArray == null)
                {
                    return;
                }

                var lastIndex = newConnectionsArray.GetState_ConnectionsCount() - 1;
                for (var index = 0; index <= lastIndex; ++index)
                {
                    Rt_Schematic.IConnection newConnection = newConnectionsArray.GetState_Connection(index);
                    Rt_Schematic.IConnection oldConnection = oldConnectionArray.GetConnectionAt(newConnection.GetState_Location());
                    if (oldConnection == null || oldConnection.GetState_ObjectsCount() != newConnection.GetState_ObjectsCount())
                    {
                        if (LocationIsConnectedToChangedNetItem(newConnection.GetState_Location(), objectId))
                        {
                            aView.DrawJunction(newConnection.GetState_Location(), color, Rt_Schematic.Consts.cDragJunctionSizeArray[size]);
                        }
                    }
                }
            }

            // Non-wire changing objects are drawn first, then the captured labels and directives,
            // then the preview lines by type, and junctions last.
            foreach (SCHInterfaces.IGraphicalObject graphicalObject in changingList)
            {
                ExportToScreenInvertGraphicalObject(graphicalObject);
            }
            foreach (SCHInterfaces.IGraphicalObject netLabelOrDirective in netLabelsAndDirectives)
            {
                ExportToScreenInvertGraphicalObject(netLabelOrDirective);
            }

            // Draw all the objects that have been modified by optimization that aren't in the movement list.
            DrawPolyLinesOfType(aView, Rt_Schematic.TObjectId.eWire);
            DrawPolyLinesOfType(aView, Rt_Schematic.TObjectId.eBus);
            DrawPolyLinesOfType(aView, Rt_Schematic.TObjectId.eSignalHarness);
            DrawPolyLinesOfType(aView, Rt_Schematic.TObjectId.eHarnessWire);
            DrawPolyLinesOfType(aView, Rt_Schematic.TObjectId.eHarnessBundle);

            // Colours and junction sizes come from the wire and bus preferences.
            DrawJunctions(wireJunctions, existingWireJunctions, preferences.Get_WireDragJunctionsColor(), preferences.Get_WireAutoJunctionsSize(), Rt_Schematic.TObjectId.eWire);
            DrawJunctions(busJunctions, existingBusJunctions, preferences.Get_BusDragJunctionsColor(), preferences.Get_BusAutoJunctionsSize(), Rt_Schematic.TObjectId.eBus);

            redrawRequired = false;

            // Runs after the junctions are drawn, so the drawing reads the arrays before the
            // sheet's connections are cleared.
            RemoveDocumentConnections();
        }

        public bool RedrawJunctionsIfNeeded()
        {
            var analysisSucceeded = false;
            // Work happens only when the junction flag is set, analysis is required and the
            // document has a document object id. The flag is cleared at the end of every path
            // except the early return for non-universal documents.
            if (redrawJunctionsRequired && SpatialAnalysisRequired() && document.IsDocumentObjectIdEx(out var docObjectId))
            {
                if (document is not SCHInterfaces.IUniversalDocument)
                {
                    return false;
                }
                var nets = new Dictionary<string, List<(string, NetItemData)>>();
                // Cleared before analysis so that a failed run leaves no changed items behind from
                // an earlier pass.
                changedNetItems.Clear();

                // Uses fresh lists for each type, so each optimization call fills its own output
                // before it is appended.
                void GatherPolyLinesOfType(Rt_Schematic.TObjectId objectId, List<SCHInterfaces.IBasicPolyline> aOldList, List<SCHInterfaces.IBasicPolyline> aNewList)
                {
                    var oldList = new List<SCHInterfaces.IBasicPolyline>();
                    var newList = new List<SCHInterfaces.IBasicPolyline>();
                    PerformWireOptimization(oldList, newList, objectId);

                    aOldList.AddRange(oldList);
                    aNewList.AddRange(newList);
                }

                // On success, the current nets are compared with the baseline and the drag
                // junctions are rebuilt; on failure, both are left as they were.
                bool FindChangedNetsAfterSpatialAnalysis(Dictionary<string, List<(string, NetItemData)>> nets)
                {
                    bool isSuccess = PerformSpatialAnalysis(docObjectId, nets);
                    if (isSuccess)
                    {
                        FindChangedNets(existingNets, nets);
                        RefreshJunctionConnections();
                    }
                    return isSuccess;
                }


                // With polyline optimization on, the analysis sees the optimized geometry. Old
                // polylines are unregistered and the new ones registered only for the analysis,
                // then swapped back in the inner finally. The document therefore returns to the
                // drag geometry even when the analysis throws.
                if (preferences.Get_OptimizePolylines())
                {
                    var listOfOldPolyLines = new List<SCHInterfaces.IBasicPolyline>();
                    var listOfNewPolyLines = new List<SCHInterfaces.IBasicPolyline>();
                    GatherPolyLinesOfType(Rt_Schematic.TObjectId.eWire, listOfOldPolyLines, listOfNewPolyLines);
                    GatherPolyLinesOfType(Rt_Schematic.TObjectId.eBus, listOfOldPolyLines, listOfNewPolyLines);
                    GatherPolyLinesOfType(Rt_Schematic.TObjectId.eSignalHarness, listOfOldPolyLines, listOfNewPolyLines);
                    GatherPolyLinesOfType(Rt_Schematic.TObjectId.eHarnessWire, listOfOldPolyLines, listOfNewPolyLines);
                    GatherPolyLinesOfType(Rt_Schematic.TObjectId.eHarnessBundle, listOfOldPolyLines, listOfNewPolyLines);
                    // True when optimization changes the number of polylines, for example when two
                    // collinear segments merge into one.
                    var countHaveChanged = !(listOfOldPolyLines.Count == listOfNewPolyLines.Count);

                    // The robot manager's update bracket encloses the register swap and the
                    // analysis, and it is closed in the outer finally.
                    robotManager?.BeginUpdate();
                    try
                    {
                        foreach (SCHInterfaces.IBasicPolyline p in listOfOldPolyLines)
                        {
                            document.I_UnRegisterFromDocument(p);
                        }
                        foreach (SCHInterfaces.IBasicPolyline p in listOfNewPolyLines)
                        {
                            document.I_RegisterInDocument(p);
                        }

                        try
                        {
                            analysisSucceeded = FindChangedNetsAfterSpatialAnalysis(nets);
                        }
                        finally{
                            foreach (SCHInterfaces.IBasicPolyline p in listOfNewPolyLines)
                            {
                                document.I_UnRegisterFromDocument(p);
                            }
                            foreach (SCHInterfaces.IBasicPolyline p in listOfOldPolyLines)
                            {
                                document.I_RegisterInDocument(p);
                            }
                        }
                    }
                    finally {
                        robotManager?.EndUpdate();
                        // After the swap back, if the polyline count changed and items were found
                        // to have changed, the analysis is run again on the restored geometry. Its
                        // result replaces the first one.
                        if (countHaveChanged && changedNetItems.Count > 0)
                        {
                            analysisSucceeded = FindChangedNetsAfterSpatialAnalysis(nets);
                        }
                    }
                }
                else
                {
                    analysisSucceeded = FindChangedNetsAfterSpatialAnalysis(nets);
                }

                if (analysisSucceeded)
                {
                    // Picks one of two cursor values depending on whether any net item changed.
                    advSchUtils.SetCursor(changedNetItems.Count > 0 ? 5 : 6);
                }

            }
            // Cleared even when no analysis ran, so the next pass waits until Moved raises the
            // flag again.
            redrawJunctionsRequired = false;
            return analysisSucceeded;
        }

        public void SetupToMoveObject(SCHInterfaces.IGraphicalObject aObjectToMove)
        {
            // Redundant vertices are cleared first, but only when the drag strategy is enabled.
            if (dragStrategy?.IsEnabled ?? false)
            {
                SafeClearRedundantVertices();
            }

            // The second argument tells the strategy whether this is a single-object drag.
            dragStrategy?.DragPreprocess(aObjectToMove, !moveSelection);

            if (moveSelection)
            {
                // From here on, the engine receives null as its main move object.
                aObjectToMove = null;
            }

            (SCH.GlobalVars.SchServer as SCHInterfaces.ISCHServerInterface)?.InitProcess();

            // The static counter stays raised for the whole setup and is lowered in finally, even
            // when setup throws.
            CrossOverCalculator.WireCrossOversCalculate++;
            try
            {
                schematicBlockController.ClearAffectedWires();
                nativeStaggerEngine.SetMainMoveObject(aObjectToMove);
                // The original of the object to move, used only to decide which harness wires may
                // move; it is null for a selection move.
                SCHInterfaces.IGraphicalObject oldObjectToMove = moveSelection ? null : aObjectToMove?.GetState_Original() as SCHInterfaces.IGraphicalObject;
                nativeStaggerEngine.MaintainOrthogonal = preferences.Get_MaintainOrthogonal();

                var filter = new Rt_Schematic.TObjectSet(Rt_Schematic.Consts.SpatialObjectsArray);
                var iterator = new SchIterator(document, RT_SchDataModel.TLookupDepth.eLookupFirstLevel, filter);
                bool hasObjectsInSchematicBlock = false;
                var whatsNew = new List<SCHInterfaces.IGraphicalObject>();
                // Every spatial object is unmarked, set to DontDrag and collected, so the engine
                // can register its hot spots and wire connection hot spots.
                foreach (SCHInterfaces.IGraphicalObject o in iterator.GetObjects<SCHInterfaces.IGraphicalObject>())
                {
                    if (schematicBlockController.PrepareSchematicBlockElementsForDrag(o, filter))
                    {
                        hasObjectsInSchematicBlock = true;
                    }
                    ObjectDraggerUtils.ClearMovedListMark(o);
                    ObjectDraggerUtils.SetDragState(o, ObjectDraggerUtils.DontDrag);
                    whatsNew.Add(o);
                }

                // Runs after the reset loop, so the engine evaluates its object to move with every
                // object in the DontDrag state.
                nativeStaggerEngine.EvaluateObjectToMove();
                IoCProvider.Resolve<SCHInterfaces.ISchematicUtils>().DataModelUtils().PreProcessDrag(document, nativeStaggerEngine.ObjectToMove);

                nativeStaggerEngine.AddGraphicalObjectAndWireConnectionsHotSpots(whatsNew);

                // The second pass widens the filter to wire types plus sheet entries and iterates
                // filtered levels instead of the first level only.
                var wireFilter = SchDataConsts.WireObjectsSet;
                wireFilter.Set(Rt_Schematic.TObjectId.eSheetEntry);
                iterator.SetState_FilterAll();
                iterator.AddFilter_ObjectSet(ref wireFilter);
                iterator.SetState_IterationDepth(Rt_Schematic.TIterationDepth.eIterateFilteredLevels);

                // Segments are reset before the loop adds each wire's segments anew.
                nativeStaggerEngine.ResetSegments();

                foreach (SCHInterfaces.IWire wire in iterator.GetObjects<SCHInterfaces.IWire>())
                {
                    documentWires.AddWire(wire);
                    // Schematic block wires have their vertices saved and are tracked, so that
                    // later transforms can restore them.
                    if (wire.GetState_IsSchematicBlockObject())
                    {
                        if (wire is SchWire schWire)
                        {
                            schWire.SaveVertices();
                            schematicBlockController.AddAffectedWire(schWire);
                        }
                    }
                    // Each wire is broken at hot spots before its segments are added, so the
                    // segments are taken after the split.
                    nativeStaggerEngine.BreakPolylineAtHotSpots(wire);
                    nativeStaggerEngine.AddPolyLineSegments(wire, null);
                }

                // The schematic block prepare hook is installed only when some spatial object
                // belongs to a schematic block.
                if (hasObjectsInSchematicBlock)
                {
                    nativeStaggerEngine.SetMovedObjectPrepare(schematicBlockController.GetPrepareFunction(moveSelection, documentWires.AllWires.ToHashSet()));
                }

                schematicBlockController.PrepareSchematicBlockStaggerHooks();

                // The moving objects are settled here, before the loops below extend vertices and
                // search for staggered wires.
                nativeStaggerEngine.AddAllThePrimaryMovingObjectsToTheMovingList(moveSelection);
                nativeStaggerEngine.AddAllTheStaggeredMovingObjectsToTheMovingList();

                nativeStaggerEngine.AddHotSpots(schematicBlockController.GetHotSpotsFromSchematicBlockBusCarriers(document));

                // The iterator is re-armed with the same filter. Vertices are extended for every
                // stagger-capable wire before the next loop searches any of them for staggered
                // wires.
                iterator.SetState_FilterAll();
                iterator.AddFilter_ObjectSet(ref wireFilter);

                foreach (SCHInterfaces.IWire wire in iterator.GetObjects<SCHInterfaces.IWire>())
                {
                    if (ObjectDraggerUtils.WireCanBeStaggered(wire))
                    {
                        nativeStaggerEngine.ExtendVerticesForStagger(documentWires, wire);
                    }
                }

                foreach (SCHInterfaces.IWire wire in iterator.GetObjects<SCHInterfaces.IWire>())
                {
                    // Harness wires must also pass CanMoveHarnessWire against the original object
                    // to move and the selection mode.
                    if(ObjectDraggerUtils.WireCanBeStaggered(wire) && ObjectDraggerUtils.CanMoveHarnessWire(wire, oldObjectToMove, moveSelection))
                    {
                        nativeStaggerEngine.FindStaggeredWires(documentWires, wire);
                    }
                }

                nativeStaggerEngine.FindLocationsForOffsetCalculation();
                // The junction baseline is captured here, once the engine knows what moves but
                // before anything has moved.
                RefreshJunctionConnections();
                StoreExistingConnections();
                RemoveNetLabelsAndDirectives();
                PreparePolyLinesForDrawing();
                // Labels are captured before the preview is built, and the stationary segments are
                // prepared before the first preview lines collide with them.
                OptimizeLinesForDrawing();
            }
            finally
            {
                // Collision points are found even when setup throws; the counter and process state
                // are restored afterwards.
                nativeStaggerEngine.FindCollisionPointsForDrag(moveSelection);
                CrossOverCalculator.WireCrossOversCalculate--;
                (SCH.GlobalVars.SchServer as SCHInterfaces.ISCHServerInterface)?.ResetProcess();
            }

        }

        public bool HasLockedObject()
        {
            // The lock flag is read from the backup replicas, which also include the captured
            // labels and directives.
            foreach (SCHInterfaces.IGraphicalObject o in backupList)
            {
                if (o.GetState_GraphicallyLocked())
                {
                    return true;
                }
            }
            return false;
        }

        public void Moved()
        {
            // Called after a position change. It marks both junctions and view for refresh and
            // restores the cursor saved in the constructor.
            redrawJunctionsRequired = true;
            redrawRequired = true;
            advSchUtils.SetSavedCursor(saveCursor);
        }

        public void DoFinalize()
        {
            // Clears drag marks on the main move objects only, then restores schematic block
            // vertices and detaches the engine's main object.
            foreach (SCHInterfaces.IGraphicalObject o in nativeStaggerEngine.MainMoveObjects)
            {
                ObjectDraggerUtils.ClearMovedListMark(o);
                ObjectDraggerUtils.SetDragState(o, ObjectDraggerUtils.DontDrag);
            }
            schematicBlockController.RestoreVertices();
            nativeStaggerEngine.SetMainMoveObject(null);
            advSchUtils.SetSavedCursor(saveCursor);

        }

        #endregion --- SCHATX INTERFACE --------------------------------------------

        /// <summary>
        /// The manager is resolved on every call; the same document object id is used to create and
        /// to destroy a context.
        /// </summary>
        private SCHInterfaces.ISpatialAnalysisContextsManager SpatialAnalysisContextsManager(Rt_Schematic.TObjectId docObjectId) =>
            IoCProvider.Resolve<SCHInterfaces.ISchematicUtils>().SpatialAnalysisContextsManager(docObjectId);

        private void StopDrawingSelectedItemsAndHideJunctionsConnectedToThem()
        {
            // Keeps only the vertices where the sheet already has a connection, so a wire end that
            // touches nothing adds no junction.
            void AddJunctionsFromWire(HashSet<rt_basic.TLocation> junctions, Rt_Schematic.IConnectionsArray connectionsArraySrc, SchWire wire)
            {
                var numVertices = wire.GetState_VerticesCount();
                for (var i = 1; i <= numVertices; ++i)
                {
                    var location = wire.GetState_Vertex(i);
                    if (connectionsArraySrc.GetConnectionAt(location) is not null)
                    {
                        junctions.Add(location);
                    }
                }
            }
            // Adds every wire of the type, except the moving ones, that has a vertex exactly equal
            // to the location. The break means a wire is added once even when several of its
            // vertices match.
            void GetWiresAtLocation(HashSet<SchWire> wiresAtLocation, HashSet<SchWire> forbiddenWires, rt_basic.TLocation location, Rt_Schematic.TObjectId objectId)
            {
                var iterator = new SchIterator(document, RT_SchDataModel.TLookupDepth.eLookupFirstLevel, objectId);
                foreach (var pint in iterator.GetObjects<SCHInterfaces.IGraphicalObject>())
                {

                    if (pint is not SchWire wire || forbiddenWires.Contains(wire))
                    {
                        continue;
                    }

                    var numVertices = wire.GetState_VerticesCount();

                    for (var j = 1; j <= numVertices; ++j)
                    {
                        if (wire.GetState_Vertex(j).Equals(location))
                        {
                            wiresAtLocation.Add(wire);
                            break;
                        }
                    }
                }

            }
            foreach (SCHInterfaces.IGraphicalObject o in changingList)
            {
                // Schematic block objects stay drawn.
                if (o.GetState_IsSchematicBlockObject())
                {
                    continue;
                }
                // Every other changing object is hidden and invalidated so the static view stops
                // showing it while the inverted preview takes over.
                o.SetEnableDraw(false);
                o.GraphicallyInvalidate();
            }

            // Junction hiding needs the sheet's connection arrays; other documents stop after the
            // objects are hidden.
            if (document is not SCHInterfaces.ISheet sheet)
            {
                return;
            }
            Rt_Schematic.IConnectionsArray connections = sheet.GetState_WireConnections();
            Rt_Schematic.IConnectionsArray busConnections = sheet.GetState_BusConnections();

            movingWires.Clear();
            foreach (SCHInterfaces.IGraphicalObject o in changingList)
            {
                if (o is SchWire s)
                {
                    movingWires.Add(s);
                }
            }

            // Junctions are collected from both the wire and the bus arrays for every moving wire.
            HashSet<rt_basic.TLocation> affectedJunctions = new();
            foreach (var movingWire in movingWires)
            {
                AddJunctionsFromWire(affectedJunctions, connections, movingWire);
                AddJunctionsFromWire(affectedJunctions, busConnections, movingWire);
            }

            affectedWires.Clear();
            foreach (var junction in affectedJunctions)
            {
                GetWiresAtLocation(affectedWires, movingWires, junction, Rt_Schematic.TObjectId.eWire);
                GetWiresAtLocation(affectedWires, movingWires, junction, Rt_Schematic.TObjectId.eBus);
                // Connections are removed only after the wires at that junction have been looked
                // up. Both arrays are cleared at every junction, whichever array the junction came
                // from.
                connections.RemoveAllConnectionsAt(junction);
                busConnections.RemoveAllConnectionsAt(junction);
            }

            foreach (var movingWire in movingWires)
            {
                movingWire.GraphicallyInvalidate();
            }

            // The wires that met a moving wire are invalidated so their junction marks disappear
            // from the view.
            foreach (var affectedWire in affectedWires)
            {
                affectedWire.GraphicallyInvalidate();
            }
        }

        //  logic for any interactive operations with the schdocument before dragging
        public void PrepareForInteractive()
        {
            // All labels are disabled in one pass and invalidated in the next, so every label is
            // hidden before any repaint is requested.
            foreach (SCHInterfaces.IGraphicalObject o in netLabelsAndDirectives)
            {
                o.SetEnableDraw(false);
            }
            foreach (SCHInterfaces.IGraphicalObject o in netLabelsAndDirectives)
            {
                o.GraphicallyInvalidate();
            }

            StopDrawingSelectedItemsAndHideJunctionsConnectedToThem();

            // Opens a batch update that UpdateAfterInteractive closes with Notify_BatchUpdateEnd.
            document?.GetState_ViewNotifier().Notify_BatchUpdateBegin();

            // Each label and changing object is sent the plain message before the drag; the
            // success path later sends the message with argument 3.
            if (robotManager != null)
            {
                foreach (SCHInterfaces.IGraphicalObject o in netLabelsAndDirectives)
                {
                    robotManager.SendMessage(o, IntPtr.Zero);
                }

                foreach (SCHInterfaces.IGraphicalObject o in changingList)
                {
                    robotManager.SendMessage(o, IntPtr.Zero);
                }
            }

            // Generate native documents and perform spatial analysis. (for 2D resolver)
            if (document.IsDocumentObjectIdEx(out var docObjectId) && SpatialAnalysisRequired())
            { 
                // Fills existingNets, the pre-drag baseline that RedrawJunctionsIfNeeded compares
                // against.
                PerformSpatialAnalysis(docObjectId, existingNets);
            }
            if (preferences.Get_DisplayCrossOvers())
            {
                CrossOverCalculator.CalculateAllWireCrossOvers(document);
            }
            // Grid alignment runs last, after the baselines are taken, and itself raises the
            // refresh flags through Moved.
            AlignToGrid();
        }

        //  logic for any interactive operations with the schdocument after dragging
        public void UpdateAfterInteractive(bool interactiveResult)
        {
            static bool IsBaseClientInTestMode()
            {
                // Falls back to false when no client is registered.
                return IoCProvider.ResolveOptional<RT_ClientServerInterface.IClient>()?.InTestMode() ?? false;
            }

            // Returns before any other step when the document has no server document.
            if (document.ServerDocument() == null)
            {
                return;
            }

            // On success, test mode runs one last junction pass. Labels and changing objects are
            // then sent the message with argument 3.
            if (interactiveResult)
            {
                if (IsBaseClientInTestMode()) 
                { 
                    RedrawJunctionsIfNeeded(); 
                }
                if (robotManager is not null)
                {
                    foreach (SCHInterfaces.IGraphicalObject o in netLabelsAndDirectives)
                    {
                        robotManager.SendMessage(o, IntPtr.Zero, 3);
                    }
                    foreach (SCHInterfaces.IGraphicalObject o in changingList)
                    {
                        robotManager.SendMessage(o, IntPtr.Zero, 3);
                    }
                }
            }
            else
            {
                // On cancel, the geometry is restored first, then the message with argument 5 goes
                // out, and spatial analysis reruns on the restored geometry without reading any
                // nets.
                RestoreBackToTheOriginalState();
                foreach (SCHInterfaces.IGraphicalObject o in netLabelsAndDirectives)
                {
                    robotManager?.SendMessage(o, IntPtr.Zero, 5);
                }
                foreach (SCHInterfaces.IGraphicalObject o in changingList)
                {
                    robotManager?.SendMessage(o, IntPtr.Zero, 5);
                }

                if (document.IsDocumentObjectIdEx(out var docObjectId))
                {
                    PerformSpatialAnalysis(docObjectId, null); // update the native documents on original geometry
                }
            }

            // Re-enables drawing and invalidates the labels first, then does the same for the
            // changing objects.
            foreach (SCHInterfaces.IGraphicalObject o in netLabelsAndDirectives)
            {
                o.SetEnableDraw(true);
            }
            foreach (SCHInterfaces.IGraphicalObject o in netLabelsAndDirectives)
            {
                o.GraphicallyInvalidate();
            }
            foreach (SCHInterfaces.IGraphicalObject o in changingList)
            {
                o.SetEnableDraw(true);
            }

            foreach (SCHInterfaces.IGraphicalObject o in changingList)
            {
                o.GraphicallyInvalidate();
            }

            // Vertex cleanup and harness connection point optimization run on both success and
            // cancel.
            SafeClearRedundantVertices();
            OptimizeHarnessLayoutConnectionPoint.OptimizeOverlappedConnectionPoints(document, changingList);

            Rt_Schematic.TObjectId objectId;
            // For documents with a document object id, analysis runs before optimization, after
            // each type through the callback, and once after all types. Harness library documents
            // are optimized without any analysis.
            if (document.IsDocumentObjectIdEx(out objectId))
            {
                if (preferences.Get_OptimizePolylines())
                {
                    PerformSpatialAnalysis(objectId, null);

                    PerformWireOptimization(() => PerformSpatialAnalysis(objectId, null));
                    PerformSpatialAnalysis(objectId, null);

                    if (preferences.Get_BreakWiresAtAutojunctions())
                    {
                        // Wires are broken at auto junctions only when the preference asks for it,
                        // and only after optimization.
                        UpdateWiresAutoJunctions();
                    }
                    if (IsBaseClientInTestMode())
                    {
                        // Wire objects are reordered only in test mode.
                        SortWireObjects();
                    }
                }
            }
            else if (document.IsHarnessLibraryObjectIdEx(out objectId)) {
                if (preferences.Get_OptimizePolylines())
                {
                    PerformWireOptimization();
                    if (preferences.Get_BreakWiresAtAutojunctions())
                    {
                        UpdateWiresAutoJunctions();
                    }
                    if (IsBaseClientInTestMode())
                    {
                        SortWireObjects();
                    }
                }
            }
            // After a successful drag, every changing object is sent the plain message and then
            // the message with argument 3, the same pair that BeforeUpdate and AfterUpdate send.
            if (interactiveResult && robotManager is not null)
            {
                foreach (SCHInterfaces.IGraphicalObject g in changingList)
                {
                    robotManager.SendMessage(g, IntPtr.Zero);
                }

                foreach (SCHInterfaces.IGraphicalObject g in changingList)
                {
                    robotManager.SendMessage(g, IntPtr.Zero, 3);
                }
            }

            // Cross-overs are recalculated for the whole document once the final geometry is in
            // place.
            if (preferences.Get_DisplayCrossOvers())
            {
                CrossOverCalculator.CalculateAllWireCrossOvers(document);
            }

            // Closes the batch update opened in PrepareForInteractive.
            document?.GetState_ViewNotifier().Notify_BatchUpdateEnd();
        }

        private void SafeClearRedundantVertices()
        {
            static HashSet<rt_basic.TLocation> GetAllVerticesLocations(HashSet<SchWire> wires)
            {
                var hs = new HashSet<rt_basic.TLocation>();
                foreach (var wire in wires)
                {
                    var numVertices = wire.GetState_VerticesCount();
                    for (var i = 1; i <= numVertices; ++i)
                    {
                        hs.Add(wire.GetState_Vertex(i));
                    }
                }
                return hs;
            }

            // Redundant vertices are first cleared on every wire-type object in the document.
            OptimizePolyline.ClearRedundantPolyVertices(document, SchDataConsts.WireObjectsSet, null);
            // Only plain eWire objects are gathered here; buses and harness types are not.
            var allWires = GetAllWires(Rt_Schematic.TObjectId.eWire);
            movingWires.ForEach(x => allWires.Remove(x));
            affectedWires.ForEach(x => allWires.Remove(x));

            // The set holds the vertex locations of plain wires that are neither moving nor
            // affected; each affected wire receives this set when clearing its redundant vertices.
            var locations = GetAllVerticesLocations(allWires);
            foreach (var affectedWire in affectedWires)
            {
                affectedWire.ClearRedundantVertices(locations);
            }

            HashSet<SchWire> GetAllWires(Rt_Schematic.TObjectId objectId)
            {
                var hs = new HashSet<SchWire>();
                var iterator = new SchIterator(document, RT_SchDataModel.TLookupDepth.eLookupFirstLevel, objectId);
                iterator.SetState_FilterAll();
                foreach (var g in iterator.GetObjects<SCHInterfaces.IGraphicalObject>())
                {
                    if (g is SchWire s)
                    {
                        hs.Add(s);
                    }
                }
                return hs;
            }
        }

        /// <summary>
        /// The document is fixed in the constructor, so this does nothing.
        /// </summary>
        public void SetDocumentWindow(SCHInterfaces.ISCH_DocumentInterface docInterface)
        {

        }

        public SCHInterfaces.IGraphicalObject GetMovingObject()
        {
            return nativeStaggerEngine.ObjectToMove;
        }

        public SCHInterfaces.ISchDocument SchDocument()
        {
            return document;
        }

        public bool IsRedrawRequired()
        {
            return redrawRequired;
        }

        // make this go to the next drag line type, 
        public void ChangeLineMode()
        {
            // Cycles through five line modes in a fixed ring and wraps from the last back to the
            // first. A mode outside the ring is left unchanged. Update then rebuilds the preview
            // in either case.
            switch (ObjectDraggerUtils.CurrentLineMode)
            {
                case Rt_Schematic.TLinePlaceMode.eObliqueAndAngularLines:
                    ObjectDraggerUtils.CurrentLineMode = Rt_Schematic.TLinePlaceMode.e90DegAndObliqueLines;
                    break;
                case Rt_Schematic.TLinePlaceMode.e90DegAndObliqueLines:
                    ObjectDraggerUtils.CurrentLineMode = Rt_Schematic.TLinePlaceMode.eFollowTheMousePathOnly;
                    break;
                case Rt_Schematic.TLinePlaceMode.eFollowTheMousePathOnly:
                    ObjectDraggerUtils.CurrentLineMode = Rt_Schematic.TLinePlaceMode.eFreeFormDrag;
                    break;
                case Rt_Schematic.TLinePlaceMode.eFreeFormDrag:
                    ObjectDraggerUtils.CurrentLineMode = Rt_Schematic.TLinePlaceMode.eObliqueAndAngularLines_only_used_for_pin_and_line_drags;
                    break;
                case Rt_Schematic.TLinePlaceMode.eObliqueAndAngularLines_only_used_for_pin_and_line_drags:
                    ObjectDraggerUtils.CurrentLineMode = Rt_Schematic.TLinePlaceMode.eObliqueAndAngularLines;
                    break;
            }

            Update();
        }

        private SCHInterfaces.ISpatialAnalysisContext? GenerateSpatialAnalysisContext(Rt_Schematic.TObjectId docObjectId)
        {
            // Creates a context named after the document. The caller must destroy it through the
            // same manager, which PerformSpatialAnalysis does in its finally block.
            var result = SpatialAnalysisContextsManager(docObjectId).CreateContext(document.GetState_DocumentName());
            if (result != null)
            {
                // Every captured label, directive and changing object is registered to be updated,
                // so the analysis sees their dragged geometry.
                foreach (var o in netLabelsAndDirectives)
                {
                    result.RegisterObjectToBeUpdated(o);
                }
                foreach (var o in changingList)
                {
                    result.RegisterObjectToBeUpdated(o);
                }
            }
            return result;
        }
    }
}
