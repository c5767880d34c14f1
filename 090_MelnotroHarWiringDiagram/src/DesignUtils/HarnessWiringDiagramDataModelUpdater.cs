/*
 * Writes changes made to canvas objects of a harness wiring diagram back into their owning
 * schematic objects. UpdateDataModel walks the non-deleted changes and sends each object, and then
 * the field objects mapped to it, through Accept into the matching Visit overload. Wires are
 * rewritten vertex by vertex from an optimized path, and every other kind goes through VisitBase.
 * Each visit starts in GetOwner, which resolves the schematic owner, notifies the robot manager
 * the first time an owner is met and marks the owner for redraw.
 */
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Editor;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Har.WiringDiagram.DesignUtils.Interfaces;
using Melnotro.Sch.Base.Collections;
using Melnotro.Sch.Base.DesignUtils;
using Melnotro.Sch.Base.DesignUtils.Interfaces;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.DesignUtils;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Har.WiringDiagram.DesignUtils
{
    public partial class HarnessWiringDiagramDataModelUpdater : IHarnessWiringDiagramObjectsVisitor
    {
        protected static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private readonly SCHInterfaces.IRobotManager robotManager;
        /// <summary>
        /// When false, owners are still collected and invalidated, but no robot message is sent.
        /// </summary>
        public bool EnableRobots { get; set; }
        /// <summary>
        /// Holds owners this updater has already met. Nothing here removes entries, so each owner
        /// gets the robot message at most once over the updater's lifetime.
        /// </summary>
        private readonly HashSet<SCHInterfaces.IGraphicalObject> owners = [];


        public HarnessWiringDiagramDataModelUpdater()
        {
            EnableRobots = true;
            // Resolved as optional, so this may be null; GetOwner then sends no robot message.
            robotManager = IoCProvider.ResolveOptional<SCHInterfaces.IRobotManager>();
        }

        public void UpdateDataModel(ModelEditHandler editHandler, MultiMapFast<Layer2Id, Layer2Id> ownerToObjects)
        {
            foreach (ChangeData<PlaceableObject> change in editHandler.GetChanges<PlaceableObject>(chg => !chg.IsDeleted))
            {
                PlaceableObject newPlaceableObject = change.NewObject;
                // Changes whose new object is null or carries no data object are skipped without a
                // log entry.
                if (newPlaceableObject is not null && (newPlaceableObject as CoreCanvasObject).HasDataObject())
                {
                    // Checked here so that an object without a graphical owner is logged and
                    // skipped, instead of making GetOwner throw and abort the whole update.
                    if (((CoreCanvasObject)newPlaceableObject).DataObject.GetOwner()
                        is not SCHInterfaces.IGraphicalObject)
                    {
                        Logger.Error($"Object of type {((CoreCanvasObject)newPlaceableObject).DataObject.GetObjectID()} at {((CoreCanvasObject)newPlaceableObject).Location} has no owner graphical object");
                        continue;
                    }

                    newPlaceableObject.Accept(this);

                    // Field objects are found by the parent's Id in the map. A child Id that the
                    // container cannot resolve yields null and is passed over.
                    if (newPlaceableObject is IFieldObjectsContainer fieldsContainer &&
                        ownerToObjects.TryGetValue(((IdentifiableObject)newPlaceableObject).Id, out var childrenIds))
                    {
                        foreach (var childId in childrenIds)
                        {
                            fieldsContainer.GetFieldObject(childId)?.Accept(this);
                        }
                    }
                }
            }
        }

        public SCHInterfaces.IGraphicalObject GetOwner(ISchDataGraphicalObject graphicalObject)
        {
            var dataObject = graphicalObject.GetOwner() as SCHInterfaces.IGraphicalObject;
            if (dataObject is null)
            {
                throw new ArgumentException($"Object of type {graphicalObject.GetObjectID()} at {graphicalObject.GetLocation().ToPoint()} has no owner graphical object");
            }
            if (!owners.Contains(dataObject))
            {
                owners.Add(dataObject);
                if (EnableRobots)
                {
                    robotManager?.SendMessage(dataObject, IntPtr.Zero, 2, IntPtr.Zero);
                }
            }
            // Invalidation happens on every call, not only the first, so repeated visits of the
            // same owner still refresh it.
            dataObject.GraphicallyInvalidate();
            return dataObject;
        }

        public void Visit(HarnessWire harnessWire)
        {
            var dataWire = GetOwner(harnessWire.DataObject) as SCHInterfaces.ISchHarnessWire;
            // GetOwner never returns null, so this only bails out when the owner is a graphical
            // object but not a schematic harness wire.
            if (dataWire is null) return;


            var wireOptimizer = new WireOptimizer(harnessWire);
            var optimizedVertices = wireOptimizer.GetSimplePath().ToList();
            // The wire's vertex list is rebuilt from scratch: it is cleared, sized to the
            // optimized path, and then filled.
            dataWire.ClearAllVertices();
            dataWire.SetState_VerticesCount(optimizedVertices.Count);
            for (int i = 0; i < optimizedVertices.Count; ++i)
            {
                // Vertex indices start at 1 here. For example, a three-point path sets the count
                // to 3 and writes vertices 1, 2 and 3 from list entries 0, 1 and 2.
                dataWire.SetState_Vertex(i + 1, optimizedVertices[i].ToLocation());
            }
            dataWire.SetState_Location(harnessWire.Location.ToLocation());

            dataWire.ResetDesignatorAndCommentPosition(); // To respect any changes to these fields
            dataWire.SetState_ShouldSetNameFromLogicalSignal();

            dataWire.GraphicallyInvalidate();
        }

        public void Visit(HarnessComponent harnessComponent) => VisitBase(harnessComponent);

        public void Visit(HarnessSplice harnessSplice) => VisitBase(harnessSplice);

        public void Visit(HarnessInlineSplice harnessInlineSplice) => VisitBase(harnessInlineSplice);

        public void Visit(HarnessLogicalSignal harnessLogicalSignal) => VisitBase(harnessLogicalSignal);

        public void Visit(HarnessWireLabel harnessWireLabel) => VisitBase(harnessWireLabel);

        public void Visit(HarnessShield harnessShield) => VisitBase(harnessShield);

        public void Visit(HarnessShieldWithConnection harnessShieldWithConnection) => VisitBase(harnessShieldWithConnection);

        public void Visit(HarnessTwist harnessTwist) => VisitBase(harnessTwist);

        public void Visit(HarnessNoConnect harnessNoConnect) => VisitBase(harnessNoConnect);

        public void Visit(HarnessCable harnessCable) => VisitBase(harnessCable);

        public void Visit(HarnessWireBreak harnessWireBreak) => VisitBase(harnessWireBreak);

        public void Visit(HarnessTextFrame harnessTextFrame) => VisitBase(harnessTextFrame);

        public void Visit(HarnessNote harnessNote) => VisitBase(harnessNote);

        /// <summary>
        /// Harness objects other than wires hold only a location: the owner is moved when its stored
        /// location differs from the canvas object's.
        /// </summary>
        private void VisitBase(CoreCanvasObject obj)
        {
            var graphicalObject = GetOwner(obj.DataObject);
            // Example: a data location of (100, 50) and a canvas location of (100, 60) differ, so
            // the owner is moved to (100, 60). Equal points leave it in place.
            if (obj.DataObject.GetLocation().ToPoint() != obj.Location)
            {
                graphicalObject.MoveToXY(obj.Location.X, obj.Location.Y);
            }

            graphicalObject.GraphicallyInvalidate();
        }
    }
}
