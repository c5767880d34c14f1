/*
 * Pushes edits made to design-layer schematic objects into the graphical objects that own their
 * schematic data, and undoes that data when edits are reverted. UpdateDataModel walks the
 * non-deleted changes of a ModelEditHandler. It sends each changed object, and any field objects
 * listed for it, through Accept into a Visit overload, which syncs location, rotation, mirroring,
 * wire vertices, pins or entries. Every visit goes through GetOwner, which adds each touched owner
 * to a shared set and sends a begin-modify robot message the first time it sees it. Callers close
 * the batch with RobotsEndModify or RobotsCancelModify, which message each recorded owner, reset
 * its size state and empty the set.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Collections;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Robots;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.DesignUtils;
using Melnotro.Sch.Layer2Base.Extensions;
using NLog;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Core.DesignUtils
{
    /// <summary>
    /// Visitor that the design objects call back through Accept, so each concrete type reaches its
    /// own Visit overload. One instance holds the owner set across a whole batch, so it must not be
    /// shared between batches without ending or cancelling first.
    /// </summary>
    public class SchDataModelUpdater : ISchObjectVisitor, IObjectVisitor
    {
        /// <summary>
        /// Used to report changed objects that are skipped because they have no graphical owner.
        /// </summary>
        protected static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Resolved optionally at construction; it is only called when EnableRobots is true, to
        /// broadcast begin, end, cancel and destroy events.
        /// </summary>
        private readonly IRobotManager robotManager;
        /// <summary>
        /// Graphical owners touched since the last end or cancel. Each one gets exactly one
        /// begin-modify message no matter how often GetOwner returns it, and an end or cancel
        /// message later.
        /// </summary>
        private readonly HashSet<IGraphicalObject> owners = new HashSet<IGraphicalObject>();

        public SchDataModelUpdater()
        {
            EnableRobots = true;
            robotManager = IoCProvider.ResolveOptional<IRobotManager>();
        }

        public bool EnableRobots { get; set; }

        /// <summary>
        /// Returns the graphical owner of schematic data and enrols it in the current batch. A
        /// single visit often calls this several times, for example Visit(Part) and then VisitBase,
        /// and the set keeps that to one begin message per owner. Data whose owner is not an
        /// IGraphicalObject throws ArgumentException.
        /// </summary>
        public IGraphicalObject GetOwner(ISchDataGraphicalObject graphicalObject)
        {
            var owner = graphicalObject.GetOwner() as IGraphicalObject;
            if (owner == null)
            {
                throw new System.ArgumentException($"Object of type {graphicalObject.GetObjectID()} at {graphicalObject.GetLocation().ToPoint()} has no owner graphical object");
            }

            if (!owners.Contains(owner))
            {
                owners.Add(owner);
                if (EnableRobots)
                {
                    robotManager.SendMessage(owner, Rt_Schematic.Consts.c_BroadCast, SchEventId.SCH_EV_BEGINMODIFY, Rt_Schematic.Consts.c_NoEventData);
                }
            }

            // Runs on every call, not just the first, so each visit marks the owner for redraw.
            owner.GraphicallyInvalidate();
            return owner;
        }

        /// <summary>
        /// Undoes the data side of an edit. If an updated object had no schematic data before but
        /// has it now, that data and its owner are removed. If the original had data, the original
        /// object is visited so its state is written back to the owner. Added objects with data are
        /// removed, and deleted changes are ignored.
        /// </summary>
        public void RevertDataModel(ModelEditHandler editHandler)
        {
            foreach (var change in editHandler.GetChanges())
            {
                if (change.IsUpdated)
                {
                    if (!change.OrgObject.HasSchDataModel() && change.NewObject.HasSchDataModel())
                    {
                        RemoveSchData(change.NewObject);
                    }
                    else if (change.OrgObject.HasSchDataModel())
                    {
                        change.OrgObject.Accept(this);
                    }
                }
                else if (change.IsAdded)
                {
                    if (change.NewObject.HasSchDataModel())
                    {
                        RemoveSchData(change.NewObject);
                    }
                }
            }
        }

        /// <summary>
        /// Tears down the owner behind an object's schematic data. The owner is unregistered from
        /// its document if it has one and gets a destroy message. It is also dropped from the set,
        /// so end or cancel is never sent to a destroyed owner. The object's data reference is
        /// cleared even when no owner was found.
        /// </summary>
        private void RemoveSchData(SchematicObject obj)
        {
            var owner = obj.SchData.GetOwner() as IGraphicalObject;
            if (owner != null)
            {
                owner.GetDocument()?.I_UnRegisterFromDocument(owner);
                if (EnableRobots)
                {
                    robotManager.SendMessage(owner, Rt_Schematic.Consts.c_BroadCast, SchEventId.SCH_EV_DESTROY, Rt_Schematic.Consts.c_NoEventData);
                }
                owners.Remove(owner);
                owner.DestroyObject();
            }

            obj.SetSchData(null);
        }

        /// <summary>
        /// Pushes every non-deleted change into the data model. ownerToObjects maps a container's
        /// id to the ids of its field objects that also need syncing.
        /// </summary>
        public void UpdateDataModel(ModelEditHandler editHandler,
            MultiMapFast<Layer2Id, Layer2Id> ownerToObjects)
        {
            foreach (var change in editHandler.GetChanges(chg => !chg.IsDeleted))
            {
                var newObject = change.NewObject;
                if (newObject != null && newObject.HasSchDataModel())
                {
                    // Checked here so that a missing owner is logged and the object skipped,
                    // instead of GetOwner throwing and stopping the rest of the loop.
                    if (!(newObject.SchData.GetOwner() is IGraphicalObject))
                    {
                        Logger.Error($"Object of type {newObject.SchData.GetObjectID()} at {newObject.Location} has no owner graphical object");
                        continue;
                    }
                    newObject.Accept(this);

                    // Field objects are visited after their container, so the container has
                    // already been moved or rotated when its fields are synced. Ids the container
                    // no longer resolves come back null and are skipped.
                    if (newObject is IFieldObjectsContainer fieldObjectsContainer &&
                        ownerToObjects.TryGetValue(newObject.Id, out var fieldObjectIds))
                    {
                        foreach (var fieldObjectId in fieldObjectIds)
                        {
                            var fieldObject = fieldObjectsContainer.GetFieldObject(fieldObjectId);
                            fieldObject?.Accept(this);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finishes a batch. With no touched owners it does nothing. Otherwise each owner gets an
        /// end-modify message, if robots are on, and the batch state is cleared whether or not
        /// robots are enabled.
        /// </summary>
        public void RobotsEndModify()
        {
            if (owners.Count == 0)
            {
                return;
            }
            if (EnableRobots)
            {
                foreach (var owner in owners)
                {
                    robotManager.SendMessage(owner, Rt_Schematic.Consts.c_BroadCast, SchEventId.SCH_EV_ENDMODIFY, Rt_Schematic.Consts.c_NoEventData);
                }
            }
            ClearInternal();
        }

        /// <summary>
        /// Same as RobotsEndModify but sends cancel-modify, for batches that are abandoned.
        /// </summary>
        public void RobotsCancelModify()
        {
            if (owners.Count == 0)
            {
                return;
            }
            if (EnableRobots)
            {
                foreach (var owner in owners)
                {
                    robotManager.SendMessage(owner, Rt_Schematic.Consts.c_BroadCast, SchEventId.SCH_EV_CANCELMODIFY, Rt_Schematic.Consts.c_NoEventData);
                }
            }
            ClearInternal();
        }

        /// <summary>
        /// Resets size state and redraws every owner of the batch, then empties the set so the next
        /// batch starts fresh.
        /// </summary>
        private void ClearInternal()
        {
            foreach (var owner in owners)
            {
                owner.SetState_xSizeySize();
                owner.GraphicallyInvalidate();
            }
            owners.Clear();
        }

        /// <summary>
        /// Copies blanket section start points into the polygon's vertices. The count is the
        /// smaller of the existing vertex count and the section count. A 5-vertex polygon with 4
        /// sections ends up with 4 vertices, while 6 sections against 5 vertices leaves the sixth
        /// section unused.
        /// </summary>
        public void Visit(Design.Blanket blanket)
        {
            var schData = blanket.SchData;
            var graphicalObject = GetOwner(schData) as IPolygon;
            var sections = blanket.GetSections();
            var count = System.Math.Min(graphicalObject.GetState_VerticesCount(), sections.Count);
            graphicalObject.SetState_VerticesCount(count);
            graphicalObject.SynchronizeLocationCountToInner();
            for (var i = 0; i < count; i++)
            {
                var location = sections[i].GetPoint1().ToLocation();
                // Vertex indices on the graphical object start at 1, so section 0 fills vertex 1.
                graphicalObject.SetState_Vertex(i + 1, location);
            }
        }

        public void Visit(Design.Bus bus)
        {
            VisitConnection(bus);
        }

        public void Visit(Design.BusEmpty busEmpty)
        {
            // The empty variants are cast to their base type so they get exactly the same handling
            // as a populated bus, net or harness.
            Visit((Design.Bus)busEmpty);
        }

        public void Visit(Design.BusEntry busEntry)
        {
            var schData = busEntry.SchData;
            VisitPartBase(busEntry, schData);
            // The corner is only written when the owner really is a bus entry; other owners keep
            // the location update from VisitPartBase.
            var busEntryGraphicalObject = GetOwner(schData) as IBusEntry;
            if (busEntryGraphicalObject != null)
            {
                busEntryGraphicalObject.SetState_Corner(busEntry.GetCornerLocation().ToLocation());
            }
            
        }

        public void Visit(Design.CompileMask compileMask)
        {
            var schData = compileMask.SchData;
            var graphicalObject = GetOwner(schData);
            // UpdateOrientation bakes any rotation and mirroring into the graphical object before
            // VisitBase moves it.
            UpdateOrientation(compileMask, graphicalObject);
            VisitBase(compileMask, schData);
        }

        public void Visit(Design.CrossSheetConnector crossSheet)
        {
            var schData = crossSheet.SchData;
            var graphicalObject = GetOwner(schData);
            // Mirroring is applied before rotation, and both compare against the values still
            // stored in the schematic data, so only the change since the last sync is applied.
            Mirror(crossSheet, schData.GetIsMirrored(), graphicalObject);
            Rotate(crossSheet, schData.GetOrientation(), graphicalObject);
            VisitPartBase(crossSheet, schData);
        }

        public void Visit(Design.DifferentialPair diffPair)
        {
            Visit((ParameterSetBase)diffPair);
        }

        public void Visit(Design.HarnessConnector harnessConnector)
        {
            var schData = harnessConnector.SchData;
            var graphicalObject = GetOwner(schData);
            UpdateOrientation(harnessConnector, graphicalObject);
            VisitEntryContainer(harnessConnector, schData);
        }

        public void Visit(Design.ManualJunction manualJunction)
        {
            var schData = manualJunction.SchData;
            var graphicalObject = GetOwner(schData);

            // Moves unconditionally, unlike VisitBase, which only moves when the stored location
            // differs.
            graphicalObject.MoveToXY(manualJunction.Location.X, manualJunction.Location.Y);
            graphicalObject.GraphicallyInvalidate();
        }

        public void Visit(Design.Net net)
        {
            VisitConnection(net);
        }

        public void Visit(Design.NetEmpty netEmpty)
        {
            Visit((Design.Net)netEmpty);
        }

        public void Visit(Design.NetLabel netLabel)
        {
            Visit((Design.Label)netLabel);
        }

        public void Visit(Design.NoErc noErc)
        {
            var schData = noErc.SchData;
            var graphicalObject = GetOwner(schData);
            Rotate(noErc, schData.GetOrientation(), graphicalObject);

            VisitDirective(noErc, schData);
        }

        public void Visit(Design.ParameterSet parameterSet)
        {
            Visit((ParameterSetBase)parameterSet);
        }

        public void Visit(Design.Part part)
        {
            var schData = part.SchData;
            var graphicalObject = GetOwner(schData);
            Mirror(part, schData.GetIsMirrored(), graphicalObject);
            Rotate(part, schData.GetOrientation(), graphicalObject);
            VisitPartBase(part, schData);
            // Pins are synced after the part has been mirrored, rotated and moved, so their data
            // ends up at the final positions.
            ProcessPins(part.GetPins(false));
        }

        public void Visit(Design.Port port)
        {
            var schData = port.SchData;
            var graphicalObject = GetOwner(schData);
            UpdateOrientation(port, graphicalObject);
            VisitPartBase(port, schData);
            
            // The port's width is recomputed from its two pins after the move.
            UpdatePortLength(port, schData);
        }

        private void UpdatePortLength(Design.Port port, ISchDataPort schPort)
        {
            var point1 = port.GetPin1().Location;
            var point2 = port.GetPin2().Location;
            // Manhattan distance between the pins; pins at (0,0) and (30,0) give 30. The width is
            // only written when it changes.
            var length = System.Math.Abs(point1.X - point2.X) + System.Math.Abs(point1.Y - point2.Y);
            if (length != schPort.GetWidth())
            {
                schPort.SetWidth(length);
            }
        }

        public void Visit(Design.PowerObject powerObject)
        {
            var schData = powerObject.SchData;
            var graphicalObject = GetOwner(schData);
            Mirror(powerObject, schData.GetIsMirrored(), graphicalObject);
            Rotate(powerObject, schData.GetOrientation(), graphicalObject);
            VisitPartBase(powerObject, schData);
        }

        public void Visit(Design.Probe probe)
        {
            var schData = probe.SchData;
            var graphicalObject = GetOwner(schData);
            Rotate(probe, schData.GetOrientation(), graphicalObject);
            VisitDirective(probe, schData);
        }

        public void Visit(Design.SheetSymbol sheetSymbol)
        {
            var schData = sheetSymbol.SchData;
            var graphicalObject = GetOwner(schData);
            UpdateOrientation(sheetSymbol, graphicalObject);
            VisitEntryContainer(sheetSymbol, schData);
        }

        public void Visit(Design.SignalHarness signalHarness)
        {
            VisitConnection(signalHarness);
        }

        public void Visit(Design.SignalHarnessEmpty signalHarnessEmpty)
        {
            Visit((Design.SignalHarness)signalHarnessEmpty);
        }

        /// <summary>
        /// Fallback for objects without their own geometry logic. GetOwner enrols and invalidates
        /// the owner before the object writes its own changes into its data.
        /// </summary>
        public void Visit(Design.SchematicDataObject schematicDataObject)
        {
            GetOwner(schematicDataObject.SchData);
            schematicDataObject.ApplyChangesToSchData();
        }

        public void Visit(Design.BaseObject baseObject)
        {
            Visit((Design.SchematicDataObject)baseObject);
        }

        public void Visit(Design.Polygon polygon)
        {
            Visit((Design.SchematicDataObject)polygon);
        }

        public void Visit(Design.NoErcInactive noErcInactive)
        {
            Visit((Design.SchematicDataObject)noErcInactive);
        }

        public void Visit(Design.BlanketCollapsed blanketCollapsed)
        {
            Visit((Design.SchematicDataObject)blanketCollapsed);
        }

        public void Visit(Design.CompileMaskCollapsed compileMaskCollapsed)
        {
            Visit((Design.SchematicDataObject)compileMaskCollapsed);
        }

        public void Visit(Design.Label label)
        {
            var schData = label.SchData;
            VisitLabel(label, schData);
        }

        public void Visit(Design.Parameter parameter)
        {
            var schData = parameter.SchData;
            VisitLabel(parameter, schData);
        }

        public void Visit(Design.TextFrame textFrame)
        {
            // Text frames expose their data through GetSchData rather than the SchData property.
            var schData = textFrame.GetSchData();
            VisitBase(textFrame, schData);
        }

        public void Visit(Design.ElectronicsSystemDesign.FunctionalBlock functionalBlock)
        {
            var schData = functionalBlock.SchData;
            VisitBase(functionalBlock, schData);
        }

        public void Visit(Design.ElectronicsSystemDesign.FunctionalConnectionLine functionalConnectionLine)
        {
            VisitConnection(functionalConnectionLine);
        }

        public void Visit(Design.SchematicBlock schematicBlock)
        {
            var schData = schematicBlock.SchData;
            var graphicalObject = GetOwner(schData);
            // Only rotation is synced for schematic blocks; mirroring is not compared.
            Rotate(schematicBlock, schData.Orientation, graphicalObject);
            VisitBase(schematicBlock, schData);
        }

        public void Visit(ReuseSheetSymbol reuseSheetSymbol)
        {
            Visit((SheetSymbol)reuseSheetSymbol);
        }

        /// <summary>
        /// Shared by differential pairs and parameter sets, which are both rotated and then moved
        /// like any directive.
        /// </summary>
        private void Visit(ParameterSetBase parameterSetBase)
        {
            var schData = parameterSetBase.SchData;

            var graphicalObject = GetOwner(schData);
            Rotate(parameterSetBase, schData.GetOrientation(), graphicalObject);
            VisitDirective(parameterSetBase, schData);
        }

        /// <summary>
        /// Shared by labels, net labels and parameters: mirror, then rotate, then move.
        /// </summary>
        private void VisitLabel(CoreCanvasObject label, ISchDataLabel schData)
        {
            var graphicalObject = GetOwner(schData);
            Mirror(label, schData.GetIsMirrored(), graphicalObject);
            Rotate(label, schData.GetOrientation(), graphicalObject);
            VisitBase(label, schData);
        }

        private void VisitEntryContainer(EntryContainer entryContainer, ISchDataRectangularEntryContainer schData)
        {
            VisitPartBase(entryContainer, schData);
            ProcessEntries(entryContainer.GetEntries());
        }

        private void VisitPartBase(PartBase partBase, ISchDataGraphicalObject schData)
        {
            VisitBase(partBase, schData);
        }

        /// <summary>
        /// For each pin, the orientation is set first, then the end location is read and the data
        /// is moved by the Point.Diff of the design pin's location and that end location. This ties
        /// the pin's end to the design location after reorientation.
        /// </summary>
        private void ProcessPins(IEnumerable<Pin> pins)
        {
            foreach (var pin in pins)
            {
                var schData = pin.SchData;
                schData.SetOrientation(pin.Orientation.ToRotation());
                var delta = Point.Diff(pin.Location, schData.GetEndLocationAsPoint());
                schData.MoveByXY(delta.X, delta.Y);
            }
        }

        /// <summary>
        /// Each entry writes its own state into its schematic data.
        /// </summary>
        private void ProcessEntries(IEnumerable<BasicEntry> entries)
        {
            foreach (var entry in entries)
            {
                entry.UpdateSchData();
            }
        }

        /// <summary>
        /// Rebuilds a wire's vertex list from the simplified path of the connection. Owners that
        /// are not wires are skipped silently.
        /// </summary>
        private void VisitConnection(Connection connection)
        {
            var wire = GetOwner(connection.SchData) as IWire;
            if (wire == null)
            {
                return;
            }

            var path = new WireOptimizer(connection).GetSimplePath().ToList();

            // The old vertices are cleared before resizing, so a shorter path leaves no stale
            // points; indices again start at 1.
            wire.ClearAllVertices();
            wire.SetState_VerticesCount(path.Count);
            for (var i = 0; i < path.Count; i++)
            {
                var location = path[i].ToLocation();
                wire.SetState_Vertex(i + 1, location);
            }

            // The wire's location is set after the vertices are written, then the wire is redrawn.
            wire.SetState_Location(connection.Location.ToLocation());
            wire.GraphicallyInvalidate();
        }

        private void VisitDirective(DirectiveObject directiveObject, ISchDataGraphicalObject schData)
        {
            VisitBase(directiveObject, schData);
        }

        /// <summary>
        /// Moves the owner to the design object's location and redraws it. Null data is ignored.
        /// The move only happens when the stored location differs, so unchanged objects are redrawn
        /// but not repositioned.
        /// </summary>
        private void VisitBase(CoreCanvasObject obj, ISchDataGraphicalObject schData)
        {
            if (schData == null)
            {
                return;
            }
            
            var graphicalObject = GetOwner(schData);
            var location = obj.Location;
            if (schData.GetLocation().ToPoint() != location)
            {
                graphicalObject.MoveToXY(location.X, location.Y);
            }

            graphicalObject.GraphicallyInvalidate();
        }

        /// <summary>
        /// Rotates the owner about the object's location by the difference between the stored and
        /// current orientations. CommandUtils receives the mirroring flag as well, because the
        /// effective turn depends on it.
        /// </summary>
        private void Rotate(CoreCanvasObject obj, TRotationBy90 oldOrientation, IGraphicalObject graphicalObject)
        {
            if (obj.Orientation != oldOrientation)
            {
                var rotationDifference = CommandUtils.RotationDifference(oldOrientation, obj.Orientation, obj.IsMirrored);
                RotateBasic(obj.Location, rotationDifference, graphicalObject);
            }
        }

        /// <summary>
        /// Mirroring is a toggle, so the owner is flipped about the object's location only when the
        /// stored and current flags disagree.
        /// </summary>
        private void Mirror(CoreCanvasObject obj, bool isMirrored, IGraphicalObject graphicalObject)
        {
            if (obj.IsMirrored != isMirrored)
            {
                MirrorBasic(obj.Location, graphicalObject);
            }
        }

        /// <summary>
        /// Unlike Rotate and Mirror, this applies the object's full orientation to the owner and
        /// then resets the design object to unrotated and unmirrored. Calling it twice therefore
        /// applies nothing the second time.
        /// </summary>
        private void UpdateOrientation(CoreCanvasObject obj, IGraphicalObject graphicalObject)
        {
            if (obj.Orientation != TRotationBy90.eRotate0)
            {
                RotateBasic(obj.Location, obj.Orientation, graphicalObject);
                obj.Orientation = TRotationBy90.eRotate0;
            }

            if (obj.IsMirrored)
            {
                MirrorBasic(obj.Location, graphicalObject);
                obj.IsMirrored = false;
            }
        }

        /// <summary>
        /// Rotation is applied to the graphical object about the given point, converted to a
        /// location.
        /// </summary>
        private void RotateBasic(Point centerPoint, TRotationBy90 rotation, IGraphicalObject graphicalObject)
        {
            graphicalObject.RotateBy90(centerPoint.ToLocation(), rotation);
        }

        /// <summary>
        /// Mirroring is applied about the given point, converted to a location.
        /// </summary>
        private void MirrorBasic(Point axis, IGraphicalObject graphicalObject)
        {
            graphicalObject.Mirror(axis.ToLocation());
        }
    }
}
