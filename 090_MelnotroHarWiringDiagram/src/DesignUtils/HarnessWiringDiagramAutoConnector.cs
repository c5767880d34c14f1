/*
 * Keeps the connections of a harness wiring diagram in step with its edits. It records the points,
 * segments and boxes of placed objects in a spatial index, then uses that index to find which
 * objects touch each added or changed object and issues connect commands for them.
 * CollectPointsFromObjects fills the index, RemovePointsFromObjects drops the old geometry of
 * deleted or re-connected objects, and CreateConnectionsBetweenObjects connects changed objects
 * and re-adds their geometry. PopulateConnectionsToLayer1 then copies the resulting ids,
 * designators, colors and part data onto each object's data object. When several candidates could
 * take one end or one link, an existing link is kept while it is still a candidate; otherwise the
 * candidate with the lowest document index wins. Wires also feed a connection graph that can give
 * them net names from logical signals, but only when harness source is enabled and the project
 * sits under a system design.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NLog;

using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.DesignUtils;
using Melnotro.Har.Base.DesignUtils.Interfaces;
using Melnotro.Har.Base.Editor;
using Melnotro.Har.Base.Editor.Commands;
using Melnotro.Har.Base.Utils;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Har.WiringDiagram.DesignUtils.Interfaces;
using Melnotro.Har.WiringDiagram.Editor;
using Melnotro.Har.WiringDiagram.Editor.Commands;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Interfaces.Primitives;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.DesignUtils;
using RT_Workspace;
using static Melnotro.Sch.DataModel.Consts.LibRefConsts;
using static Melnotro.Sch.Layer2Base.Utils.Layer2Utils;

namespace Melnotro.Har.WiringDiagram.DesignUtils
{
    /// <summary>
    /// Wiring-diagram auto-connector. It narrows the base collaborators to their wiring-diagram
    /// types and adds the harness-specific object kinds, wire-break and inline-splice resolution,
    /// and wire naming on top of the base connector.
    /// </summary>
    public class HarnessWiringDiagramAutoConnector : HarnessDocumentAutoConnector
    {
        /// <summary>
        /// The `as` cast gives null if the base holds any other surface type. CreateSurfaceObjects
        /// below creates this type, which is what every lookup and add in this class relies on.
        /// </summary>
        private HarnessWiringDiagramSurfaceObjects SurfaceObjects => base.SurfaceObjects as HarnessWiringDiagramSurfaceObjects;
        /// <summary>
        /// The constructor accepts only the wiring-diagram manager interface and hands it to the
        /// base, so this cast gets back the same instance with its wider interface.
        /// </summary>
        private IHarnessWiringDiagramConnectionsArrayManager ConnectionsArrayManager => base.ConnectionsArrayManager as IHarnessWiringDiagramConnectionsArrayManager;
        /// <summary>
        /// Read through the diagram on every access rather than cached, so the connector always
        /// works on whatever graph the diagram currently holds.
        /// </summary>
        private HarnessWiringDiagramConnectionGraph connectionGraph => wiringDiagram.ConnectionGraph;

        /// <summary>
        /// Wire breaks whose stored wire is itself among the changed, non-deleted wires of the
        /// current batch. A wire end that claims such a break removes it from this list. Whatever
        /// remains after ConnectWires is re-resolved in ReconnectWireBreaksIfRequired, which then
        /// clears the list.
        /// </summary>
        private List<Layer2Id> WireBreaksToReconnectIds { get; } = new List<Layer2Id>();

        private readonly HarnessWiringDiagram wiringDiagram;
        /// <summary>
        /// The workspace project that owns the diagram's file. It is null when no workspace is
        /// registered or when no project matches the path, and IsInSystemDesign then reports false.
        /// </summary>
        private readonly IProject harnessProject;

        public HarnessWiringDiagramAutoConnector(HarnessWiringDiagram wiringDiagram,
            IHarnessWiringDiagramConnectionsArrayManager connectionsArrayManager) : base(wiringDiagram,
            connectionsArrayManager)
        {
            this.wiringDiagram = wiringDiagram;
            // The optional resolve and the null-conditional call let construction succeed even
            // without a workspace. Net naming simply stays off in that case.
            harnessProject = Melnotro.Sch.Base.Utils.IoCProvider.ResolveOptional<RT_Workspace.IWorkspace>()
                ?.DM_GetProjectFromDocumentPath(wiringDiagram.FilePath);
        }

        /// <summary>
        /// A null at any step of the chain makes the comparison with the enum value false. The
        /// result is true only when the parent project exists and is of the system-design kind.
        /// </summary>
        private bool IsInSystemDesign()
        {
            return harnessProject?.DM_ParentProject()?.DM_ObjectKind() == RT_Workspace.TWorkspaceObjectId.eIdProjectSystemDesign;
        }

        /// <summary>
        /// The index is sized to the document. The casted SurfaceObjects property above depends on
        /// this override returning the wiring-diagram type.
        /// </summary>
        protected override SurfaceObjects CreateSurfaceObjects(int documentSizeX, int documentSizeY)
        {
            return new HarnessWiringDiagramSurfaceObjects(documentSizeX, documentSizeY);
        }

        /// <summary>
        /// Indexes a whole set of objects, for example when a document is loaded. The switch
        /// dispatches on runtime type, and the first matching case wins. Inline splices therefore
        /// go through the splice case, and shields with a connection go through the shield case.
        /// Objects of any type not listed are skipped.
        /// </summary>
        public override void CollectPointsFromObjects(IEnumerable<PlaceableObject> placeableObjects)
        {
            // Opens a change batch on the connections array. Wires add their connections inside
            // this batch, and the matching FinishChangingProcess comes after the loop. An
            // exception thrown in between leaves the batch open.
            ConnectionsArrayManager.InitChangingProcess();

            foreach (PlaceableObject placeableObject in placeableObjects)
            {
                switch (placeableObject)
                {
                    case HarnessComponent component:
                        CollectPointsFromComponent(component);
                        break;
                    case HarnessWire wire:
                        CollectPointsFromWire(wire);
                        break;
                    case HarnessSplice splice:
                        CollectPointsFromSplice(splice);
                        break;
                    case HarnessWireLabel wireLabel:
                        CollectPointsFromWireLabel(wireLabel);
                        break;
                    case HarnessShield shield:
                        CollectPointsFromShield(shield);
                        break;
                    case HarnessTwist twist:
                        CollectPointsFromTwist(twist);
                        break;
                    case HarnessNoConnect noConnect:
                        CollectPointsFromNoConnect(noConnect);
                        break;
                    case HarnessCable cable:
                        CollectPointsFromCable(cable);
                        break;
                    case HarnessWireBreak wireBreak:
                        CollectPointsFromWireBreak(wireBreak);
                        break;
                }
            }

            ConnectionsArrayManager.FinishChangingProcess();
        }

        /// <summary>
        /// Each pin is stored under its own id, not the component's id. A lookup at a pin's
        /// location therefore returns the pin itself. Every pin is also registered as a node in the
        /// connection graph.
        /// </summary>
        private void CollectPointsFromComponent(HarnessComponent component)
        {
            foreach (HarnessPin pin in component.Pins)
            {
                SurfaceObjects.AddPoint(pin.Location, pin.Id);
                connectionGraph.RegisterPin(pin.Id);
            }
        }

        /// <summary>
        /// Both end points are stored under the wire id together with the junction id, and each
        /// segment is stored as a section tagged with its two junction ids. A hit can then be
        /// traced back to the wire and to the part of it that was hit. The wire is also added to
        /// the connections array and to the graph.
        /// </summary>
        private void CollectPointsFromWire(HarnessWire wire)
        {
            HarnessWireEndJunction endJunction1 = wire.EndJunction1;
            HarnessWireEndJunction endJunction2 = wire.EndJunction2;

            SurfaceObjects.AddPoint(endJunction1.Location, wire.Id, endJunction1.Id);
            SurfaceObjects.AddPoint(endJunction2.Location, wire.Id, endJunction2.Id);

            foreach (HarnessSegment segment in wire.GetSegments())
            {
                SurfaceObjects.AddSection(segment.GetPoint1(), segment.GetPoint2(),
                    wire.Id, segment.Junction1.Id, segment.Junction2.Id);
            }

            ConnectionsArrayManager.AddConnectionsFromWire(wire);

            connectionGraph.RegisterWire(wire);
        }

        /// <summary>
        /// An inline splice occupies two indexed points under the same id: its body location and
        /// its inline location. ConnectWire tells the two apart by comparing the hit location with
        /// InlineLocation.
        /// </summary>
        private void CollectPointsFromSplice(HarnessSplice splice)
        {
            SurfaceObjects.AddPoint(splice.Location, splice.Id);

            if (splice is HarnessInlineSplice inlineSplice)
            {
                SurfaceObjects.AddPoint(inlineSplice.InlineLocation, inlineSplice.Id);
            }
        }

        private void CollectPointsFromWireLabel(HarnessWireLabel wireLabel)
        {
            SurfaceObjects.AddPoint(wireLabel.Location, wireLabel.Id);
        }

        /// <summary>
        /// The shield's bounding box is indexed so that wire segments crossing it can be found. A
        /// shield with a connection also gets a point at its pin, where wire ends attach.
        /// </summary>
        private void CollectPointsFromShield(HarnessShield shield)
        {
            SurfaceObjects.AddBox(shield.BoundingBox, shield.Id);

            if (shield is HarnessShieldWithConnection shieldWithConnection)
            {
                SurfaceObjects.AddPoint(shieldWithConnection.PinLocation, shieldWithConnection.Id);
            }
        }

        /// <summary>
        /// Twists take part only as boxes that wire segments can cross.
        /// </summary>
        private void CollectPointsFromTwist(HarnessTwist twist)
        {
            SurfaceObjects.AddBox(twist.BoundingBox, twist.Id);
        }

        /// <summary>
        /// A no-connect is indexed as a point and also registered in the graph, and
        /// RemovePointsFromNoConnect undoes both.
        /// </summary>
        private void CollectPointsFromNoConnect(HarnessNoConnect noConnect)
        {
            SurfaceObjects.AddPoint(noConnect.Location, noConnect.Id);
            connectionGraph.RegisterNoConnect(noConnect);
        }

        /// <summary>
        /// Cables, like twists, are indexed only by their bounding box.
        /// </summary>
        private void CollectPointsFromCable(HarnessCable cable)
        {
            SurfaceObjects.AddBox(cable.BoundingBox, cable.Id);
        }

        /// <summary>
        /// A wire break is a single point where a wire end can attach.
        /// </summary>
        private void CollectPointsFromWireBreak(HarnessWireBreak wireBreak)
        {
            SurfaceObjects.AddPoint(wireBreak.Location, wireBreak.Id);
        }

        /// <summary>
        /// Removes the indexed geometry of the original, pre-change version of objects, since the
        /// index still holds their old positions. A change is taken when it is a deletion, or when
        /// it is an update of an object being auto-connected (`&amp;&amp;` binds tighter than
        /// `||`). Plain insertions have nothing indexed yet and match neither condition. Updated
        /// objects that are not auto-connected keep their entries.
        /// </summary>
        public override void RemovePointsFromObjects(CommandsExecutor commandsExecutor,
            Func<Layer2Id, bool> isAutoConnectObject)
        {
            foreach (HarnessComponent component in commandsExecutor
                .GetChanges<HarnessComponent>(change => change.IsDeleted ||
                                                        change.IsUpdated && isAutoConnectObject(change.Id))
                .Select(change => change.OrgObject))
            {
                RemovePointsFromComponent(component);
            }

            // Removing a wire also removes its connections-array entries and its graph edges, so
            // that ConnectWires can add them again from the new object.
            foreach (HarnessWire wire in commandsExecutor
                .GetChanges<HarnessWire>(change => change.IsDeleted ||
                                                   change.IsUpdated && isAutoConnectObject(change.Id))
                .Select(change => change.OrgObject))
            {
                RemovePointsFromWire(wire);
            }

            foreach (HarnessSplice splice in commandsExecutor
                .GetChanges<HarnessSplice>(change => change.IsDeleted ||
                                                     change.IsUpdated && isAutoConnectObject(change.Id))
                .Select(change => change.OrgObject))
            {
                RemovePointsFromSplice(splice);
            }

            foreach (HarnessWireLabel wireLabel in commandsExecutor
                .GetChanges<HarnessWireLabel>(change => change.IsDeleted ||
                                                        change.IsUpdated && isAutoConnectObject(change.Id))
                .Select(change => change.OrgObject))
            {
                RemovePointsFromWireLabel(wireLabel);
            }

            foreach (HarnessShield shield in commandsExecutor
                .GetChanges<HarnessShield>(change => change.IsDeleted ||
                                                     change.IsUpdated && isAutoConnectObject(change.Id))
                .Select(change => change.OrgObject))
            {
                RemovePointsFromShield(shield);
            }

            foreach (HarnessTwist twist in commandsExecutor
                .GetChanges<HarnessTwist>(change => change.IsDeleted ||
                                                    change.IsUpdated && isAutoConnectObject(change.Id))
                .Select(change => change.OrgObject))
            {
                RemovePointsFromTwist(twist);
            }

            foreach (HarnessNoConnect noConnect in commandsExecutor
                .GetChanges<HarnessNoConnect>(change => change.IsDeleted ||
                                                        change.IsUpdated && isAutoConnectObject(change.Id))
                .Select(change => change.OrgObject))
            {
                RemovePointsFromNoConnect(noConnect);
            }

            foreach (HarnessCable cable in commandsExecutor
                .GetChanges<HarnessCable>(change => change.IsDeleted ||
                                                    change.IsUpdated && isAutoConnectObject(change.Id))
                .Select(change => change.OrgObject))
            {
                RemovePointsFromCable(cable);
            }

            foreach (HarnessWireBreak wireBreak in commandsExecutor
                .GetChanges<HarnessWireBreak>(change => change.IsDeleted ||
                                                        change.IsUpdated && isAutoConnectObject(change.Id))
                .Select(change => change.OrgObject))
            {
                RemovePointsFromWireBreak(wireBreak);
            }
        }

        /// <summary>
        /// Mirrors CollectPointsFromComponent with the same location and id keys. Removal only
        /// matches entries added with identical keys, so each Collect/Remove pair must be changed
        /// together.
        /// </summary>
        private void RemovePointsFromComponent(HarnessComponent component)
        {
            foreach (HarnessPin pin in component.Pins)
            {
                SurfaceObjects.RemovePoint(pin.Location, pin.Id);
                connectionGraph.RemovePin(pin.Id);
            }
        }

        /// <summary>
        /// Uses the same junction and segment keys as CollectPointsFromWire. The connections array
        /// is cleared by owner id rather than per connection.
        /// </summary>
        private void RemovePointsFromWire(HarnessWire wire)
        {
            HarnessWireEndJunction endJunction1 = wire.EndJunction1;
            HarnessWireEndJunction endJunction2 = wire.EndJunction2;

            SurfaceObjects.RemovePoint(endJunction1.Location, wire.Id, endJunction1.Id);
            SurfaceObjects.RemovePoint(endJunction2.Location, wire.Id, endJunction2.Id);

            foreach (HarnessSegment segment in wire.GetSegments())
            {
                SurfaceObjects.RemoveSection(segment.GetPoint1(), segment.GetPoint2(),
                    wire.Id, segment.Junction1.Id, segment.Junction2.Id);
            }

            ConnectionsArrayManager.RemoveConnectionsByOwnerObjectId(wire.Id);

            connectionGraph.RemoveWire(wire.Id);
        }

        /// <summary>
        /// Both the body point and, for an inline splice, the inline point are removed, matching
        /// the two points added at collection.
        /// </summary>
        private void RemovePointsFromSplice(HarnessSplice splice)
        {
            SurfaceObjects.RemovePoint(splice.Location, splice.Id);

            if (splice is HarnessInlineSplice inlineSplice)
            {
                SurfaceObjects.RemovePoint(inlineSplice.InlineLocation, inlineSplice.Id);
            }
        }

        private void RemovePointsFromWireLabel(HarnessWireLabel wireLabel)
        {
            SurfaceObjects.RemovePoint(wireLabel.Location, wireLabel.Id);
        }

        /// <summary>
        /// The box and, when present, the pin point are removed, just as CollectPointsFromShield
        /// added them.
        /// </summary>
        private void RemovePointsFromShield(HarnessShield shield)
        {
            SurfaceObjects.RemoveBox(shield.BoundingBox, shield.Id);

            if (shield is HarnessShieldWithConnection shieldWithConnection)
            {
                SurfaceObjects.RemovePoint(shieldWithConnection.PinLocation, shieldWithConnection.Id);
            }
        }

        private void RemovePointsFromTwist(HarnessTwist twist)
        {
            SurfaceObjects.RemoveBox(twist.BoundingBox, twist.Id);
        }

        /// <summary>
        /// Keeps the graph consistent with the index by dropping the no-connect from both.
        /// </summary>
        private void RemovePointsFromNoConnect(HarnessNoConnect noConnect)
        {
            SurfaceObjects.RemovePoint(noConnect.Location, noConnect.Id);
            connectionGraph.RemoveNoConnect(noConnect.Id);
        }

        private void RemovePointsFromCable(HarnessCable cable)
        {
            SurfaceObjects.RemoveBox(cable.BoundingBox, cable.Id);
        }

        private void RemovePointsFromWireBreak(HarnessWireBreak wireBreak)
        {
            SurfaceObjects.RemovePoint(wireBreak.Location, wireBreak.Id);
        }

        /// <summary>
        /// The order of these steps matters. First, point-like objects search the index for wires
        /// and then add themselves. Next, changed wires search for those objects and their single
        /// end links are resolved. Inline-splice and deferred wire-break links can only be settled
        /// after that. Label links must exist before DefineWiresDesignatorsDetails reads them, and
        /// ConnectSignals needs the graph as updated by the collected wires.
        /// </summary>
        public override void CreateConnectionsBetweenObjects(CommandsExecutor commandsExecutor,
            Func<Layer2Id, bool> isAutoConnectObject)
        {
            ConnectComponents(commandsExecutor, isAutoConnectObject);
            ConnectSplices(commandsExecutor, isAutoConnectObject);
            ConnectShields(commandsExecutor, isAutoConnectObject);
            ConnectNoConnects(commandsExecutor, isAutoConnectObject);
            ConnectWireBreaks(commandsExecutor, isAutoConnectObject);
            ConnectWires(commandsExecutor, isAutoConnectObject);
            DefineWhichWiresAreConnectedToInlineSplices(commandsExecutor);
            ReconnectWireBreaksIfRequired(commandsExecutor, isAutoConnectObject);
            ConnectWireLabels(commandsExecutor, isAutoConnectObject);
            DefineWiresDesignatorsDetails(commandsExecutor);
            ConnectSignals(commandsExecutor);
            ConnectTwists(commandsExecutor, isAutoConnectObject);
            ConnectCables(commandsExecutor, isAutoConnectObject);
        }

        /// <summary>
        /// Only non-deleted changes of auto-connected components are handled. Each component is
        /// connected against the index as it stands, and then its pins are added so that wires
        /// processed later can find them.
        /// </summary>
        private void ConnectComponents(CommandsExecutor commandsExecutor,
            Func<Layer2Id, bool> isAutoConnectObject)
        {
            foreach (HarnessComponent component in commandsExecutor
                .GetChanges<HarnessComponent>(change => !change.IsDeleted && isAutoConnectObject(change.Id))
                .Select(change => change.NewObject))
            {
                ConnectComponent(commandsExecutor, component);
                CollectPointsFromComponent(component);
            }
        }

        private void ConnectComponent
        (
            CommandsExecutor commandsExecutor,
            HarnessComponent component
        )
        {
            // The data provider maps ids to objects as the executor currently sees them. It turns
            // index hits, which are ids, into typed objects.
            Func<Layer2Id, CoreCanvasObject> dataProvider = commandsExecutor.GetAutoConnectorDataProvider();

            // For each pin, every wire that has a point at the pin's location gets a pin-to-wire
            // connect command. Usually that point is one of the wire's end junctions.
            foreach (HarnessPin pin in component.Pins)
            {
                foreach (HarnessWire wire in
                    SurfaceObjects.GetObjects<HarnessWire>(pin.Location, dataProvider))
                {
                    commandsExecutor.ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance
                        .GetConnectObjectsCommand<HarnessPin, HarnessWire>(pin.Id, wire.Id));
                }
            }
        }

        /// <summary>
        /// Same pattern as components: connect first, then index the splice's points.
        /// </summary>
        private void ConnectSplices(CommandsExecutor commandsExecutor,
            Func<Layer2Id, bool> isAutoConnectObject)
        {
            foreach (HarnessSplice splice in commandsExecutor
                .GetChanges<HarnessSplice>(change => !change.IsDeleted && isAutoConnectObject(change.Id))
                .Select(change => change.NewObject))
            {
                ConnectSplice(commandsExecutor, splice);
                CollectPointsFromSplice(splice);
            }
        }

        private void ConnectSplice
        (
            CommandsExecutor commandsExecutor,
            HarnessSplice splice
        )
        {
            // Wires with a point at the splice body location are connected to the splice.
            Func<Layer2Id, CoreCanvasObject> dataProvider = commandsExecutor.GetAutoConnectorDataProvider();

            foreach (HarnessWire wire in
                SurfaceObjects.GetObjects<HarnessWire>(splice.Location, dataProvider))
            {
                commandsExecutor.ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance
                    .GetConnectObjectsCommand<HarnessSplice, HarnessWire>(splice.Id, wire.Id));
            }

            // An inline splice also connects to every wire whose segment passes through its inline
            // location. Item1 of each returned section is the owning wire.
            if (splice is HarnessInlineSplice inlineSplice)
            {
                foreach (var segmentData in
                    SurfaceObjects.GetSections<HarnessWire>(inlineSplice.InlineLocation, dataProvider, true))
                {
                    commandsExecutor.ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance
                        .GetConnectObjectsCommand<HarnessInlineSplice, HarnessWire>(inlineSplice.Id,
                            segmentData.Item1.Id));
                }
            }
        }

        /// <summary>
        /// Handles non-deleted changes of auto-connected shields: connect, then index.
        /// </summary>
        private void ConnectShields(CommandsExecutor commandsExecutor,
            Func<Layer2Id, bool> isAutoConnectObject)
        {
            foreach (HarnessShield shield in commandsExecutor
                .GetChanges<HarnessShield>(change => !change.IsDeleted && isAutoConnectObject(change.Id))
                .Select(change => change.NewObject))
            {
                ConnectShield(commandsExecutor, shield);
                CollectPointsFromShield(shield);
            }
        }

        private void ConnectShield
        (
            CommandsExecutor commandsExecutor,
            HarnessShield shield
        )
        {
            // Every wire with a section inside the bounding box is linked to the shield using the
            // flagged overload of the connect command.
            Func<Layer2Id, CoreCanvasObject> dataProvider = commandsExecutor.GetAutoConnectorDataProvider();

            foreach (HarnessWire wire in
                SurfaceObjects.GetSections<HarnessWire>(shield.BoundingBox, dataProvider))
            {
                commandsExecutor.ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance
                    .GetConnectObjectsCommand<HarnessShield, HarnessWire>(shield.Id, wire.Id, true));
            }

            // The shield's pin additionally connects to wires that have a point at the pin
            // location.
            if (shield is HarnessShieldWithConnection shieldWithConnection)
            {
                foreach (HarnessWire wire in
                    SurfaceObjects.GetObjects<HarnessWire>(shieldWithConnection.PinLocation, dataProvider))
                {
                    commandsExecutor.ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance
                        .GetConnectObjectsCommand<HarnessShieldWithConnection, HarnessWire>(
                            shieldWithConnection.Id, wire.Id));
                }
            }
        }

        /// <summary>
        /// Handles non-deleted changes of auto-connected no-connects: connect, then index.
        /// </summary>
        private void ConnectNoConnects(CommandsExecutor commandsExecutor,
            Func<Layer2Id, bool> isAutoConnectObject)
        {
            foreach (HarnessNoConnect noConnect in commandsExecutor
                .GetChanges<HarnessNoConnect>(change => !change.IsDeleted && isAutoConnectObject(change.Id))
                .Select(change => change.NewObject))
            {
                ConnectNoConnect(commandsExecutor, noConnect);
                CollectPointsFromNoConnect(noConnect);
            }
        }

        /// <summary>
        /// Wires with a point at the no-connect's location are connected to it.
        /// </summary>
        private void ConnectNoConnect
        (
            CommandsExecutor commandsExecutor,
            HarnessNoConnect noConnect
        )
        {
            Func<Layer2Id, CoreCanvasObject> dataProvider = commandsExecutor.GetAutoConnectorDataProvider();

            foreach (HarnessWire wire in
                SurfaceObjects.GetObjects<HarnessWire>(noConnect.Location, dataProvider))
            {
                commandsExecutor.ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance
                    .GetConnectObjectsCommand<HarnessNoConnect, HarnessWire>(noConnect.Id, wire.Id));
            }
        }

        /// <summary>
        /// Every non-deleted wire break is resolved to a single wire. Only auto-connected ones
        /// search the index and get re-indexed first, but even a break that was only moved by its
        /// wire's edit still needs its one link settled.
        /// </summary>
        private void ConnectWireBreaks(CommandsExecutor commandsExecutor,
            Func<Layer2Id, bool> isAutoConnectObject)
        {
            foreach (HarnessWireBreak wireBreak in commandsExecutor
                .GetChanges<HarnessWireBreak>(change => !change.IsDeleted)
                .Select(change => change.NewObject))
            {
                if (isAutoConnectObject(wireBreak.Id))
                {
                    ConnectWireBreak(commandsExecutor, wireBreak);
                    CollectPointsFromWireBreak(wireBreak);
                }

                DefineWhichWireIsConnectedToWireBreak(commandsExecutor, isAutoConnectObject, wireBreak);
            }
        }

        /// <summary>
        /// Adds each wire with a point at the break's location as a candidate through a connect
        /// command.
        /// </summary>
        private void ConnectWireBreak
        (
            CommandsExecutor commandsExecutor,
            HarnessWireBreak wireBreak
        )
        {
            Func<Layer2Id, CoreCanvasObject> dataProvider = commandsExecutor.GetAutoConnectorDataProvider();

            foreach (HarnessWire wire in
                SurfaceObjects.GetObjects<HarnessWire>(wireBreak.Location, dataProvider))
            {
                commandsExecutor.ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance
                    .GetConnectObjectsCommand<HarnessWireBreak, HarnessWire>(wireBreak.Id, wire.Id));
            }
        }

        /// <summary>
        /// Picks the one wire a break belongs to from its unprocessed candidates. An existing link
        /// is kept while that wire is still a candidate and resolves to a wire. It is deferred when
        /// that wire is among this batch's changed wires. Otherwise it is dropped, and the
        /// candidate with the lowest document index wins. For example, candidates A at index 7 and
        /// B at index 3 give B. With no usable candidate, the break stays unconnected.
        /// </summary>
        private void DefineWhichWireIsConnectedToWireBreak
        (
            CommandsExecutor commandsExecutor,
            Func<Layer2Id, bool> isAutoConnectObject,
            HarnessWireBreak wireBreak
        )
        {
            Func<Layer2Id, CoreCanvasObject> dataProvider = commandsExecutor.GetAutoConnectorDataProvider();

            Layer2Id connectedWireId = wireBreak.ConnectedWireId;
            if (connectedWireId != Layer2Id.Empty)
            {
                // The existing link is confirmed and the designator and colors are synced. Passing
                // true treats the link as changed, so if the break has text, that text and its
                // colors go to the wire.
                if (wireBreak.ConnectedWiresIdsUnprocessed.Contains(connectedWireId) &&
                    dataProvider.Invoke(connectedWireId) is HarnessWire connectedWireInConnectedWiresIds)
                {
                    commandsExecutor.ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance
                        .GetConnectObjectsCommand<HarnessWireBreak, HarnessWire>(wireBreak.Id,
                            connectedWireInConnectedWiresIds.Id, true));

                    SyncDesignatorAndColorOfConnectedWireAndWireBreak(connectedWireInConnectedWiresIds, wireBreak,
                        commandsExecutor, isAutoConnectObject, true);
                    return;
                }

                // The stored wire was itself changed in this batch. ConnectWires may still claim
                // this break from one of that wire's ends, and if none does,
                // ReconnectWireBreaksIfRequired re-runs this method afterwards.
                if (commandsExecutor.GetChanges<HarnessWire>(change => !change.IsDeleted)
                    .Select(change => change.Id)
                    .Any(wireId => wireId == connectedWireId))
                {
                    WireBreaksToReconnectIds.Add(wireBreak.Id);
                    return;
                }

                // The stored wire is neither a current candidate nor a changed wire, so the link
                // is dropped before a new one is chosen.
                wireBreak.DisconnectWire();
                connectedWireId = Layer2Id.Empty;
            }

            // Starting from double.MaxValue means the first candidate with an index always
            // replaces it. Because the test is a strict less-than, on equal indices the candidate
            // met first stays chosen. Candidates that do not resolve to a wire or have no index
            // are skipped.
            double lowestIndexInDocument = double.MaxValue;
            foreach (var connectedWireIdUnprocessed in wireBreak.ConnectedWiresIdsUnprocessed)
            {
                if (dataProvider.Invoke(connectedWireIdUnprocessed) is HarnessWire connectedWire &&
                    connectedWire.TryGetIndexInDocument(out double indexInDocument) &&
                    indexInDocument < lowestIndexInDocument)
                {
                    connectedWireId = connectedWireIdUnprocessed;
                    lowestIndexInDocument = indexInDocument;
                }
            }

            if (connectedWireId != Layer2Id.Empty)
            {
                if (dataProvider.Invoke(connectedWireId) is HarnessWire wire)
                {
                    commandsExecutor.ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance
                        .GetConnectObjectsCommand<HarnessWireBreak, HarnessWire>(wireBreak.Id, wire.Id, true));
                    SyncDesignatorAndColorOfConnectedWireAndWireBreak(wire, wireBreak, commandsExecutor,
                        isAutoConnectObject, true);
                }
            }
        }

        /// <summary>
        /// Every non-deleted changed wire has its end links resolved. Only auto-connected wires
        /// first search the index and get re-indexed, since a non-auto-connected wire may still
        /// have gained candidates from objects connected earlier in this pass.
        /// </summary>
        private void ConnectWires(CommandsExecutor commandsExecutor,
            Func<Layer2Id, bool> isAutoConnectObject)
        {
            foreach (HarnessWire wire in commandsExecutor
                .GetChanges<HarnessWire>(change => !change.IsDeleted)
                .Select(change => change.NewObject))
            {
                if (isAutoConnectObject(wire.Id))
                {
                    ConnectWire(commandsExecutor, wire);
                    CollectPointsFromWire(wire);
                }

                DefineWhichObjectsAreConnectedToWire(commandsExecutor, isAutoConnectObject, wire);
            }
        }

        /// <summary>
        /// Finds everything touching the wire. Each end junction is checked against point objects,
        /// and each segment is checked against inline splices, labels and boxes. Every hit becomes
        /// a connect command, and choosing one object per end is left to
        /// DefineWhichObjectsAreConnectedToWire.
        /// </summary>
        private void ConnectWire
        (
            CommandsExecutor commandsExecutor,
            HarnessWire wire
        )
        {
            Func<Layer2Id, CoreCanvasObject> dataProvider = commandsExecutor.GetAutoConnectorDataProvider();

            // End junctions link to pins, splice bodies, shield pins, no-connects and wire breaks
            // found at the exact end location.
            void ConnectEndJunction(HarnessWireEndJunction endJunction)
            {
                Point location = endJunction.Location;

                foreach (HarnessPin pin in
                    SurfaceObjects.GetObjects<HarnessPin>(location, dataProvider))
                {
                    commandsExecutor.ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance
                        .GetConnectObjectsCommand<HarnessWire, HarnessPin>(wire.Id, pin.Id));
                }

                foreach (HarnessSplice splice in
                    SurfaceObjects.GetObjects<HarnessSplice>(location, dataProvider))
                {
                    // A splice found at the end location is skipped only if it is an inline splice
                    // whose inline point lies within ProximityDelta of that location. Ending on an
                    // inline splice's inline point is not an end connection, while a hit on a
                    // regular splice or on an inline splice's body always connects.
                    if (!(splice is HarnessInlineSplice inlineSplice &&
                          location.AreConnected(inlineSplice.InlineLocation, ProximityDelta)))
                    {
                        commandsExecutor.ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance
                            .GetConnectObjectsCommand<HarnessWire, HarnessSplice>(wire.Id, splice.Id));
                    }
                }

                foreach (HarnessShieldWithConnection shield in
                    SurfaceObjects.GetObjects<HarnessShieldWithConnection>(location, dataProvider))
                {
                    commandsExecutor.ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance
                        .GetConnectObjectsCommand<HarnessWire, HarnessShieldWithConnection>(wire.Id, shield.Id));
                }

                foreach (HarnessNoConnect noConnect in
                    SurfaceObjects.GetObjects<HarnessNoConnect>(location, dataProvider))
                {
                    commandsExecutor.ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance
                        .GetConnectObjectsCommand<HarnessWire, HarnessNoConnect>(wire.Id, noConnect.Id));
                }

                foreach (HarnessWireBreak wireBreak in
                    SurfaceObjects.GetObjects<HarnessWireBreak>(location, dataProvider))
                {
                    commandsExecutor.ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance
                        .GetConnectObjectsCommand<HarnessWire, HarnessWireBreak>(wire.Id, wireBreak.Id));
                }
            }

            ConnectEndJunction(wire.EndJunction1);
            ConnectEndJunction(wire.EndJunction2);

            foreach (HarnessSegment segment in wire.GetSegments())
            {
                // The reverse of the end-junction rule: along segments only hits on an inline
                // splice's inline point count. Hits on a splice body in the middle of a segment
                // are ignored.
                foreach ((HarnessSplice splice, Point location, _) in
                    SurfaceObjects.GetObjectsWithLocation<HarnessSplice>(segment, dataProvider))
                {
                    if (splice is HarnessInlineSplice inlineSplice &&
                        location.AreConnected(inlineSplice.InlineLocation, ProximityDelta))
                    {
                        commandsExecutor.ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance
                            .GetConnectObjectsCommand<HarnessWire, HarnessInlineSplice>(wire.Id, inlineSplice.Id));
                    }
                }

                // Labels sitting on any segment of the wire become label candidates for it.
                foreach (HarnessWireLabel wireLabel in
                    SurfaceObjects.GetObjects<HarnessWireLabel>(segment, dataProvider))
                {
                    commandsExecutor.ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance
                        .GetConnectObjectsCommand<HarnessWire, HarnessWireLabel>(wire.Id, wireLabel.Id));
                }

                // Shields, twists and cables are found by segment-to-box intersection, so one wire
                // may link to several of each.
                foreach (HarnessShield shield in
                    SurfaceObjects.GetBoxes<HarnessShield>(segment, dataProvider))
                {
                    commandsExecutor.ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance
                        .GetConnectObjectsCommand<HarnessWire, HarnessShield>(wire.Id, shield.Id, true));
                }

                foreach (HarnessTwist twist in
                    SurfaceObjects.GetBoxes<HarnessTwist>(segment, dataProvider))
                {
                    commandsExecutor.ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance
                        .GetConnectObjectsCommand<HarnessWire, HarnessTwist>(wire.Id, twist.Id, true));
                }

                foreach (HarnessCable cable in
                    SurfaceObjects.GetBoxes<HarnessCable>(segment, dataProvider))
                {
                    commandsExecutor.ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance
                        .GetConnectObjectsCommand<HarnessWire, HarnessCable>(wire.Id, cable.Id, true));
                }
            }
        }

        /// <summary>
        /// Settles at most one connected object for each end junction, using the candidate lists
        /// the connect commands filled. The logic matches the wire-break case, but without
        /// deferral, and it spans five object types at once. Ends are handled one after the other
        /// and independently.
        /// </summary>
        private void DefineWhichObjectsAreConnectedToWire
        (
            CommandsExecutor commandsExecutor,
            Func<Layer2Id, bool> isAutoConnectObject,
            HarnessWire wire
        )
        {
            Func<Layer2Id, CoreCanvasObject> dataProvider = commandsExecutor.GetAutoConnectorDataProvider();

            void ConnectEndJunction(HarnessWireEndJunction endJunction)
            {
                Layer2Id connectedObjectId = endJunction.ConnectedObjectId;
                if (connectedObjectId != Layer2Id.Empty)
                {
                    // The current link is kept only if its id still appears in one of the five
                    // candidate lists and resolves to one of the handled types. Otherwise control
                    // falls through to disconnecting it.
                    if (endJunction.ConnectedPinsIdsUnprocessed.Contains(connectedObjectId) ||
                        endJunction.ConnectedSplicesIdsUnprocessed.Contains(connectedObjectId) ||
                        endJunction.ConnectedShieldsWithConnectionIdsUnprocessed.Contains(connectedObjectId) ||
                        endJunction.ConnectedNoConnectsIdsUnprocessed.Contains(connectedObjectId) ||
                        endJunction.ConnectedWireBreaksIdsUnprocessed.Contains(connectedObjectId))
                    {
                        var connectedObject = dataProvider.Invoke(connectedObjectId);

                        switch (connectedObject)
                        {
                            case HarnessPin connectedPin:
                                commandsExecutor.ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance
                                    .GetConnectObjectsCommand<HarnessWire, HarnessPin>(wire.Id, connectedPin.Id,
                                        true));
                                return;
                            case HarnessSplice connectedSplice:
                                commandsExecutor.ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance
                                    .GetConnectObjectsCommand<HarnessWire, HarnessSplice>(wire.Id, connectedSplice.Id,
                                        true));
                                return;
                            case HarnessShieldWithConnection connectedShieldWithConnection:
                                commandsExecutor.ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance
                                    .GetConnectObjectsCommand<HarnessWire, HarnessShieldWithConnection>(wire.Id,
                                        connectedShieldWithConnection.Id, true));
                                return;
                            case HarnessNoConnect connectedNoConnect:
                                commandsExecutor.ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance
                                    .GetConnectObjectsCommand<HarnessWire, HarnessNoConnect>(wire.Id,
                                        connectedNoConnect.Id, true));
                                return;
                            case HarnessWireBreak connectedWireBreak:
                                commandsExecutor.ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance
                                    .GetConnectObjectsCommand<HarnessWire, HarnessWireBreak>(wire.Id,
                                        connectedWireBreak.Id, true));
                                // A kept wire-break link is synced with connectedItemChanged
                                // false, so an auto-connected wire pushes its designator and
                                // colors onto the break. Removing the id from the deferred list
                                // stops ReconnectWireBreaksIfRequired from reassigning it.
                                SyncDesignatorAndColorOfConnectedWireAndWireBreak(wire, connectedWireBreak,
                                    commandsExecutor, isAutoConnectObject, false);
                                WireBreaksToReconnectIds.Remove(connectedWireBreak.Id);
                                return;
                        }
                    }

                    // The stored object is no longer a candidate, so it is dropped, and a fresh
                    // choice is made from the candidates.
                    endJunction.DisconnectObject();
                    connectedObjectId = Layer2Id.Empty;
                }

                double lowestIndexInDocument = double.MaxValue;

                // The captured connectedObjectId and lowestIndexInDocument are shared by all five
                // loops below. The winner is therefore the lowest document index across pins,
                // splices, shield pins, no-connects and breaks together. For example, a pin at
                // index 12 loses to a splice at index 5.
                void CheckIsObjectNearer<T>(Layer2Id connectedCoreCanvasObjectIdUnprocessed,
                    Predicate<T> additionalPredicate = null) where T : CoreCanvasObject
                {
                    if (dataProvider.Invoke(connectedCoreCanvasObjectIdUnprocessed) is T connectedCoreCanvasObject &&
                        (additionalPredicate == null || additionalPredicate(connectedCoreCanvasObject)) &&
                        connectedCoreCanvasObject.TryGetIndexInDocument(out double indexInDocument) &&
                        indexInDocument < lowestIndexInDocument)
                    {
                        connectedObjectId = connectedCoreCanvasObjectIdUnprocessed;
                        lowestIndexInDocument = indexInDocument;
                    }
                }

                foreach (Layer2Id connectedPinIdUnprocessed in endJunction.ConnectedPinsIdsUnprocessed)
                {
                    CheckIsObjectNearer<HarnessPin>(connectedPinIdUnprocessed);
                }

                foreach (var connectedSpliceIdUnprocessed in endJunction.ConnectedSplicesIdsUnprocessed)
                {
                    CheckIsObjectNearer<HarnessSplice>(connectedSpliceIdUnprocessed);
                }

                foreach (var connectedShieldWithConnectionIdUnprocessed in
                    endJunction.ConnectedShieldsWithConnectionIdsUnprocessed)
                {
                    CheckIsObjectNearer<HarnessShieldWithConnection>(connectedShieldWithConnectionIdUnprocessed);
                }

                foreach (var connectedNoConnectIdUnprocessed in endJunction.ConnectedNoConnectsIdsUnprocessed)
                {
                    CheckIsObjectNearer<HarnessNoConnect>(connectedNoConnectIdUnprocessed);
                }

                foreach (var connectedWireBreakIdUnprocessed in endJunction.ConnectedWireBreaksIdsUnprocessed)
                {
                    // A wire break already linked to another wire is not taken. Only breaks that
                    // have no wire, or whose wire is this one, are eligible.
                    CheckIsObjectNearer<HarnessWireBreak>(connectedWireBreakIdUnprocessed,
                        wireBreak => { return wireBreak.ConnectedWireId.OneOf(Layer2Id.Empty, wire.Id); });
                }

                if (connectedObjectId != Layer2Id.Empty)
                {
                    CoreCanvasObject connectedObject = dataProvider.Invoke(connectedObjectId);

                    switch (connectedObject)
                    {
                        case HarnessPin connectedPin:
                            commandsExecutor.ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance
                                .GetConnectObjectsCommand<HarnessWire, HarnessPin>(wire.Id, connectedPin.Id,
                                    true));
                            break;
                        case HarnessSplice connectedSplice:
                            commandsExecutor.ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance
                                .GetConnectObjectsCommand<HarnessWire, HarnessSplice>(wire.Id, connectedSplice.Id,
                                    true));
                            break;
                        case HarnessShieldWithConnection connectedShieldWithConnection:
                            commandsExecutor.ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance
                                .GetConnectObjectsCommand<HarnessWire, HarnessShieldWithConnection>(wire.Id,
                                    connectedShieldWithConnection.Id, true));
                            break;
                        case HarnessNoConnect connectedNoConnect:
                            commandsExecutor.ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance
                                .GetConnectObjectsCommand<HarnessWire, HarnessNoConnect>(wire.Id,
                                    connectedNoConnect.Id, true));
                            break;
                        case HarnessWireBreak connectedWireBreak:
                            commandsExecutor.ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance
                                .GetConnectObjectsCommand<HarnessWire, HarnessWireBreak>(wire.Id,
                                    connectedWireBreak.Id, true));
                            // A newly chosen break is synced as a changed link, then taken off the
                            // deferred list because this wire has claimed it.
                            SyncDesignatorAndColorOfConnectedWireAndWireBreak(wire, connectedWireBreak,
                                commandsExecutor, isAutoConnectObject, true);
                            WireBreaksToReconnectIds.Remove(connectedWireBreak.Id);
                            break;
                    }
                }
            }

            ConnectEndJunction(wire.EndJunction1);
            ConnectEndJunction(wire.EndJunction2);
        }

        /// <summary>
        /// Reconciles designator, colors and part data between a wire and its break. A break
        /// without text always takes them from the wire. A break with text pushes its data onto the
        /// wire when the link is new, or when only the break is auto-connected, and from there onto
        /// a break at the wire's other end. In all other cases the wire's data overwrites the
        /// break's.
        /// </summary>
        private void SyncDesignatorAndColorOfConnectedWireAndWireBreak(HarnessWire wire,
            HarnessWireBreak wireBreak, CommandsExecutor commandsExecutor,
            Func<Layer2Id, bool> isAutoConnectObject, bool connectedItemChanged)
        {
            // An empty text means the break has nothing of its own to keep, so it is filled from
            // the wire whatever the other flags say, and the method returns.
            if (wireBreak.Text.Length == 0)
            {
                commandsExecutor.ExecuteCommand(new SetHarnessWireBreakTextCommand(wireBreak.Id, wire.Designator));
                commandsExecutor.ExecuteCommand(new SetHarnessWireBreakColorCommand(wireBreak.Id, wire.Color,
                    wire.PrimaryColorString));
                commandsExecutor.ExecuteCommand(new SetHarnessWireBreakSecondaryColorCommand(wireBreak.Id,
                    wire.SecondaryColor, wire.SecondaryColorString));
                commandsExecutor.ExecuteCommand(new SetHarnessWireBreakTertiaryColorCommand(wireBreak.Id,
                    wire.TertiaryColor,
                    wire.TertiaryColorString));
                commandsExecutor.ExecuteCommand(new SetHarnessWireBreakBorderColorCommand(wireBreak.Id,
                    wire.BorderColor,
                    wire.BorderColorString));
                commandsExecutor.ExecuteCommand(new SetHarnessWireBreakPartNumberCommand(wireBreak.Id,
                    wire.VaultGUID, wire.ItemGUID, wire.RevisionGUID, wire.DesignItemId, wire.SourceLibraryFullName));
                return;
            }

            // With `&&` binding tighter than `||`, this reads: connectedItemChanged, or (the wire
            // is not auto-connected and the break is). In both cases the break is the source of
            // truth.
            if (connectedItemChanged || !isAutoConnectObject(wire.Id) && isAutoConnectObject(wireBreak.Id))
            {
                commandsExecutor.ExecuteCommand(new SetHarnessWireNameCommand(wire.Id, wireBreak.Text));
                commandsExecutor.ExecuteCommand(new SetHarnessWireColorCommand(wire.Id, wireBreak.Color,
                    wireBreak.PrimaryColorString));
                commandsExecutor.ExecuteCommand(new SetHarnessWireSecondaryColorCommand(wire.Id, wireBreak.SecondaryColor,
                    wireBreak.SecondaryColorString));
                commandsExecutor.ExecuteCommand(new SetHarnessWireTertiaryColorCommand(wire.Id, wireBreak.TertiaryColor,
                    wireBreak.TertiaryColorString));
                commandsExecutor.ExecuteCommand(new SetHarnessWireBorderColorCommand(wire.Id, wireBreak.BorderColor,
                    wireBreak.BorderColorString));
                commandsExecutor.ExecuteCommand(new SetHarnessWirePartNumberCommand(wire.Id, wireBreak.VaultGUID,
                    wireBreak.ItemGUID, wireBreak.RevisionGUID, wireBreak.DesignItemId, wireBreak.SourceLibraryName));

                // Picks the end that is not this break. If end 1 holds another object, end 1 is
                // used; if end 1 is this break, end 2 is used. If neither end holds this break,
                // end 1 is still chosen.
                var connectedObjectId = (wire.EndJunction1ConnectedObjectId != wireBreak.Id
                        ? wire.EndJunction1
                        : wire.EndJunction2)
                    .ConnectedObjectId;

                // Only a wire break at the opposite end is updated, and it is given this break's
                // values directly, with no further propagation beyond it.
                if (commandsExecutor.GetAutoConnectorDataProvider().Invoke(connectedObjectId) is HarnessWireBreak wireBreakToSyncWith)
                {
                    commandsExecutor.ExecuteCommand(new SetHarnessWireBreakTextCommand(wireBreakToSyncWith.Id,
                        wireBreak.Text));
                    commandsExecutor.ExecuteCommand(new SetHarnessWireBreakColorCommand(wireBreakToSyncWith.Id, wireBreak.Color,
                        wireBreak.PrimaryColorString));
                    commandsExecutor.ExecuteCommand(new SetHarnessWireBreakSecondaryColorCommand(wireBreakToSyncWith.Id,
                        wireBreak.SecondaryColor, wireBreak.SecondaryColorString));
                    commandsExecutor.ExecuteCommand(new SetHarnessWireBreakTertiaryColorCommand(wireBreakToSyncWith.Id,
                        wireBreak.TertiaryColor,
                        wireBreak.TertiaryColorString));
                    commandsExecutor.ExecuteCommand(new SetHarnessWireBreakBorderColorCommand(wireBreakToSyncWith.Id,
                        wireBreak.BorderColor,
                        wireBreak.BorderColorString));
                    commandsExecutor.ExecuteCommand(new SetHarnessWireBreakPartNumberCommand(wireBreakToSyncWith.Id,
                        wireBreak.VaultGUID,
                        wireBreak.ItemGUID, wireBreak.RevisionGUID, wireBreak.DesignItemId,
                        wireBreak.SourceLibraryName));
                }
            }
            else
            {
                // Default direction: the wire's current designator, colors and part data are
                // copied onto the break.
                commandsExecutor.ExecuteCommand(new SetHarnessWireBreakTextCommand(wireBreak.Id, wire.Designator));
                commandsExecutor.ExecuteCommand(new SetHarnessWireBreakColorCommand(wireBreak.Id, wire.Color,
                    wire.PrimaryColorString));
                commandsExecutor.ExecuteCommand(new SetHarnessWireBreakSecondaryColorCommand(wireBreak.Id,
                    wire.SecondaryColor, wire.SecondaryColorString));
                commandsExecutor.ExecuteCommand(new SetHarnessWireBreakTertiaryColorCommand(wireBreak.Id,
                    wire.TertiaryColor,
                    wire.TertiaryColorString));
                commandsExecutor.ExecuteCommand(new SetHarnessWireBreakBorderColorCommand(wireBreak.Id,
                    wire.BorderColor,
                    wire.BorderColorString));
                commandsExecutor.ExecuteCommand(new SetHarnessWireBreakPartNumberCommand(wireBreak.Id,
                    wire.VaultGUID,
                    wire.ItemGUID, wire.RevisionGUID, wire.DesignItemId, wire.SourceLibraryFullName));
            }
        }

        /// <summary>
        /// Every non-deleted inline splice in the batch is resolved, whether or not it is
        /// auto-connected, because changed wires may have added it as a candidate.
        /// </summary>
        private void DefineWhichWiresAreConnectedToInlineSplices(CommandsExecutor commandsExecutor)
        {
            foreach (HarnessInlineSplice inlineSplice in commandsExecutor
                .GetChanges<HarnessInlineSplice>(change => !change.IsDeleted)
                .Select(change => change.NewObject))
            {
                DefineWhichWireIsConnectedToInlineSplice(commandsExecutor, inlineSplice);
            }
        }

        /// <summary>
        /// Keeps the existing inline wire while it is still a candidate. Otherwise it disconnects
        /// that wire and takes the candidate wire with the lowest document index. Unlike wire
        /// breaks, a kept link is not checked against the data provider, and no deferral happens.
        /// </summary>
        private void DefineWhichWireIsConnectedToInlineSplice
        (
            CommandsExecutor commandsExecutor,
            HarnessInlineSplice inlineSplice
        )
        {
            Func<Layer2Id, CoreCanvasObject> dataProvider = commandsExecutor.GetAutoConnectorDataProvider();

            Layer2Id connectedInlineWireId = inlineSplice.ConnectedInlineWireId;
            if (connectedInlineWireId != Layer2Id.Empty)
            {
                if (inlineSplice.ConnectedInlineWiresIdsUnprocessed.Contains(connectedInlineWireId))
                {
                    commandsExecutor.ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance
                        .GetConnectObjectsCommand<HarnessInlineSplice, HarnessWire>(inlineSplice.Id,
                            connectedInlineWireId, true));
                    return;
                }

                inlineSplice.DisconnectInlineWire();
                connectedInlineWireId = Layer2Id.Empty;
            }

            // Same lowest-index selection as for wire breaks: strict less-than, and candidates
            // without an index or not resolving to a wire are skipped.
            double lowestIndexInDocument = double.MaxValue;
            foreach (var connectedInlineWireIdUnprocessed in inlineSplice.ConnectedInlineWiresIdsUnprocessed)
            {
                if (dataProvider.Invoke(connectedInlineWireIdUnprocessed) is HarnessWire connectedInlineWire &&
                    connectedInlineWire.TryGetIndexInDocument(out double indexInDocument) &&
                    indexInDocument < lowestIndexInDocument)
                {
                    connectedInlineWireId = connectedInlineWireIdUnprocessed;
                    lowestIndexInDocument = indexInDocument;
                }
            }

            if (connectedInlineWireId != Layer2Id.Empty)
            {
                commandsExecutor.ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance
                    .GetConnectObjectsCommand<HarnessInlineSplice, HarnessWire>(inlineSplice.Id,
                        connectedInlineWireId, true));
            }
        }

        /// <summary>
        /// Re-resolves breaks deferred in DefineWhichWireIsConnectedToWireBreak that no wire end
        /// claimed during ConnectWires. It must run after ConnectWires so that those claims have
        /// already removed their ids.
        /// </summary>
        private void ReconnectWireBreaksIfRequired
        (
            CommandsExecutor commandsExecutor,
            Func<Layer2Id, bool> isAutoConnectObject
        )
        {
            if (WireBreaksToReconnectIds.IsEmpty())
            {
                return;
            }

            Func<Layer2Id, CoreCanvasObject> dataProvider = commandsExecutor.GetAutoConnectorDataProvider();

            foreach (Layer2Id wireBreakId in WireBreaksToReconnectIds)
            {
                // Ids that no longer resolve to a wire break are skipped. The rest lose their
                // stored wire first, so the re-run goes straight to lowest-index selection.
                if (dataProvider.Invoke(wireBreakId) is HarnessWireBreak wireBreak)
                {
                    wireBreak.DisconnectWire();
                    DefineWhichWireIsConnectedToWireBreak(commandsExecutor, isAutoConnectObject,
                        wireBreak);
                }
            }

            // Cleared after the loop so that the next batch starts empty; the list is instance
            // state and persists between calls.
            WireBreaksToReconnectIds.Clear();
        }

        /// <summary>
        /// Every non-deleted wire label is resolved to one wire. Only auto-connected labels search
        /// the index and get re-indexed first.
        /// </summary>
        private void ConnectWireLabels(CommandsExecutor commandsExecutor,
            Func<Layer2Id, bool> isAutoConnectObject)
        {
            foreach (HarnessWireLabel wireLabel in commandsExecutor
                .GetChanges<HarnessWireLabel>(change => !change.IsDeleted)
                .Select(change => change.NewObject))
            {
                if (isAutoConnectObject(wireLabel.Id))
                {
                    ConnectWireLabel(commandsExecutor, wireLabel);
                    CollectPointsFromWireLabel(wireLabel);
                }

                DefineWhichWireIsConnectedToWireLabel(commandsExecutor, wireLabel);
            }
        }

        private void ConnectWireLabel
        (
            CommandsExecutor commandsExecutor,
            HarnessWireLabel wireLabel
        )
        {
            // Labels match wire segments passing through their location, not end points. Item1 is
            // the owning wire.
            Func<Layer2Id, CoreCanvasObject> dataProvider = commandsExecutor.GetAutoConnectorDataProvider();

            foreach (HarnessWire wire in
                SurfaceObjects.GetSections<HarnessWire>(wireLabel.Location, dataProvider)
                    .Select(segmentData => segmentData.Item1))
            {
                commandsExecutor.ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance
                    .GetConnectObjectsCommand<HarnessWireLabel, HarnessWire>(wireLabel.Id, wire.Id));
            }
        }

        /// <summary>
        /// Keep-or-lowest-index selection again, here for a label's one wire. A kept link is
        /// reconfirmed with the flagged command, and with no usable candidate the label stays
        /// unconnected.
        /// </summary>
        private void DefineWhichWireIsConnectedToWireLabel
        (
            CommandsExecutor commandsExecutor,
            HarnessWireLabel wireLabel
        )
        {
            Func<Layer2Id, CoreCanvasObject> dataProvider = commandsExecutor.GetAutoConnectorDataProvider();

            Layer2Id connectedWireId = wireLabel.ConnectedWireId;
            if (connectedWireId != Layer2Id.Empty)
            {
                if (wireLabel.ConnectedWiresIdsUnprocessed.Contains(connectedWireId))
                {
                    commandsExecutor.ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance
                        .GetConnectObjectsCommand<HarnessWireLabel, HarnessWire>(wireLabel.Id, connectedWireId,
                            true));
                    return;
                }

                wireLabel.DisconnectWire();
                connectedWireId = Layer2Id.Empty;
            }

            double lowestIndexInDocument = double.MaxValue;
            foreach (var connectedWireIdUnprocessed in wireLabel.ConnectedWiresIdsUnprocessed)
            {
                if (dataProvider.Invoke(connectedWireIdUnprocessed) is HarnessWire connectedWire &&
                    connectedWire.TryGetIndexInDocument(out double indexInDocument) &&
                    indexInDocument < lowestIndexInDocument)
                {
                    connectedWireId = connectedWireIdUnprocessed;
                    lowestIndexInDocument = indexInDocument;
                }
            }

            if (connectedWireId != Layer2Id.Empty)
            {
                commandsExecutor.ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance
                    .GetConnectObjectsCommand<HarnessWireLabel, HarnessWire>(wireLabel.Id, connectedWireId,
                        true));
            }
        }

        /// <summary>
        /// Runs after label links are settled, because naming from labels reads each wire's
        /// ConnectedWireLabelsIds.
        /// </summary>
        private void DefineWiresDesignatorsDetails(CommandsExecutor commandsExecutor)
        {
            foreach (HarnessWire wire in commandsExecutor.GetChanges<HarnessWire>(change => !change.IsDeleted)
                         .Select(change => change.NewObject))
            {
                DefineWireDesignatorDetails(commandsExecutor, wire);
            }
        }

        /// <summary>
        /// Sets a wire's designator text from one of two sources. Labels come first; a logical
        /// signal is used only when the labels gave no text and harness source is disabled. Each
        /// source is tried only while its flag on the wire is set, and the designator is made
        /// visible on request.
        /// </summary>
        private void DefineWireDesignatorDetails(CommandsExecutor commandsExecutor, HarnessWire wire)
        {
            Func<Layer2Id, CoreCanvasObject> dataProvider = commandsExecutor.GetAutoConnectorDataProvider();
            // Stays empty unless a source supplies a name. Since a name command is issued only
            // when this is non-empty, an existing name is never cleared.
            string newDesignatorText = String.Empty;

            if (wire.ShouldSetNameFromWireLabel)
            {
                foreach (var wireLabelId in wire.ConnectedWireLabelsIds)
                {
                    if (dataProvider.Invoke(wireLabelId) is HarnessWireLabel wireLabel)
                    {
                        string designatorCandidate = wireLabel.Text;
                        if (designatorCandidate.Length != 0)
                        {
                            // Among the non-empty label texts, the one that sorts first under
                            // AlphaNumericComparatorFast is kept. The order in which the labels
                            // are listed does not affect the result.
                            if (newDesignatorText.Length == 0 ||
                                AlphaNumericComparatorFast.Instance.Compare(designatorCandidate, newDesignatorText) < 0)
                            {
                                newDesignatorText = designatorCandidate;
                            }
                        }
                    }
                }

                // The flag is cleared even when no label had text, so label naming is attempted
                // only once per time the flag is set.
                wire.ShouldSetNameFromWireLabel = false;
            }

            // This whole block is skipped when harness source is enabled, and
            // ShouldSetNameFromLogicalSignal then stays set. In that mode, naming comes from the
            // connection graph instead.
            if (!FeaturesHelper.IsHarnessSourceEnabled() && wire.ShouldSetNameFromLogicalSignal)
            {
                if (newDesignatorText.Length == 0)
                {
                    var connectedObjectId1 = wire.EndJunction1ConnectedObjectId;
                    var connectedObjectId2 = wire.EndJunction2ConnectedObjectId;

                    // Both ends must be connected, since a signal is matched against a pair of end
                    // objects.
                    if (connectedObjectId1 != Layer2Id.Empty && connectedObjectId2 != Layer2Id.Empty)
                    {
                        foreach (HarnessLogicalSignal logicalSignal in GetPlaceableObjects<HarnessLogicalSignal>(commandsExecutor))
                        {
                            // First pass: a signal whose two end pins are exactly the wire's two
                            // end objects, in either orientation. The first match in enumeration
                            // order wins.
                            if ((logicalSignal.EndJunction1ConnectedPinId.Equals(connectedObjectId1) && logicalSignal.EndJunction2ConnectedPinId.Equals(connectedObjectId2))
                                || (logicalSignal.EndJunction1ConnectedPinId.Equals(connectedObjectId2) && logicalSignal.EndJunction2ConnectedPinId.Equals(connectedObjectId1)))
                            {
                                newDesignatorText = logicalSignal.Name;
                                break;
                            }
                        }

                        // Second pass, only when no exact match was found: a signal whose
                        // connected network covers both wire ends, as decided by
                        // CanUseLogicalSignalName.
                        if (newDesignatorText.Length == 0)
                        {
                            foreach (HarnessLogicalSignal logicalSignal in GetPlaceableObjects<HarnessLogicalSignal>(commandsExecutor))
                            {
                                if (CanUseLogicalSignalName(logicalSignal, dataProvider, connectedObjectId1, connectedObjectId2))
                                {
                                    newDesignatorText = logicalSignal.Name;
                                    break;
                                }
                            }
                        }
                    }
                }

                wire.ShouldSetNameFromLogicalSignal = false;
            }

            if (newDesignatorText.Length != 0)
            {
                commandsExecutor.ExecuteCommand(new SetHarnessWireNameCommand(wire.Id, newDesignatorText));
            }

            // A one-shot request: the designator is made visible and the flag is reset so it is
            // not applied again.
            if (wire.ShouldSetDesignatorVisible)
            {
                commandsExecutor.ExecuteCommand(new SetHarnessWireDesignatorIsHiddenCommand(wire.Id, false));
                wire.ShouldSetDesignatorVisible = false;
            }
        }

        /// <summary>
        /// True when both wire ends lie in the signal's connected set and at least one of them is
        /// one of the signal's own end pins. For example, take a signal between P1 and P4, with an
        /// existing wire from P4 to P2. The set is {P1, P4, P2}, so a wire from P1 to P2 qualifies
        /// through P1. A wire from P2 to P5 fails because P5 is not in the set.
        /// </summary>
        private bool CanUseLogicalSignalName(HarnessLogicalSignal logicalSignal,
            Func<Layer2Id, CoreCanvasObject> dataProvider,
            Layer2Id connectedObjectId1,
            Layer2Id connectedObjectId2)
        {
            IReadOnlyList<Layer2Id> connections = GetConnectionObjects(logicalSignal, dataProvider);

            if (connections.Contains(connectedObjectId1) && connections.Contains(connectedObjectId2))
            {
                if (logicalSignal.EndJunction1ConnectedPinId.Equals(connectedObjectId1)
                    || logicalSignal.EndJunction1ConnectedPinId.Equals(connectedObjectId2)
                    || logicalSignal.EndJunction2ConnectedPinId.Equals(connectedObjectId1)
                    || logicalSignal.EndJunction2ConnectedPinId.Equals(connectedObjectId2))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Seeds the set with the signal's non-empty end pins and the wires on those pins, then
        /// walks outward through wires and pins with CollectPins. The result lists pins and other
        /// end objects without duplicates.
        /// </summary>
        private IReadOnlyList<Layer2Id> GetConnectionObjects(HarnessLogicalSignal logicalSignal,
            Func<Layer2Id, CoreCanvasObject> dataProvider)
        {
            List<Layer2Id> connectionObjects = new List<Layer2Id>();
            List<Layer2Id> wires = new List<Layer2Id>();

            if (logicalSignal.EndJunction1ConnectedPinId != Layer2Id.Empty)
            {
                connectionObjects.Add(logicalSignal.EndJunction1ConnectedPinId);
                wires = GetPinWires(dataProvider, logicalSignal.EndJunction1ConnectedPinId, wires);
            }

            if (logicalSignal.EndJunction2ConnectedPinId != Layer2Id.Empty)
            {
                connectionObjects.Add(logicalSignal.EndJunction2ConnectedPinId);
                wires = GetPinWires(dataProvider, logicalSignal.EndJunction2ConnectedPinId, wires);
            }

            List<Layer2Id> visitedItems = new List<Layer2Id>();
            CollectPins(wires, connectionObjects, dataProvider, visitedItems);

            return connectionObjects;
        }

        /// <summary>
        /// When the id resolves to a pin, returns the given list united with the pin's wires, so
        /// duplicates collapse. Any other id, for example a splice or an empty id, gives back the
        /// same list unchanged.
        /// </summary>
        private List<Layer2Id> GetPinWires(Func<Layer2Id, CoreCanvasObject> dataProvider, Layer2Id pinId, List<Layer2Id> wires)
        {
            if (dataProvider.Invoke(pinId) is HarnessPin pin)
            {
                return wires.Union(pin.ConnectedWiresIds).ToList();
            }

            return wires;
        }

        /// <summary>
        /// Depth-first walk over wires. visitedItems holds the wire ids already seen, which stops
        /// cycles. Each wire adds its two end objects to connectionObjects, then the walk follows
        /// the wires on any pin at either end, and the wires of inline splices the wire passes
        /// through. A regular splice at a wire end is added to the set, but the walk does not
        /// continue through it, since GetPinWires yields no wires for it.
        /// </summary>
        private void CollectPins(IReadOnlyList<Layer2Id> wiresUniqueIds, List<Layer2Id> connectionObjects,
            Func<Layer2Id, CoreCanvasObject> dataProvider, List<Layer2Id> visitedItems)
        {
            foreach (Layer2Id wireId in wiresUniqueIds)
            {
                if (!visitedItems.Contains(wireId))
                {
                    visitedItems.Add(wireId);

                    if (dataProvider.Invoke(wireId) is HarnessWire wire)
                    {
                        if (wire.EndJunction1ConnectedObjectId != Layer2Id.Empty && !connectionObjects.Contains(wire.EndJunction1ConnectedObjectId))
                        {
                            connectionObjects.Add(wire.EndJunction1ConnectedObjectId);
                        }

                        if (wire.EndJunction2ConnectedObjectId != Layer2Id.Empty && !connectionObjects.Contains(wire.EndJunction2ConnectedObjectId))
                        {
                            connectionObjects.Add(wire.EndJunction2ConnectedObjectId);
                        }

                        // A fresh list is used so that only wires on this end's pin are followed,
                        // not the wires of the signal's original pins.
                        List<Layer2Id> newWires = GetPinWires(dataProvider, wire.EndJunction1ConnectedObjectId, new List<Layer2Id>());
                        CollectPins(newWires, connectionObjects, dataProvider, visitedItems);

                        newWires.Clear();
                        newWires = GetPinWires(dataProvider, wire.EndJunction2ConnectedObjectId, newWires);
                        CollectPins(newWires, connectionObjects, dataProvider, visitedItems);

                        foreach (Layer2Id spliceId in wire.ConnectedInlineSplicesIds)
                        {
                            if (dataProvider.Invoke(spliceId) is HarnessSplice splice)
                            {
                                CollectPins(splice.ConnectedWiresIds, connectionObjects, dataProvider, visitedItems);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Prepare runs before the feature check, so the graph is prepared on every pass, even when
        /// no net names are assigned.
        /// </summary>
        private void ConnectSignals(CommandsExecutor commandsExecutor)
        {
            connectionGraph.Prepare();

            if (!FeaturesHelper.IsHarnessSourceEnabled() || !IsInSystemDesign())
            {
                return;
            }

            // Ordinal ordering by name makes the sequence of SetNetNameForSignal calls independent
            // of how the document happens to enumerate its signals.
            foreach (HarnessLogicalSignal logicalSignal in
                GetPlaceableObjects<HarnessLogicalSignal>(commandsExecutor).OrderBy(s => s.Name, StringComparer.Ordinal))
            {
                var connectedObjectId1 = logicalSignal.EndJunction1ConnectedPinId;
                // A signal end with no pin falls back to the component it connects to, and the
                // graph is queried with that id instead.
                if (connectedObjectId1.IsEmpty)
                {
                    connectedObjectId1 = logicalSignal.EndJunction1ConnectedComponentId;
                }

                var connectedObjectId2 = logicalSignal.EndJunction2ConnectedPinId;
                if (connectedObjectId2.IsEmpty)
                {
                    connectedObjectId2 = logicalSignal.EndJunction2ConnectedComponentId;
                }

                // A net name is assigned only when the graph reports the two ends as connected.
                // Unconnected signals leave the graph untouched.
                if (connectionGraph.ArePinsConnected(connectedObjectId1, connectedObjectId2))
                {
                    connectionGraph.SetNetNameForSignal(connectedObjectId1, connectedObjectId2, logicalSignal.Name);
                }
            }
        }

        /// <summary>
        /// Twists are connected after wires, so a twist box drawn over wires finds every wire
        /// segment indexed in this pass.
        /// </summary>
        private void ConnectTwists(CommandsExecutor commandsExecutor,
            Func<Layer2Id, bool> isAutoConnectObject)
        {
            foreach (HarnessTwist twist in commandsExecutor
                .GetChanges<HarnessTwist>(change => !change.IsDeleted && isAutoConnectObject(change.Id))
                .Select(change => change.NewObject))
            {
                ConnectTwist(commandsExecutor, twist);
                CollectPointsFromTwist(twist);
            }
        }

        private void ConnectTwist
        (
            CommandsExecutor commandsExecutor,
            HarnessTwist twist
        )
        {
            // Every wire with a section inside the twist's bounding box is linked, using the same
            // flagged command overload as shields.
            Func<Layer2Id, CoreCanvasObject> dataProvider = commandsExecutor.GetAutoConnectorDataProvider();

            foreach (HarnessWire wire in
                SurfaceObjects.GetSections<HarnessWire>(twist.BoundingBox, dataProvider))
            {
                commandsExecutor.ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance
                    .GetConnectObjectsCommand<HarnessTwist, HarnessWire>(twist.Id, wire.Id, true));
            }
        }

        /// <summary>
        /// Same pattern as twists: non-deleted changes of auto-connected cables only, connect, then
        /// index the box.
        /// </summary>
        private void ConnectCables(CommandsExecutor commandsExecutor,
            Func<Layer2Id, bool> isAutoConnectObject)
        {
            foreach (HarnessCable cable in commandsExecutor
                .GetChanges<HarnessCable>(change => !change.IsDeleted && isAutoConnectObject(change.Id))
                .Select(change => change.NewObject))
            {
                ConnectCable(commandsExecutor, cable);
                CollectPointsFromCable(cable);
            }
        }

        private void ConnectCable
        (
            CommandsExecutor commandsExecutor,
            HarnessCable cable
        )
        {
            Func<Layer2Id, CoreCanvasObject> dataProvider = commandsExecutor.GetAutoConnectorDataProvider();

            foreach (HarnessWire wire in
                SurfaceObjects.GetSections<HarnessWire>(cable.BoundingBox, dataProvider))
            {
                commandsExecutor.ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance
                    .GetConnectObjectsCommand<HarnessCable, HarnessWire>(cable.Id, wire.Id, true));
            }
        }

        /// <summary>
        /// Writes the layer-two connection state back to the data objects for every non-deleted
        /// change, whether or not it was auto-connected. Each writer compares with the original
        /// object, so an update writes only changed fields, while an insertion, which has no
        /// original, writes everything.
        /// </summary>
        public override void PopulateConnectionsToLayer1(CommandsExecutor commandsExecutor)
        {
            PopulateConnectionsFromComponents(commandsExecutor);
            PopulateConnectionsFromWires(commandsExecutor);
            PopulateConnectionsFromSplices(commandsExecutor);
            PopulateConnectionsFromWireLabels(commandsExecutor);
            PopulateConnectionsFromShields(commandsExecutor);
            PopulateConnectionsFromTwists(commandsExecutor);
            PopulateConnectionsFromNoConnects(commandsExecutor);
            PopulateConnectionsFromCables(commandsExecutor);
            PopulateConnectionsFromWireBreaks(commandsExecutor);
        }

        private void PopulateConnectionsFromComponents(CommandsExecutor commandsExecutor)
        {
            foreach (ChangeData<HarnessComponent> componentChange in
                commandsExecutor.GetChanges<HarnessComponent>(change => !change.IsDeleted))
            {
                PopulateConnectionsFromComponent(componentChange.OrgObject, componentChange.NewObject);
            }
        }

        /// <summary>
        /// A new component has no original, so orgPins is null and every pin is written. Existing
        /// pins are matched to their originals by id, so a pin added to an existing component also
        /// gets a null original.
        /// </summary>
        private void PopulateConnectionsFromComponent(HarnessComponent orgComponent, HarnessComponent newComponent)
        {
            IReadOnlyList<HarnessPin> orgPins = orgComponent?.Pins;
            foreach (HarnessPin newPin in newComponent.Pins)
            {
                Layer2Id newPinId = newPin.Id;
                PopulateConnectionsFromPin(orgPins?.FirstOrDefault(orgPin => orgPin.Id == newPinId), newPin);
            }
        }

        /// <summary>
        /// Only the wire ids are written here. IsConnectedObjectsIdsPopulationNeeded decides from
        /// the old and new lists, and the owner is redrawn only when something was written.
        /// </summary>
        private void PopulateConnectionsFromPin(HarnessPin orgPin, HarnessPin newPin)
        {
            IReadOnlyList<Layer2Id> newConnectedWiresIds = newPin.ConnectedWiresIds;
            if (IsConnectedObjectsIdsPopulationNeeded(orgPin?.ConnectedWiresIds, newConnectedWiresIds))
            {
                ISchDataHarnessPin dataPin = newPin.DataObject;
                dataPin.ConnectedWiresUniqueIds = ConvertToConnectedObjectsUniqueIds(newConnectedWiresIds);
                (dataPin.GetOwner() as SCHInterfaces.ISchHarnessPin)?.GraphicallyInvalidate();
            }
        }

        /// <summary>
        /// First copies per-wire data for the changed wires. When harness source is enabled and the
        /// project is in a system design, it then checks every wire in the document, not only the
        /// changed ones, against the net name the graph computed.
        /// </summary>
        private void PopulateConnectionsFromWires(CommandsExecutor commandsExecutor)
        {
            foreach (ChangeData<HarnessWire> wireChange in
                commandsExecutor.GetChanges<HarnessWire>(change => !change.IsDeleted))
            {
                PopulateConnectionsFromWire(wireChange.OrgObject, wireChange.NewObject);
            }

            if (!FeaturesHelper.IsHarnessSourceEnabled() || !IsInSystemDesign())
            {
                return;
            }

            foreach (HarnessWire wire in GetPlaceableObjects<HarnessWire>(commandsExecutor))
            {
                bool isObjectChanged = false;

                ISchDataHarnessWire dataWire = wire.DataObject;

                string currentNetName = dataWire.GetNetName().GetText();
                string wantedNetName = connectionGraph.GetNetName(wire.Id);

                // The comparison is ordinal, and the owner is redrawn only when the text actually
                // differs. Unchanged wires therefore cost nothing.
                if (!string.Equals(currentNetName, wantedNetName, StringComparison.Ordinal))
                {
                    dataWire.GetNetName().SetText(wantedNetName);
                    isObjectChanged = true;
                }

                if (isObjectChanged)
                {
                    (dataWire.GetOwner() as SCHInterfaces.ISchHarnessWire)?.GraphicallyInvalidate();
                }
            }
        }

        /// <summary>
        /// Copies one wire's designator, visibility, part data, colors, end links and
        /// attached-object lists to its data object, field by field. The direct cast lets a null
        /// owner through as null, which makes the part data, the color names and the secondary and
        /// tertiary colors be skipped. An owner of any other type makes the cast throw.
        /// </summary>
        private void PopulateConnectionsFromWire(HarnessWire orgWire, HarnessWire newWire)
        {
            ISchDataHarnessWire dataWire = newWire.DataObject;
            Melnotro.Sch.DataModel.EngineObjects.Harness.SchHarnessWire engineWire =
                (Melnotro.Sch.DataModel.EngineObjects.Harness.SchHarnessWire)dataWire.GetOwner();
            bool areThereChanges = false;
            bool isModification = orgWire != null;

            string newDesignatorText = newWire.Name;
            // Writing a designator also clears both "set name from" flags on the data object. A
            // name written here is therefore not replaced later by label or signal naming.
            if (!isModification || !newDesignatorText.Equals(orgWire.Name))
            {
                dataWire.GetDesignator().SetText(newDesignatorText);
                dataWire.ShouldSetNameFromLogicalSignal = false;
                dataWire.ShouldSetNameFromWireLabel = false;
                areThereChanges = true;
            }

            // Writing the visibility also clears ShouldSetDesignatorVisible, matching the one-shot
            // flag handled in DefineWireDesignatorDetails.
            bool newDesignatorIsHidden = newWire.DesignatorIsHidden;
            if (!isModification || newDesignatorIsHidden != orgWire.DesignatorIsHidden)
            {
                dataWire.GetDesignator().SetIsHidden(newDesignatorIsHidden);
                dataWire.ShouldSetDesignatorVisible = false;
                areThereChanges = true;
            }

            string newWireVaultGUID = newWire.VaultGUID;
            string newWireDesignItemId = newWire.DesignItemId;
            string newWireSourceLibraryFullName = newWire.SourceLibraryFullName;
            string newWireRevisionGUID = newWire.RevisionGUID;
            string newWireItemGUID = newWire.ItemGUID;
            if (engineWire != null)
            {
                // All five part fields are written together through SetPart when any one of them
                // differs from the original.
                if (!isModification || newWireVaultGUID != orgWire.VaultGUID
                                    || newWireItemGUID != orgWire.ItemGUID
                                    || newWireRevisionGUID != orgWire.RevisionGUID
                                    || newWireDesignItemId != orgWire.DesignItemId
                                    || newWireSourceLibraryFullName != orgWire.SourceLibraryFullName)
                {
                    engineWire.SetPart(newWireDesignItemId, newWireVaultGUID, newWireItemGUID, newWireRevisionGUID,
                        newWireSourceLibraryFullName);
                    areThereChanges = true;
                }
            }

            string newPrimaryColorName = newWire.PrimaryColorString;
            if (engineWire != null)
            {
                if (!isModification || newPrimaryColorName != orgWire.PrimaryColorString)
                {
                    engineWire.SetState_PrimaryColorName(newPrimaryColorName);
                    areThereChanges = true;
                }
            }

            // The primary color value goes through the data object and is written even when there
            // is no engine wire. Its name, in contrast, is engine-only.
            uint newPrimaryColor = newWire.Color;
            if (!isModification || newPrimaryColor != orgWire.Color)
            {
                dataWire.SetColor(newPrimaryColor);
                areThereChanges = true;
            }

            string newBorderColorName = newWire.BorderColorString;
            if (engineWire != null)
            {
                if (!isModification || newBorderColorName != orgWire.BorderColorString)
                {
                    engineWire.SetState_BorderColorName(newBorderColorName);
                    areThereChanges = true;
                }
            }

            // The border color falls back to the data object when there is no engine wire. The
            // secondary and tertiary colors below have no such fallback.
            uint newBorderColor = newWire.BorderColor;
            if (!isModification || newBorderColor != orgWire.BorderColor)
            {
                if (engineWire != null)
                {
                    engineWire.SetState_BorderColor(newBorderColor);
                }
                else
                {
                    dataWire.BorderColor = newBorderColor;
                }

                areThereChanges = true;
            }

            string newSecondaryColorName = newWire.SecondaryColorString;
            if (engineWire != null)
            {
                if (!isModification || newSecondaryColorName != orgWire.SecondaryColorString)
                {
                    engineWire.SetState_SecondaryColorName(newSecondaryColorName);
                    areThereChanges = true;
                }
            }

            uint newSecondaryColor = newWire.SecondaryColor;
            if (engineWire != null)
            {
                if (!isModification || newSecondaryColor != orgWire.SecondaryColor)
                {
                    engineWire.SetState_SecondaryColor(newSecondaryColor);
                    areThereChanges = true;
                }
            }

            string newTertiaryColorName = newWire.TertiaryColorString;
            if (engineWire != null)
            {
                if (!isModification || newTertiaryColorName != orgWire.TertiaryColorString)
                {
                    engineWire.SetState_TertiaryColorName(newTertiaryColorName);
                    areThereChanges = true;
                }
            }

            uint newTertiaryColor = newWire.TertiaryColor;
            if (engineWire != null)
            {
                if (!isModification || newTertiaryColor != orgWire.TertiaryColor)
                {
                    engineWire.SetState_TertiaryColor(newTertiaryColor);
                    areThereChanges = true;
                }
            }

            // Each end's single resolved object id is converted to its stored unique-id form,
            // written only when it differs from the original end.
            Layer2Id newConnectedObjectId1 = newWire.EndJunction1.ConnectedObjectId;
            if (!isModification || newConnectedObjectId1 != orgWire.EndJunction1.ConnectedObjectId)
            {
                dataWire.EndVertex1ConnectedObjectUniqueId =
                    ConvertToConnectedObjectUniqueId(newConnectedObjectId1);
                areThereChanges = true;
            }

            Layer2Id newConnectedObjectId2 = newWire.EndJunction2.ConnectedObjectId;
            if (!isModification || newConnectedObjectId2 != orgWire.EndJunction2.ConnectedObjectId)
            {
                dataWire.EndVertex2ConnectedObjectUniqueId =
                    ConvertToConnectedObjectUniqueId(newConnectedObjectId2);
                areThereChanges = true;
            }

            IReadOnlyList<Layer2Id> newConnectedInlineSplicesIds = newWire.ConnectedInlineSplicesIds;
            if (IsConnectedObjectsIdsPopulationNeeded(orgWire?.ConnectedInlineSplicesIds,
                    newConnectedInlineSplicesIds))
            {
                dataWire.ConnectedInlineSplicesUniqueIds =
                    ConvertToConnectedObjectsUniqueIds(newConnectedInlineSplicesIds);
                areThereChanges = true;
            }

            IReadOnlyList<Layer2Id> newConnectedWireLabelsIds = newWire.ConnectedWireLabelsIds;
            if (IsConnectedObjectsIdsPopulationNeeded(orgWire?.ConnectedWireLabelsIds,
                    newConnectedWireLabelsIds))
            {
                dataWire.ConnectedWireLabelsUniqueIds =
                    ConvertToConnectedObjectsUniqueIds(newConnectedWireLabelsIds);
                areThereChanges = true;
            }

            IReadOnlyList<Layer2Id> newConnectedShieldsIds = newWire.ConnectedShieldsIds;
            if (IsConnectedObjectsIdsPopulationNeeded(orgWire?.ConnectedShieldsIds, newConnectedShieldsIds))
            {
                dataWire.ConnectedShieldsUniqueIds = ConvertToConnectedObjectsUniqueIds(newConnectedShieldsIds);
                areThereChanges = true;
            }

            IReadOnlyList<Layer2Id> newConnectedTwistsIds = newWire.ConnectedTwistsIds;
            if (IsConnectedObjectsIdsPopulationNeeded(orgWire?.ConnectedTwistsIds, newConnectedTwistsIds))
            {
                dataWire.ConnectedTwistsUniqueIds = ConvertToConnectedObjectsUniqueIds(newConnectedTwistsIds);
                areThereChanges = true;
            }

            IReadOnlyList<Layer2Id> newConnectedCablesIds = newWire.ConnectedCablesIds;
            if (IsConnectedObjectsIdsPopulationNeeded(orgWire?.ConnectedCablesIds, newConnectedCablesIds))
            {
                dataWire.ConnectedCablesUniqueIds = ConvertToConnectedObjectsUniqueIds(newConnectedCablesIds);
                areThereChanges = true;
            }

            // One redraw covers all fields written above, and it happens only if at least one of
            // them changed.
            if (areThereChanges)
            {
                (dataWire.GetOwner() as SCHInterfaces.ISchHarnessWire)?.GraphicallyInvalidate();
            }
        }

        public void PopulateConnectionsFromSplices(CommandsExecutor commandsExecutor)
        {
            foreach (ChangeData<HarnessSplice> spliceChange in
                commandsExecutor.GetChanges<HarnessSplice>(change => !change.IsDeleted))
            {
                PopulateConnectionsFromSplice(spliceChange.OrgObject, spliceChange.NewObject);
            }
        }

        /// <summary>
        /// Writes the splice's wire list and, for inline splices, the one resolved inline wire. A
        /// splice that stopped being inline has its stored inline wire cleared.
        /// </summary>
        private void PopulateConnectionsFromSplice(HarnessSplice orgSplice, HarnessSplice newSplice)
        {
            ISchDataHarnessSplice dataSplice = newSplice.DataObject;
            bool areThereChanges = false;

            IReadOnlyList<Layer2Id> newConnectedWiresIds = newSplice.ConnectedWiresIds;
            if (IsConnectedObjectsIdsPopulationNeeded(orgSplice?.ConnectedWiresIds, newConnectedWiresIds))
            {
                dataSplice.ConnectedWiresUniqueIds = ConvertToConnectedObjectsUniqueIds(newConnectedWiresIds);
                areThereChanges = true;
            }

            if (newSplice is HarnessInlineSplice newInlineSplice)
            {
                Layer2Id newConnectedInlineWireId = newInlineSplice.ConnectedInlineWireId;
                // The `is not` pattern is also true for a null original, so an inserted inline
                // splice always writes its inline wire.
                if (orgSplice is not HarnessInlineSplice orgInlineSplice ||
                    newConnectedInlineWireId != orgInlineSplice.ConnectedInlineWireId)
                {
                    dataSplice.ConnectedInlineWireUniqueId =
                        ConvertToConnectedObjectUniqueId(newConnectedInlineWireId);
                    areThereChanges = true;
                }
            }
            else if (orgSplice is HarnessInlineSplice orgInlineSpliceWithWire &&
                     orgInlineSpliceWithWire.ConnectedInlineWireId != Layer2Id.Empty)
            {
                dataSplice.ConnectedInlineWireUniqueId = String.Empty;
                areThereChanges = true;
            }


            if (areThereChanges)
            {
                (dataSplice.GetOwner() as SCHInterfaces.ISchHarnessSplice)?.GraphicallyInvalidate();
            }
        }

        private void PopulateConnectionsFromWireLabels(CommandsExecutor commandsExecutor)
        {
            foreach (ChangeData<HarnessWireLabel> wireLabelChange in
                commandsExecutor.GetChanges<HarnessWireLabel>(change => !change.IsDeleted))
            {
                PopulateConnectionsFromWireLabel(wireLabelChange.OrgObject, wireLabelChange.NewObject);
            }
        }

        /// <summary>
        /// A label stores just one wire. It is written on insertion or when the resolved wire
        /// differs from the original's.
        /// </summary>
        private void PopulateConnectionsFromWireLabel(HarnessWireLabel orgWireLabel, HarnessWireLabel newWireLabel)
        {
            Layer2Id newConnectedWireId = newWireLabel.ConnectedWireId;
            if (orgWireLabel == null || newConnectedWireId != orgWireLabel.ConnectedWireId)
            {
                ISchDataHarnessWireLabel dataWireLabel = newWireLabel.DataObject;
                dataWireLabel.ConnectedWireUniqueId = ConvertToConnectedObjectUniqueId(newConnectedWireId);
                (dataWireLabel.GetOwner() as SCHInterfaces.ISchHarnessWireLabel)?.GraphicallyInvalidate();
            }
        }

        public void PopulateConnectionsFromShields(CommandsExecutor commandsExecutor)
        {
            foreach (ChangeData<HarnessShield> shieldChange in
                commandsExecutor.GetChanges<HarnessShield>(change => !change.IsDeleted))
            {
                PopulateConnectionsFromShield(shieldChange.OrgObject, shieldChange.NewObject);
            }
        }

        /// <summary>
        /// Writes the shield's wire list and, for a shield with a connection, the wires on its pin.
        /// A shield that lost its pin connection has a non-empty pin-wire list replaced by an empty
        /// list.
        /// </summary>
        private void PopulateConnectionsFromShield(HarnessShield orgShield, HarnessShield newShield)
        {
            ISchDataHarnessShield dataShield = newShield.DataObject;
            bool areThereChanges = false;

            IReadOnlyList<Layer2Id> newConnectedWiresIds = newShield.ConnectedWiresIds;
            if (IsConnectedObjectsIdsPopulationNeeded(orgShield?.ConnectedWiresIds, newConnectedWiresIds))
            {
                dataShield.ConnectedWiresUniqueIds = ConvertToConnectedObjectsUniqueIds(newConnectedWiresIds);
                areThereChanges = true;
            }

            if (newShield is HarnessShieldWithConnection newShieldWithConnection)
            {
                IReadOnlyList<Layer2Id> newConnectedPinWiresIds = newShieldWithConnection.ConnectedPinWiresIds;
                // The `as` cast gives null when the original was a plain shield or absent. That
                // null original is passed into IsConnectedObjectsIdsPopulationNeeded.
                if (IsConnectedObjectsIdsPopulationNeeded(
                        (orgShield as HarnessShieldWithConnection)?.ConnectedPinWiresIds, newConnectedPinWiresIds))
                {
                    dataShield.ConnectedPinWiresUniqueIds =
                        ConvertToConnectedObjectsUniqueIds(newConnectedPinWiresIds);
                    areThereChanges = true;
                }
            }
            else if (orgShield is HarnessShieldWithConnection orgShieldWithConnection &&
                     orgShieldWithConnection.ConnectedPinWiresIds.Count != 0)
            {
                dataShield.ConnectedPinWiresUniqueIds = ListUtils.EmptyStringList;
                areThereChanges = true;
            }

            if (areThereChanges)
            {
                (dataShield.GetOwner() as SCHInterfaces.ISchHarnessShield)?.GraphicallyInvalidate();
            }
        }

        public void PopulateConnectionsFromTwists(CommandsExecutor commandsExecutor)
        {
            foreach (ChangeData<HarnessTwist> twistChange in
                commandsExecutor.GetChanges<HarnessTwist>(change => !change.IsDeleted))
            {
                PopulateConnectionsFromTwist(twistChange.OrgObject, twistChange.NewObject);
            }
        }

        /// <summary>
        /// Only the wire list is stored for a twist. The data object is fetched only when a write
        /// is needed.
        /// </summary>
        private void PopulateConnectionsFromTwist(HarnessTwist orgTwist, HarnessTwist newTwist)
        {
            IReadOnlyList<Layer2Id> newConnectedWiresIds = newTwist.ConnectedWiresIds;
            if (IsConnectedObjectsIdsPopulationNeeded(orgTwist?.ConnectedWiresIds, newConnectedWiresIds))
            {
                ISchDataHarnessTwist dataTwist = newTwist.DataObject;
                dataTwist.ConnectedWiresUniqueIds = ConvertToConnectedObjectsUniqueIds(newConnectedWiresIds);
                (dataTwist.GetOwner() as SCHInterfaces.ISchHarnessTwist)?.GraphicallyInvalidate();
            }
        }

        public void PopulateConnectionsFromNoConnects(CommandsExecutor commandsExecutor)
        {
            foreach (ChangeData<HarnessNoConnect> noConnectChange in
                commandsExecutor.GetChanges<HarnessNoConnect>(change => !change.IsDeleted))
            {
                PopulateConnectionsFromNoConnect(noConnectChange.OrgObject, noConnectChange.NewObject);
            }
        }

        /// <summary>
        /// Same single-list write as twists, for the wires attached to a no-connect.
        /// </summary>
        private void PopulateConnectionsFromNoConnect(HarnessNoConnect orgNoConnect, HarnessNoConnect newNoConnect)
        {
            IReadOnlyList<Layer2Id> newConnectedWiresIds = newNoConnect.ConnectedWiresIds;
            if (IsConnectedObjectsIdsPopulationNeeded(orgNoConnect?.ConnectedWiresIds, newConnectedWiresIds))
            {
                ISchDataHarnessNoConnect dataNoConnect = newNoConnect.DataObject;
                dataNoConnect.ConnectedWiresUniqueIds = ConvertToConnectedObjectsUniqueIds(newConnectedWiresIds);
                (dataNoConnect.GetOwner() as SCHInterfaces.ISchHarnessNoConnect)?.GraphicallyInvalidate();
            }
        }

        public void PopulateConnectionsFromCables(CommandsExecutor commandsExecutor)
        {
            foreach (ChangeData<HarnessCable> cableChange in
                commandsExecutor.GetChanges<HarnessCable>(change => !change.IsDeleted))
            {
                PopulateConnectionsFromCable(cableChange.OrgObject, cableChange.NewObject);
            }
        }

        /// <summary>
        /// Same single-list write as twists, for the wires running through a cable.
        /// </summary>
        private void PopulateConnectionsFromCable(HarnessCable orgCable, HarnessCable newCable)
        {
            IReadOnlyList<Layer2Id> newConnectedWiresIds = newCable.ConnectedWiresIds;
            if (IsConnectedObjectsIdsPopulationNeeded(orgCable?.ConnectedWiresIds, newConnectedWiresIds))
            {
                ISchDataHarnessCable dataCable = newCable.DataObject;
                dataCable.ConnectedWiresUniqueIds = ConvertToConnectedObjectsUniqueIds(newConnectedWiresIds);
                (dataCable.GetOwner() as SCHInterfaces.ISchHarnessCable)?.GraphicallyInvalidate();
            }
        }

        private void PopulateConnectionsFromWireBreaks(CommandsExecutor commandsExecutor)
        {
            foreach (ChangeData<HarnessWireBreak> wireBreakChange in
                commandsExecutor.GetChanges<HarnessWireBreak>(change => !change.IsDeleted))
            {
                PopulateConnectionsFromWireBreak(wireBreakChange.OrgObject, wireBreakChange.NewObject);
            }
        }

        /// <summary>
        /// Copies a wire break's text, colors, color names, resolved wire and part fields to its
        /// data object, each only on insertion or when it differs from the original. The direct
        /// cast behaves as for wires: a null owner is accepted, while an owner of another type
        /// throws.
        /// </summary>
        private void PopulateConnectionsFromWireBreak(HarnessWireBreak orgWireBreak, HarnessWireBreak newWireBreak)
        {
            ISchDataHarnessWireBreak dataWireBreak = newWireBreak.DataObject;
            bool areThereChanges = false;

            bool isModification = orgWireBreak != null;
            Melnotro.Sch.DataModel.EngineObjects.Harness.SchHarnessWireBreak engineWireBreak =
                (Melnotro.Sch.DataModel.EngineObjects.Harness.SchHarnessWireBreak)dataWireBreak.GetOwner();

            string newWireBreakText = newWireBreak.Text;
            if (!isModification || !newWireBreakText.Equals(orgWireBreak.Text))
            {
                dataWireBreak.SetText(newWireBreakText);
                areThereChanges = true;
            }

            uint newWireBreakColor = newWireBreak.Color;
            if (!isModification || newWireBreakColor != orgWireBreak.Color)
            {
                if (engineWireBreak != null)
                {
                    // The engine color is set inside the scope returned by PreventDefaultChanges,
                    // which is disposed right after the single setter call. Without an engine
                    // owner, the color goes straight to the data object.
                    using (engineWireBreak.PreventDefaultChanges())
                    {
                        engineWireBreak.SetState_Color(newWireBreakColor);
                    }
                }
                else
                {
                    dataWireBreak.SetColor(newWireBreakColor);
                }

                areThereChanges = true;
            }

            uint newWireBreakBorderColor = newWireBreak.BorderColor;
            if (!isModification || newWireBreakBorderColor != orgWireBreak.BorderColor)
            {
                dataWireBreak.BorderColor = newWireBreakBorderColor;
                areThereChanges = true;
            }

            uint newWireBreakSecondaryColor = newWireBreak.SecondaryColor;
            if (!isModification || newWireBreakSecondaryColor != orgWireBreak.SecondaryColor)
            {
                dataWireBreak.SecondaryColor = newWireBreakSecondaryColor;
                areThereChanges = true;
            }

            uint newWireBreakTertiaryColor = newWireBreak.TertiaryColor;
            if (!isModification || newWireBreakTertiaryColor != orgWireBreak.TertiaryColor)
            {
                dataWireBreak.TertiaryColor = newWireBreakTertiaryColor;
                areThereChanges = true;
            }

            string newWireBreakPrimaryColorName = newWireBreak.PrimaryColorString;
            if (!isModification || newWireBreakPrimaryColorName != orgWireBreak.PrimaryColorString)
            {
                dataWireBreak.PrimaryColorName = newWireBreakPrimaryColorName;
                areThereChanges = true;
            }

            string newWireBreakSecondaryColorName = newWireBreak.SecondaryColorString;
            if (!isModification || newWireBreakSecondaryColorName != orgWireBreak.SecondaryColorString)
            {
                dataWireBreak.SecondaryColorName = newWireBreakSecondaryColorName;
                areThereChanges = true;
            }

            string newWireBreakTertiaryColorName = newWireBreak.TertiaryColorString;
            if (!isModification || newWireBreakTertiaryColorName != orgWireBreak.TertiaryColorString)
            {
                dataWireBreak.TertiaryColorName = newWireBreakTertiaryColorName;
                areThereChanges = true;
            }

            string newWireBreakBorderColorName = newWireBreak.BorderColorString;
            if (!isModification || newWireBreakBorderColorName != orgWireBreak.BorderColorString)
            {
                dataWireBreak.BorderColorName = newWireBreakBorderColorName;
                areThereChanges = true;
            }

            // Writes the single wire chosen by DefineWhichWireIsConnectedToWireBreak, converted to
            // its stored unique-id form.
            Layer2Id newConnectedWireId = newWireBreak.ConnectedWireId;
            if (!isModification || newConnectedWireId != orgWireBreak.ConnectedWireId)
            {
                dataWireBreak.ConnectedWireUniqueId = ConvertToConnectedObjectUniqueId(newConnectedWireId);
                areThereChanges = true;
            }

            string newWireBreakVaultGUID = newWireBreak.VaultGUID;
            if (!isModification || newWireBreakVaultGUID != orgWireBreak.VaultGUID)
            {
                dataWireBreak.VaultGUID = newWireBreakVaultGUID;
                areThereChanges = true;
            }

            string newWireBreakItemGUID = newWireBreak.ItemGUID;
            if (!isModification || newWireBreakItemGUID != orgWireBreak.ItemGUID)
            {
                dataWireBreak.ItemGUID = newWireBreakItemGUID;
                areThereChanges = true;
            }

            string newWireBreakRevisionGUID = newWireBreak.RevisionGUID;
            if (!isModification || newWireBreakRevisionGUID != orgWireBreak.RevisionGUID)
            {
                dataWireBreak.RevisionGUID = newWireBreakRevisionGUID;
                areThereChanges = true;
            }

            string newWireBreakDesignItemId = newWireBreak.DesignItemId;
            if (!isModification || newWireBreakDesignItemId != orgWireBreak.DesignItemId)
            {
                dataWireBreak.DesignItemId = newWireBreakDesignItemId;
                areThereChanges = true;
            }

            string newWireBreakSourceLibraryName = newWireBreak.SourceLibraryName;
            if (!isModification || newWireBreakSourceLibraryName != orgWireBreak.SourceLibraryName)
            {
                dataWireBreak.SourceLibraryName = newWireBreakSourceLibraryName;
                areThereChanges = true;
            }

            // The owner is redrawn once at the end when any field was written.
            if (areThereChanges)
            {
                (dataWireBreak.GetOwner() as SCHInterfaces.ISchHarnessWireBreak)?.GraphicallyInvalidate();
            }
        }
    }
}
