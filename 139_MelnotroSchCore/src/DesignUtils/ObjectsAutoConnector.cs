/*
 * Keeps a spatial index of connection points and segment sections for wires, buses, harnesses,
 * part pins, net labels and directive objects, and uses it to turn geometric contact into
 * connectivity after an edit. DropPoints removes entries for deleted or updated objects at their
 * original positions. CreateConnections walks the executor's change set in a fixed order, issues
 * connect, add and delete commands where objects touch, and registers the new positions.
 * LinkConnections then links touching connections of the same type in a ConnectionLinker.
 * PopulateConnectionsToLayer1 copies the resulting connection IDs into each object's SchData.
 * Connection-array bookkeeping runs alongside, bracketed by InitConnectingProcess and
 * FinishConnectingProcess.
 */
using SCHInterfaces;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.Core.DesignUtils.ConnectionsArrays;
using Melnotro.Sch.Core.Commands.Connectivity;
using Melnotro.Sch.Base.Geometry;
using Rt_Schematic;
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Core.Commands;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Layer2Base.Editor.Interfaces;
using Melnotro.Sch.Layer2Base.Utils;
using Rt_Sch.DataBaseDefinitions;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.Core.Design.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using DataModelResEdBase.RtGen;
using RT_Extension;

namespace Melnotro.Sch.Core.DesignUtils
{
    public class ObjectsAutoConnector
    {
        /// <summary>
        /// Spatial index behind every location lookup in this class. SetSheetSize replaces it with
        /// a new, empty instance, so anything collected earlier is lost until it is collected
        /// again.
        /// </summary>
        private SchSurfaceObjects surface;

        /// <summary>
        /// Read by SetDisplaySystem to choose the proximity tolerance, so it must be assigned
        /// before SetSheetSize runs.
        /// </summary>
        private TObjectId DocumentType { get; }
        /// <summary>
        /// Tolerance shared by the surface, the linker and the point-on-outline tests for
        /// functional blocks and blankets. Only SetDisplaySystem changes it, and it pushes the same
        /// value into the surface.
        /// </summary>
        private int ProximityDelta { get; set; }

        /// <summary>
        /// Receives every add, remove and restore of connection arrays made here. Batches must sit
        /// between InitChangingProcess and FinishChangingProcess.
        /// </summary>
        private IConnectionsArraysManager ConnectionsArraysManager { get; }

        public ObjectsAutoConnector(TObjectId documentType, int sheetSizeX, int sheetSizeY, TUnitSystem displaySystem, Box2 dataBBox, IConnectionsArraysManager connectionsArraysManager)
        {
            // DocumentType is set first because SetSheetSize calls SetDisplaySystem, which reads
            // it to pick ProximityDelta.
            DocumentType = documentType;
            SetSheetSize(sheetSizeX, sheetSizeY, displaySystem, dataBBox);
            ConnectionsArraysManager = connectionsArraysManager;
        }

        /// <summary>
        /// Compares two ID lists without regard to order: equal when both are null, or when the
        /// counts match and every item of the second list appears in the first. For example, [A,B]
        /// and [B,A] are equal, and [A,A,B] and [A,B,B] also compare equal.
        /// </summary>
        private static bool AreLayer2IdListsEqual(IReadOnlyList<Layer2Id> list1, IReadOnlyList<Layer2Id> list2)
        {
            if (list1 == null || list2 == null)
            {
                // A null list equals only another null list, so a connection with no original
                // always counts as changed.
                return list1 == null && list2 == null;
            }

            // Checking the counts first lets the one-way membership loop below stand in for a full
            // comparison when the lists hold distinct IDs.
            if (list2.Count != list1.Count)
            {
                return false;
            }

            foreach (var item in list2)
            {
                if (!list1.Contains(item))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Opens a connection-arrays change batch; FinishConnectingProcess closes it.
        /// </summary>
        public void InitConnectingProcess()
        {
            ConnectionsArraysManager.InitChangingProcess();
        }

        /// <summary>
        /// Registers a connection in the surface: each manual junction becomes a point and each
        /// segment becomes a section. Both are keyed by the connection ID and junction IDs, so
        /// RemovePoints can find and remove exactly these entries later.
        /// </summary>
        private void CollectPoints(Connection connection)
        {
            foreach (Junction junction in connection.GetJunctions())
            {
                // Auto junctions are not registered as points. They still bound the sections added
                // below, so other objects can still find them through segment lookups.
                if (junction is not AutoJunction)
                {
                    surface.AddPoint(junction.Location, connection.Id, junction.Id);
                }
            }

            foreach (Segment seg in connection.GetSegments(false))
            {
                Junction firstJunction = seg.GetJunction1();
                Junction secondJunction = seg.GetJunction2();

                surface.AddSection(firstJunction.Location, secondJunction.Location, connection.Id, firstJunction.Id, secondJunction.Id);
            }

            // The arrays manager derives its entries from the same junctions, so its state stays
            // in step with the surface entries.
            ConnectionsArraysManager.AddConnectionsFromConnectionJunctions(connection);
        }

        /// <summary>
        /// Mirrors CollectPoints(Connection). Removal is keyed by the same locations and IDs used
        /// when adding, so the object must be passed as it was when collected; DropPoints passes
        /// OrgObject for this reason.
        /// </summary>
        public void RemovePoints(Connection connection)
        {
            foreach (Junction junction in connection.GetJunctions())
            {
                if (junction is not AutoJunction)
                {
                    surface.RemovePoint(junction.Location, connection.Id, junction.Id);
                }
            }

            foreach (Segment seg in connection.GetSegments(false))
            {
                Junction firstJunction = seg.GetJunction1();
                Junction secondJunction = seg.GetJunction2();

                surface.RemoveSection(firstJunction.Location, secondJunction.Location, connection.Id, firstJunction.Id, secondJunction.Id);
            }

            // Drops the arrays this connection owns, then updates or restores those that only
            // reference it, so no array is left pointing at the removed entries.
            ConnectionsArraysManager.RemoveConnectionsByOwnerObjectId(connection.Id);
            ConnectionsArraysManager.RemoveUpdateOrRestoreConnectionsByAssociatedObjectId(connection.Id);
        }

        /// <summary>
        /// Registers each pin base of the part as a point under its own ID and creates the matching
        /// connection-array entry.
        /// </summary>
        private void CollectPoints(PartBase part)
        {
            foreach (PinBase pinBase in part.GetPinsBase(true))
            {
                surface.AddPoint(pinBase.Location, pinBase.Id);
                ConnectionsArraysManager.AddConnectionFromPinBase(pinBase);
            }
        }
        /// <summary>
        /// Mirrors CollectPoints(PartBase) pin by pin. It clears both the owned arrays and the
        /// referencing arrays of each pin.
        /// </summary>
        public void RemovePoints(PartBase part)
        {
            foreach (PinBase pinBase in part.GetPinsBase(true))
            {
                surface.RemovePoint(pinBase.Location, pinBase.Id);
                ConnectionsArraysManager.RemoveConnectionsByOwnerObjectId(pinBase.Id);
                ConnectionsArraysManager.RemoveUpdateOrRestoreConnectionsByAssociatedObjectId(pinBase.Id);
            }
        }

        /// <summary>
        /// A net label occupies a single point at its location.
        /// </summary>
        public void CollectPoints(NetLabel netLabel)
        {
            surface.AddPoint(netLabel.Location, netLabel.Id);
        }

        public void RemovePoints(NetLabel netLabel)
        {
            surface.RemovePoint(netLabel.Location, netLabel.Id);
        }

        public void CollectPoints(DirectiveObject directiveObject)
        {
            surface.AddPoint(directiveObject.Location, directiveObject.Id);
        }

        /// <summary>
        /// Unlike the other RemovePoints overloads, this one accepts null and does nothing in that
        /// case.
        /// </summary>
        public void RemovePoints(DirectiveObject directiveObject)
        {
            if (directiveObject != null)
            {
                surface.RemovePoint(directiveObject.Location, directiveObject.Id);
            }
        }

        /// <summary>
        /// The order of these steps matters. Each Process step registers a changed object's points
        /// only after matching it, so objects changed later in the sequence find the earlier ones;
        /// for example, a moved part's pins are in the surface when a moved wire is processed.
        /// Pin-base overlays are resolved before free net labels, so labels that gained a
        /// connection there are not treated as unconnected. Blankets and functional blocks come
        /// last and see every connection added by the earlier steps.
        /// </summary>
        public void CreateConnections(Func<Layer2Id, bool> connectPredicate, CommandExecutor executor, SchematicData schematic)
        {
            ProcessParts(executor, connectPredicate);
            ProcessConnections(executor, connectPredicate, schematic);
            ProcessNetLabels(executor, connectPredicate);
            ProcessDirectiveObjects(executor, connectPredicate);
            HandleCoreObjectsOnPinBases(executor);
            HandleFreeNetLabels(executor);
            ProcessBlankets(executor, connectPredicate, schematic);
            ProcessFunctionalBlocks(executor, connectPredicate, schematic);
        }

        /// <summary>
        /// Looks at every non-deleted net-label change, without applying the connect predicate. A
        /// label with no connections gets a fresh empty connection. A label with more than one
        /// connection loses any empty connections that carry no connected pins. A label with
        /// exactly one connection is left alone.
        /// </summary>
        private void HandleFreeNetLabels(CommandExecutor executor)
        {
            // The list is taken before the loop, so changes created by commands inside the loop
            // are not visited.
            List<ChangeModel<NetLabel>> netLabelsChanges = executor.GetChanges<NetLabel>(chg => !chg.IsDeleted).ToList();
            foreach (var netLabelChange in netLabelsChanges)
            {
                NetLabel netLabel = netLabelChange.NewObject;
                int connectionsCount = netLabel.GetConnectionsIds().Count;

                // create new empty connection for the unconnected net-label
                if (connectionsCount == 0)
                {
                    // The empty connection is a bus or a net, depending on the label's signals,
                    // and it is placed at the label's location.
                    Connection newConnection = CreateEmptyConnection(netLabel);
                    executor.ExecuteCommand(CommandsFactory.Instance.GetAddCommand(newConnection));
                    executor.ExecuteCommand(CommandsFactory.Instance.GetConnectCommand<NetLabel, Connection>(netLabel.Id, newConnection.Id));
                    // Registering the new connection makes it visible to later lookups, including
                    // LinkConnections.
                    CollectPoints(newConnection);

                    Func<Layer2Id, CoreObject> dataProvider = executor.GetDataProviderMethod();
                    // Directive objects sitting on the same spot join the new connection, so they
                    // are not left unconnected beside the label.
                    foreach (DirectiveObject directive in surface.GetObjects<DirectiveObject>(netLabel.Location, dataProvider))
                    {
                        executor.ExecuteCommand(CommandsFactory.Instance.GetConnectCommand<DirectiveObject, Connection>(directive.Id, newConnection.Id));
                    }
                }
                // detach new empty connection from the net-label, if other connections are attached
                else if (connectionsCount > 1)
                {
                    // The ID list is copied because the delete commands below can change the
                    // label's connection list while it is being enumerated.
                    foreach (var id in netLabel.GetConnectionsIds().ToList())
                    {
                        // An ID that does not resolve to a Connection gives null, which fails the
                        // IConnectionEmpty test below and is skipped.
                        Connection conn = executor.GetDataProvider().GetObjectCurrent(id) as Connection;
                        // delete now unneeded new empty connection
                        if (conn is IConnectionEmpty && !conn.ContainsConnectedPins())
                        {
                            executor.ExecuteCommand(CommandsFactory.Instance.GetDeleteCommand(conn.GetType(), id));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes surface and array entries at the original positions. Deleted objects are always
        /// removed; updated objects are removed only when the predicate accepts their ID, because
        /// &amp;&amp; binds tighter than ||. Added objects have no original and are skipped. The
        /// matching Process steps re-collect the new positions.
        /// </summary>
        public void DropPoints(CommandExecutor executor, Func<Layer2Id, bool> connectPredicate)
        {
            // delete collected points that are no longer used or that need to be updated
            var connectionChg = executor.GetChanges<Connection>(chg => (chg.IsDeleted || chg.IsUpdated && connectPredicate(chg.Id)));
            foreach (var change in connectionChg)
            {
                // OrgObject supplies the coordinates under which the object was registered.
                RemovePoints(change.OrgObject);
            }

            var partsChg = executor.GetChanges<PartBase>(chg => (chg.IsDeleted || chg.IsUpdated && connectPredicate(chg.Id)));
            foreach (var change in partsChg)
            {
                RemovePoints(change.OrgObject);
            }

            var netLabelsChg = executor.GetChanges<NetLabel>(chg => (chg.IsDeleted || chg.IsUpdated && connectPredicate(chg.Id)));
            foreach (var change in netLabelsChg)
            {
                RemovePoints(change.OrgObject);
            }

            var directiveObjectsChg = executor.GetChanges<DirectiveObject>(chg => (chg.IsDeleted || chg.IsUpdated && connectPredicate(chg.Id)));
            foreach (var change in directiveObjectsChg)
            {
                RemovePoints(change.OrgObject);
            }
        }

        /// <summary>
        /// Rebuilds links in two phases. First it unlinks every changed connection that is not
        /// newly added, together with every connection the linker reports as linked to it. Then it
        /// links every surviving change against the surface. Connections that were unlinked only as
        /// collateral are relinked last from the schematic. The editable linker is created on first
        /// use; if nothing needed it, the schematic's own linker is returned unchanged.
        /// </summary>
        public ConnectionLinker LinkConnections(CommandExecutor executor, SchematicData schematic)
        {
            ConnectionLinker linker = null;
            // A local function creates the editable linker only when the first Unlink or Link call
            // needs it.
            ConnectionLinker GetLinkerForEdit() => linker ??= schematic.GetConnectionLinker().CreateLinkerForEdit();

            // Holds connections that were unlinked only because a neighbour changed; they must be
            // relinked at the end.
            HashSet<Layer2Id> addedAndUpdatedLinkerConnectionsIds = new HashSet<Layer2Id>();

            // Unlink first to allow usage of existing IDs that were changed
            List<ChangeModel<Connection>> connectionsChg = executor.GetChanges<Connection>().ToList();
            foreach (var chg in connectionsChg)
            {
                // Added connections cannot already be in the linker, so only updated and deleted
                // ones are unlinked.
                if (!chg.IsAdded)
                {
                    var unlinkResult = GetLinkerForEdit().Unlink(chg.Id);
                    if (unlinkResult != null)
                    {
                        foreach (var connId in unlinkResult.GetConnectionsIds().ToArray())
                        {
                            // Example: if wire A is updated and the linker reports B and C as
                            // linked to it, B and C are unlinked and remembered here so they can
                            // be relinked later.
                            addedAndUpdatedLinkerConnectionsIds.Add(connId);
                            GetLinkerForEdit().Unlink(connId);
                        }
                    }
                }
            }

            Func<Layer2Id, CoreObject> dataProvider = executor.GetDataProviderMethod();

            foreach (var chg in connectionsChg)
            {
                // If this ID was already Unlinked, don't need to Link it to be Unlinked again later
                addedAndUpdatedLinkerConnectionsIds.Remove(chg.Id);

                if (!chg.IsDeleted)
                {
                    // cannot create command unconditionally, as its Execute() would always trigger
                    // connections update (this can be costly for large connectivity tree files)
                    var cmds = new List<Command>();
                    // The only commands produced here are bus-entry additions from
                    // TryConnectBusNet. They run after the surface has been read for this
                    // connection.
                    LinkAddedOrUpdatedConnection(chg.NewObject, dataProvider, GetLinkerForEdit(), cmds);
                    foreach (var cmd in cmds)
                    {
                        executor.ExecuteCommand(cmd);
                    }
                }
            }

            foreach (var addedAndUpdatedLinkerConnectionId in addedAndUpdatedLinkerConnectionsIds)
            {
                // The schematic supplies the object because these connections are not in the
                // change set; a null result makes the link call return at once.
                var addedAndUpdatedConnection = schematic.GetObject<Connection>(addedAndUpdatedLinkerConnectionId);
                // No command list is passed, so crossings between a bus and a net found in this
                // pass create no bus entries.
                LinkAddedOrUpdatedConnection(addedAndUpdatedConnection, dataProvider, GetLinkerForEdit());
            }

            return linker ?? schematic.GetConnectionLinker();
        }

        /// <summary>
        /// Links newConnection to touching connections in three ways: connections with a point at
        /// one of its unique junctions, connections whose sections pass through one of its
        /// junctions, and connections with a point lying on one of its segments. Same-type pairs
        /// are linked at the contact location within ProximityDelta. A differing type may produce a
        /// bus entry, but only when cmds is provided. Junction-on-segment contacts also update
        /// connection arrays.
        /// </summary>
        private void LinkAddedOrUpdatedConnection(Connection newConnection, Func<Layer2Id, CoreObject> dataProvider, ConnectionLinker linker, List<Command> cmds = null)
        {
            if (newConnection == null)
            {
                return;
            }

            foreach (Junction junction in newConnection.GetUniqueJunctions())
            {
                foreach (Connection conn in surface.GetObjects<Connection>(junction.Location, dataProvider))
                {
                    // Connections are linked only to connections of the same type. A bus and a net
                    // touching end to end never share a link; they can only be joined through a
                    // bus entry.
                    if (conn.GetConnectionType() == newConnection.GetConnectionType())
                    {
                        linker.Link(conn.Id, conn.GetConnectionType(), newConnection.Id, newConnection.GetConnectionType(), junction.Location, ProximityDelta);
                    }
                    else if (cmds != null) // The NetLabels plugin calls this method without providing the cmds. We ignore this functionality from the plugin
                    {
                        // TryConnectBusNet accepts its two connections in either order, so both
                        // point-to-point cases are covered.
                        TryConnectBusNet(conn, newConnection, junction.Location, cmds, dataProvider);
                    }
                }

                foreach (var item in surface.GetSections<Connection>(junction.Location, dataProvider, true))
                {
                    Connection conn = item.Item1;
                    if (conn.GetConnectionType() == newConnection.GetConnectionType())
                    {
                        linker.Link(conn.Id, conn.GetConnectionType(), newConnection.Id, newConnection.GetConnectionType(), junction.Location, ProximityDelta);
                    }
                    else if (cmds != null && newConnection.GetConnectionType() == ConnectionType.eNet)
                    {
                        TryConnectBusNet(newConnection, conn, junction.Location, cmds, dataProvider);
                    }

                    // Item2 and Item3 are the IDs of the junctions that bound the segment being
                    // touched.
                    AnalyzeConnectionBetweenJunctionAndSegment(newConnection, junction.Id, conn, item.Item2, item.Item3);
                }
            }

            foreach (Segment seg in newConnection.GetSegments(false))
            {
                foreach (var tuple in surface.GetObjectsWithLocation<Connection>(seg, dataProvider, true))
                {
                    var conn = tuple.Item1;
                    if (conn.GetConnectionType() == newConnection.GetConnectionType())
                    {
                        linker.Link(conn.Id, conn.GetConnectionType(), newConnection.Id, newConnection.GetConnectionType(), tuple.Item2, ProximityDelta);
                    }
                    else if (cmds != null && newConnection.GetConnectionType() == ConnectionType.eBus)
                    {
                        TryConnectBusNet(conn, newConnection, tuple.Item2, cmds, dataProvider);
                    }

                    // Item3 is the touching junction of conn, and the segment bounds come from
                    // newConnection's own segment.
                    AnalyzeConnectionBetweenJunctionAndSegment(conn, tuple.Item3, newConnection, seg.GetJunction1().Id, seg.GetJunction2().Id);
                }
            }
        }

        private void TryConnectBusNet(Connection connection, Connection newConnection, Point location, List<Command> commands, Func<Layer2Id, CoreObject> dataProvider)
        {
            if (connection is Bus && newConnection is Net)
            {
                TryConnectBusNet(newConnection, connection, location, commands, dataProvider);
            }
            else if (connection is Net net && !net.IsEmpty() && newConnection is Bus bus)
            {
                bool busEntryExists = bus.GetBusEntryEndpointsIds().Any(id =>
                {
                    return dataProvider(id) is BusEntryEndpoint endpoint && endpoint.OwnerObject.AutoGenerated &&
                           endpoint.OwnerObject.HasConnection(net.Id) && endpoint.OwnerObject.Location.AreConnected(location, ProximityDelta);
                });

                if (!busEntryExists)
                {
                    // The entry's ID is derived from the net ID, the bus ID and the location, and
                    // each endpoint takes the next ID after the previous one.
                    Layer2Id busEntryId = SchematicUtils.MixedId(net.Id, bus.Id, location);
                    BusEntryEndpoint endpoint1 = new BusEntryEndpoint(busEntryId.NextId())
                    {
                        Location = location,
                    };
                    BusEntryEndpoint endpoint2 = new BusEntryEndpoint(endpoint1.Id.NextId())
                    {
                        Location = location,
                    };

                    BusEntry busEntry = new BusEntry(busEntryId, endpoint1, endpoint2)
                    {
                        Location = location,
                        AutoGenerated = true,
                    };

                    // The three commands add the entry, attach endpoint 1 to the bus and attach
                    // endpoint 2 to the net. They are only queued here; the caller executes them.
                    commands.Add(new AddObject(busEntry));
                    commands.Add(new BusEntryEndpointBusConnect(busEntry.GetEndpoint1().Id, bus.Id));
                    commands.Add(new PinConnectionConnect(busEntry.GetEndpoint2().Id, net.Id));
                }
            }
        }

        /// <summary>
        /// A plain Pin may join only a Net, while every other pin base may join any connection
        /// type. For example, a Pin lying on a Bus is refused.
        /// </summary>
        private bool IsConnectionAllowed(PinBase pin, Connection connection)
        {
            return pin is not Pin || connection is Net;
        }

        /// <summary>
        /// For each changed, predicate-accepted part, this first joins coincident pins of the part
        /// itself. It then joins each pin to another pin at the same spot, to connections with a
        /// point there and to connections passing through there. For bus entries, it also connects
        /// the pin to a bus whose section lies under it. Afterwards the part's pins are registered.
        /// </summary>
        private void ProcessParts(CommandExecutor executor, Func<Layer2Id, bool> connectPredicate)
        {
            Func<Layer2Id, CoreObject> dataProvider = executor.GetDataProviderMethod();
            var changes = executor.GetChanges<PartBase>(chg => !chg.IsDeleted && connectPredicate(chg.Id));
            foreach (var change in changes)
            {
                var part = change.NewObject;

                // The part's own pins are not in the surface yet, so pins of the same part that
                // overlap are joined separately.
                ProcessCoveringPins(part, executor);

                // connect pins and busEntries to other pins and connections
                foreach (PinBase pin in part.GetPinsBase(true))
                {
                    // connect pin to other pins
                    foreach (PinBase otherPin in surface.GetObjects<PinBase>(pin.Location, dataProvider))
                    {
                        executor.ExecuteCommand(CommandsFactory.Instance.GetConnectCommand<PinBase, PinBase>(pin.Id, otherPin.Id));
                        ConnectionsArraysManager.RestoreConnectionFromPinBase(otherPin);
                        // Only the first other pin found at the location is connected, and only
                        // its array entry is restored.
                        break;
                    }

                    // connect pin to connections
                    foreach (Connection connection in surface.GetObjects<Connection>(pin.Location, dataProvider))
                    {
                        // A bus entry is never joined to a bus through a bus point; the dedicated
                        // bus-entry step below makes that link.
                        if (!(change.Is<BusEntry>() && connection is Bus) && IsConnectionAllowed(pin, connection))
                        {
                            executor.ExecuteCommand(CommandsFactory.Instance.GetConnectCommand<PinBase, Connection>(pin.Id, connection.Id));
                        }
                    }

                    foreach (var tuple in surface.GetSections<Connection>(pin.Location, dataProvider, true))
                    {
                        if (!change.Is<BusEntry>())
                        {
                            Connection connection = tuple.Item1;
                            // A connection that already has a junction within tolerance at the pin
                            // was handled by the point lookup above, so this avoids connecting it
                            // twice.
                            if (IsConnectionAllowed(pin, connection) && connection.GetJunction(pin.Location, ProximityDelta) == null)
                            {
                                executor.ExecuteCommand(CommandsFactory.Instance.GetConnectCommand<PinBase, Connection>(pin.Id, connection.Id));
                            }

                            // A pin in the middle of a segment may also start a connection array
                            // from that spot.
                            AnalyzeConnectionBetweenPinBaseAndSegment(pin, connection, tuple.Item2, tuple.Item3);
                        }
                    }

                    // connect busEntry to bus subobject (ignore Sheet entries and power ports)
                    if (change.Is<BusEntry>())
                    {
                        foreach (var tuple in surface.GetSections<Bus>(pin.Location, dataProvider, false))
                        {
                            executor.ExecuteCommand(CommandsFactory.Instance.GetConnectCommand<BusEntryEndpoint, Bus>(pin.Id, tuple.Item1.Id));
                        }
                    }
                }

                // The part is registered only after its pins have been matched, so the lookups
                // above find other objects rather than this part's own pins.
                CollectPoints(change.NewObject);
            }
        }

        // Fill connection IDs of net labels, directive objects and busEntryEndpoints that lie on a pinBase but are not included in the connection.
        // Create connections if needed.
        private void HandleCoreObjectsOnPinBases(CommandExecutor executor)
        {
            // Three passes look for net labels and directive objects that sit on a pin base,
            // starting from a changed part, a changed label and a changed directive in turn. None
            // of these passes applies the connect predicate. Bus-entry parts are skipped in the
            // first pass.
            Func<Layer2Id, CoreObject> dataProvider = executor.GetDataProviderMethod();

            foreach (var partsChg in executor.GetChanges<PartBase>(change => !change.IsDeleted))
            {
                var part = partsChg.NewObject;
                if (part is BusEntry)
                {
                    continue;
                }

                foreach (PinBase pinBase in part.GetPinsBase(true))
                {
                    foreach (var schematicObject in surface.GetObjects<SchematicObject>(pinBase.Location, dataProvider))
                    {
                        switch (schematicObject)
                        {
                            case NetLabel netLabelInPartChange:
                                // The connection count is read on each iteration, so an object
                                // already connected by an earlier call is seen as connected here.
                                HandleCoreObjectOnPinBase(executor, pinBase, netLabelInPartChange, netLabelInPartChange.GetConnectionsIds().Count);
                                break;
                            case DirectiveObject directiveObject:
                                HandleCoreObjectOnPinBase(executor, pinBase, directiveObject, directiveObject.GetConnectionsIds().Count);
                                break;
                        }
                    }
                }
            }

            // HandleCoreObjectOnPinBase takes care of not overwriting existing connections on netlabels
            foreach (var netLabelChange in executor.GetChanges<NetLabel>(change => !change.IsDeleted))
            {
                // This catches labels placed or moved onto pins of parts that did not change.
                var netLabel = netLabelChange.NewObject;

                foreach (var pinBase in surface.GetObjects<PinBase>(netLabel.Location, dataProvider))
                {
                    HandleCoreObjectOnPinBase(executor, pinBase, netLabel, netLabel.GetConnectionsIds().Count);
                }
            }

            foreach (var directiveObjectChange in executor.GetChanges<DirectiveObject>(change => !change.IsDeleted))
            {
                var directive = directiveObjectChange.NewObject;

                foreach (PinBase pinBase in surface.GetObjects<PinBase>(directive.Location, dataProvider))
                {
                    HandleCoreObjectOnPinBase(executor, pinBase, directive, directive.GetConnectionsIds().Count);
                }
            }
        }

        /// <summary>
        /// If neither the pin base nor the object has any connection, this creates an empty
        /// connection typed from the pin, adds it, connects both objects to it and registers it. If
        /// the pin's current connection is an empty kind, the object joins that connection instead.
        /// Otherwise nothing happens, so real connections are never replaced.
        /// </summary>
        private void HandleCoreObjectOnPinBase<T>(CommandExecutor executor, PinBase pinBase, T coreObject, int coreObjectConnectionsIdsCount) where T : CoreObject
        {
            if (!pinBase.HasConnection() && coreObjectConnectionsIdsCount == 0)
            {
                Connection newConnection = CreateEmptyConnection(pinBase);
                executor.ExecuteCommand(CommandsFactory.Instance.GetAddCommand(newConnection));
                executor.ExecuteCommand(CommandsFactory.Instance.GetConnectCommand(pinBase.GetType(), pinBase.Id, newConnection.GetType(), newConnection.Id));
                executor.ExecuteCommand(CommandsFactory.Instance.GetConnectCommand(coreObject.GetType(), coreObject.Id, newConnection.GetType(), newConnection.Id));
                // The new connection must be in the surface so that HandleFreeNetLabels and
                // LinkConnections can see it.
                CollectPoints(newConnection);
            }
            // if pinBase is part of an empty connection, connect it to the schematic object
            else if (executor.GetDataProviderMethod()(pinBase.GetConnectionId()) is IConnectionEmpty emptyConnection)
            {
                executor.ExecuteCommand(CommandsFactory.Instance.GetConnectCommand(coreObject.GetType(), coreObject.Id, emptyConnection.GetType(), pinBase.GetConnectionId()));
            }
        }

        /// <summary>
        /// Requires Signals to have a value, since Value is read directly. Bus signals give a
        /// BusEmpty and anything else gives a NetEmpty, with a fresh ID at the label's location.
        /// </summary>
        private Connection CreateEmptyConnection(NetLabel label)
        {
            if (label.Signals!.Value.IsBusSignalsLabel())
            {
                return new BusEmpty(Layer2Id.Create(), label.Location);
            }

            return new NetEmpty(Layer2Id.Create(), label.Location);
        }

        /// <summary>
        /// The bus check comes first, so a pin with bus signals gets a BusEmpty even when a harness
        /// type is defined. Otherwise a defined harness type gives a SignalHarnessEmpty, and the
        /// default is a NetEmpty.
        /// </summary>
        private Connection CreateEmptyConnection(PinBase pin)
        {
            if (pin.Signals.Value.IsBusSignalsLabel())
            {
                return new BusEmpty(Layer2Id.Create(), pin.Location);
            }

            if (pin.HasDefinedHarnessType(false))
            {
                return new SignalHarnessEmpty(Layer2Id.Create(), pin.Location);
            }

            return new NetEmpty(Layer2Id.Create(), pin.Location);
        }

        /// <summary>
        /// Adds connections between pins which cover the same spot
        /// </summary>
        private void ProcessCoveringPins(PartBase part, CommandExecutor executor)
        {
            // Maps each location to the last pin seen there, so overlapping pins form a chain. For
            // example, with P1, P2 and P3 at one point, P2 is joined to P1 and P3 to P2.
            Dictionary<Point, PinBase> updatedPartPins = new Dictionary<Point, PinBase>();
            foreach (PinBase pinBase in part.GetPinsBase(true))
            {
                if (updatedPartPins.TryGetValue(pinBase.Location, out var existingPin))
                {
                    executor.ExecuteCommand(CommandsFactory.Instance.GetConnectCommand<PinBase, PinBase>(pinBase.Id, existingPin.Id));
                }

                updatedPartPins[pinBase.Location] = pinBase;
            }
        }

        private void ProcessConnections(CommandExecutor executor, Func<Layer2Id, bool> connectPredicate, SchematicData schematic)
        {
            // Only predicate-accepted, non-deleted connection changes are matched here; other
            // passes, such as blankets, use the unfiltered set.
            var changes = executor.GetChanges<Connection>(chg => !chg.IsDeleted && connectPredicate(chg.Id));
            foreach (var change in changes)
            {
                Connection conn = change.NewObject;
                Func<Layer2Id, CoreObject> dataProvider = executor.GetDataProviderMethod();

                // Functional connection lines attach only to functional blocks, by their end
                // positions, and not to pins or labels.
                if (conn is FunctionalConnectionLine functionalConnectionLine)
                {
                    ProcessFunctionalConnectionLine(executor, functionalConnectionLine, dataProvider, schematic);
                }
                else
                {
                    ProcessConnection(executor, conn, dataProvider);
                }

                // Registered after matching, so this connection's own entries cannot be found by
                // its lookups.
                CollectPoints(change.NewObject);
            }
        }

        /// <summary>
        /// Joins pins at the connection's junctions and pins on its segments. It joins bus-entry
        /// endpoints on bus segments, and net labels and directive objects on any segment. Pin and
        /// bus-entry connects are gathered and run after all surface queries for this connection.
        /// Label and directive connects run immediately.
        /// </summary>
        private void ProcessConnection(CommandExecutor executor, Connection connection, Func<Layer2Id, CoreObject> dataProvider)
        {
            List<Command> connectCommands = new List<Command>();

            // connect pin on the junction
            foreach (Junction junction in connection.GetUniqueJunctions())
            {
                foreach (var pin in surface.GetObjects<PinBase>(junction.Location, dataProvider))
                {
                    // On a bus, bus-entry endpoints at junctions are left to the segment pass,
                    // which joins them through the bus-entry branch.
                    if (!(connection.GetConnectionType() == ConnectionType.eBus && pin is BusEntryEndpoint))
                    {
                        if (IsConnectionAllowed(pin, connection))
                        {
                            connectCommands.Add(CommandsFactory.Instance.GetConnectCommand<PinBase, Connection>(pin.Id, connection.Id));
                        }

                        // The array entry is restored even when IsConnectionAllowed refuses the
                        // connection, because the pin is still physically present there.
                        ConnectionsArraysManager.RestoreConnectionFromPinBase(pin);
                    }
                }
            }

            foreach (Segment seg in connection.GetSegments(false))
            {
                foreach (var pinBase in surface.GetObjects<PinBase>(seg, dataProvider, true))
                {
                    // Endpoints found through segments are skipped here; only the bus branch below
                    // connects them.
                    if (pinBase is BusEntryEndpoint)
                    {
                        continue;
                    }

                    if (IsConnectionAllowed(pinBase, connection))
                    {
                        connectCommands.Add(CommandsFactory.Instance.GetConnectCommand<PinBase, Connection>(pinBase.Id, connection.Id));
                    }

                    ConnectionsArraysManager.RestoreConnectionFromPinBase(pinBase);

                    // A pin lying on the segment may start an array from the middle of the
                    // segment.
                    AnalyzeConnectionBetweenPinBaseAndSegment(pinBase, connection, seg.GetJunction1().Id, seg.GetJunction2().Id);
                }

                // connect busEntryEndpoint to wires
                if (connection.GetConnectionType() == ConnectionType.eBus)
                {
                    foreach (var busEntryEndpoint in surface.GetObjects<BusEntryEndpoint>(seg, dataProvider, false))
                    {
                        connectCommands.Add(CommandsFactory.Instance.GetConnectCommand<BusEntryEndpoint, Bus>(busEntryEndpoint.Id, connection.Id));
                    }
                }

                // connect netLabel to wires
                foreach (var netLabel in surface.GetObjects<NetLabel>(seg, dataProvider, false))
                {
                    executor.ExecuteCommand(CommandsFactory.Instance.GetConnectCommand<NetLabel, Connection>(netLabel.Id, connection.Id));
                }

                // connect directive to wires
                foreach (var directiveObject in surface.GetObjects<DirectiveObject>(seg, dataProvider, false))
                {
                    executor.ExecuteCommand(CommandsFactory.Instance.GetConnectCommand<DirectiveObject, Connection>(directiveObject.Id, connection.Id));
                }
            }

            foreach (var cmd in connectCommands)
            {
                executor.ExecuteCommand(cmd);
            }
        }

        /// <summary>
        /// Tests every functional block in the schematic against both ends of the line within
        /// ProximityDelta. The ends are tested independently, so a block touched by either end is
        /// connected.
        /// </summary>
        private void ProcessFunctionalConnectionLine(CommandExecutor executor, FunctionalConnectionLine functionalConnectionLine, Func<Layer2Id, CoreObject> dataProvider, SchematicData schematic)
        {
            foreach (var fb in schematic.GetObjectsByType<FunctionalBlock>())
            {
                if (fb.DoesPointLieOnFunctionalBlockSection(functionalConnectionLine.EndJunction1.Location, ProximityDelta))
                {
                    executor.ExecuteCommand(CommandsFactory.Instance.GetConnectCommand<FunctionalBlock, FunctionalConnectionLine>(fb.Id, functionalConnectionLine.Id));
                }

                if (fb.DoesPointLieOnFunctionalBlockSection(functionalConnectionLine.EndJunction2.Location, ProximityDelta))
                {
                    executor.ExecuteCommand(CommandsFactory.Instance.GetConnectCommand<FunctionalBlock, FunctionalConnectionLine>(fb.Id, functionalConnectionLine.Id));
                }
            }
        }

        /// <summary>
        /// Registers a pin base lying mid-segment as a source of a connection array. Basic entries
        /// and bus-entry endpoints never do this. Owners that are cross-sheet connectors or power
        /// objects, and non-Pin pin bases on a harness, always match. Other pin bases match only
        /// when their array type equals the connection's. The segment bounds are first moved out to
        /// the nearest manual junctions.
        /// </summary>
        private void AnalyzeConnectionBetweenPinBaseAndSegment(PinBase pinBase, Connection connection, Layer2Id segmentJunction1Id, Layer2Id segmentJunction2Id)
        {
            if (pinBase is BasicEntry or BusEntryEndpoint)
            {
                return;
            }

            bool connTypeIsMatchingWithPinType;
            // connArrayType is assigned only in the else branch and is not read outside it.
            ConnectionsArrayType connArrayType;

            var owner = pinBase.OwnerObject;
            if (owner is CrossSheetConnector or PowerObject ||
                (pinBase is not Pin && connection is SignalHarness))
            {
                connTypeIsMatchingWithPinType = true;
            }
            else
            {
                ConnectionsArrayType pinBaseArrayType = ConnectionsArraysManagerUtils.DefineType(pinBase, null, out _);
                connArrayType = ConnectionsArraysManagerUtils.DefineType(connection);
                connTypeIsMatchingWithPinType = pinBaseArrayType == connArrayType;
            }

            if (connTypeIsMatchingWithPinType &&
                TryGetSegmentJunctionToUse(connection, segmentJunction1Id, true, out var firstJunction) &&
                TryGetSegmentJunctionToUse(connection, segmentJunction2Id, false, out var secondJunction))
            {
                ConnectionsArraysManager.AddOrUpdateConnectionsFromTheMiddleOfConnectionSegment(connection, firstJunction.Id, secondJunction.Id, pinBase.Location, pinBase.Id);
            }
        }

        /// <summary>
        /// Walks from the given junction toward the segment's outer end until the junction is not
        /// an auto junction: backward for the first end, forward for the second. For example, on
        /// J1–A1–A2–J2, where A1 and A2 are auto, starting at A1 gives J1 and starting at A2 gives
        /// J2. Returns false when the walk ends on null.
        /// </summary>
        private bool TryGetSegmentJunctionToUse(Connection connection, Layer2Id segmentJunctionId, bool isFirstJunction, out Junction segmentJunctionToUse)
        {
            segmentJunctionToUse = connection.GetJunction(segmentJunctionId);

            while (segmentJunctionToUse is AutoJunction)
            {
                segmentJunctionToUse = isFirstJunction ? connection.GetJunctionPreviousTo(segmentJunctionToUse.Id) : connection.GetJunctionNextTo(segmentJunctionToUse.Id);
            }

            return segmentJunctionToUse != null;
        }

        /// <summary>
        /// Treats a manual junction of one connection that lies on another connection's segment as
        /// a tap point for a connection array. Both connections must have the same array type, and
        /// the segment bounds are widened to the nearest manual junctions.
        /// </summary>
        private void AnalyzeConnectionBetweenJunctionAndSegment(Connection junctionConnection, Layer2Id connectingJunctionId, Connection segmentConnection, Layer2Id segmentJunction1Id, Layer2Id segmentJunction2Id)
        {
            Junction connectingJunction = junctionConnection.GetJunction(connectingJunctionId);
            // If it's not a manual junction the connection array processing isn't relevant
            if (connectingJunction is null or AutoJunction)
            {
                return;
            }

            var junctionArrayType = ConnectionsArraysManagerUtils.DefineType(junctionConnection);
            var segmentArrayType = ConnectionsArraysManagerUtils.DefineType(segmentConnection);

            if (junctionArrayType == segmentArrayType &&
                TryGetSegmentJunctionToUse(segmentConnection, segmentJunction1Id, true, out var firstJunction) &&
                TryGetSegmentJunctionToUse(segmentConnection, segmentJunction2Id, false, out var secondJunction))
            {
                ConnectionsArraysManager.AddOrUpdateConnectionsFromTheMiddleOfConnectionSegment(segmentConnection, firstJunction.Id, secondJunction.Id, connectingJunction.Location, junctionConnection.Id);
            }
        }

        /// <summary>
        /// Connects each changed, predicate-accepted label to every connection whose section passes
        /// through its location, then registers the label.
        /// </summary>
        private void ProcessNetLabels(CommandExecutor executor, Func<Layer2Id, bool> connectPredicate)
        {
            var changes = executor.GetChanges<NetLabel>(chg => !chg.IsDeleted && connectPredicate(chg.Id));
            foreach (var change in changes)
            {
                NetLabel newLabel = change.NewObject;
                Func<Layer2Id, CoreObject> dataProvider = executor.GetDataProviderMethod();

                foreach (var item in surface.GetSections<Connection>(newLabel.Location, dataProvider, false))
                {
                    Command cmd = CommandsFactory.Instance.GetConnectCommand<NetLabel, Connection>(newLabel.Id, item.Item1.Id);
                    executor.ExecuteCommand(cmd);
                }

                CollectPoints(change.NewObject);
            }
        }

        /// <summary>
        /// Follows the same pattern as ProcessNetLabels for directive objects: section matches
        /// only, then registration.
        /// </summary>
        private void ProcessDirectiveObjects(CommandExecutor executor, Func<Layer2Id, bool> connectPredicate)
        {
            var changes = executor.GetChanges<DirectiveObject>(chg => !chg.IsDeleted && connectPredicate(chg.Id));
            foreach (var change in changes)
            {
                DirectiveObject directive = change.NewObject;

                foreach (var item in surface.GetSections<Connection>(directive.Location, executor.GetDataProviderMethod(), false))
                {
                    Command cmd = CommandsFactory.Instance.GetConnectCommand<DirectiveObject, Connection>(directive.Id, item.Item1.Id);
                    executor.ExecuteCommand(cmd);
                }

                CollectPoints(change.NewObject);
            }
        }

        /// <summary>
        /// Keeps blanket membership current in two directions. Changed objects are checked against
        /// every blanket, and changed blankets are checked against every object. Both sets combine
        /// executor changes with unchanged schematic objects. Connection changes are not filtered
        /// by the predicate and can also be disconnected. Directives, parts and sheet symbols only
        /// gain links.
        /// </summary>
        private void ProcessBlankets(CommandExecutor executor, Func<Layer2Id, bool> connectPredicate, SchematicData schematic)
        {
            List<Blanket> allBlankets = GetAllBlankets(executor, schematic).ToList();
            // With no blankets anywhere, every check below would be empty, so the method returns
            // early.
            if (allBlankets.Count == 0)
            {
                return;
            }

            Func<Layer2Id, CoreObject> dataProvider = executor.GetDataProviderMethod();

            var connChanges = executor.GetChanges<Connection>(chg => !chg.IsDeleted);
            foreach (var connChg in connChanges)
            {
                Connection conn = connChg.NewObject;
                foreach (var allBlanket in allBlankets)
                {
                    if (conn.IsConnectionPartOfBlanket(allBlanket, dataProvider))
                    {
                        executor.ExecuteCommand(CommandsFactory.Instance.GetConnectCommand<Blanket, Connection>(allBlanket.Id, conn.Id));
                    }
                    else if (conn.GetBlanketsIds().Contains(allBlanket.Id))
                    {
                        executor.ExecuteCommand(CommandsFactory.Instance.GetBlanketDisconnectCommand(allBlanket.Id, Layer2Id.Empty, conn.Id, Layer2Id.Empty, Layer2Id.Empty));
                    }
                }
            }

            var directiveObjChanges = executor.GetChanges<DirectiveObject>(chg => !chg.IsDeleted && connectPredicate(chg.Id));
            foreach (var directiveObjChg in directiveObjChanges)
            {
                DirectiveObject dirObj = directiveObjChg.NewObject;
                foreach (var allBlanket in allBlankets)
                {
                    if (allBlanket.DoesPointLieOnBlanketSection(dirObj.Location, ProximityDelta))
                    {
                        executor.ExecuteCommand(CommandsFactory.Instance.GetConnectCommand<Blanket, DirectiveObject>(allBlanket.Id, dirObj.Id));
                    }
                }
            }

            // Only Part changes are checked here; other PartBase kinds apart from sheet symbols
            // are not tested.
            var partChanges = executor.GetChanges<Part>(chg => !chg.IsDeleted && connectPredicate(chg.Id));
            foreach (var partChg in partChanges)
            {
                Part part = partChg.NewObject;
                foreach (var allBlanket in allBlankets)
                {
                    if (part.IsPartBasePartOfBlanket(allBlanket))
                    {
                        executor.ExecuteCommand(CommandsFactory.Instance.GetConnectCommand<Blanket, Part>(allBlanket.Id, part.Id));
                    }
                }
            }

            var sheetSymbolChanges = executor.GetChanges<SheetSymbol>(chg => !chg.IsDeleted && connectPredicate(chg.Id));
            foreach (var sheetSymbolChg in sheetSymbolChanges)
            {
                SheetSymbol sheetSymbol = sheetSymbolChg.NewObject;
                foreach (var allBlanket in allBlankets)
                {
                    if (sheetSymbol.IsPartBasePartOfBlanket(allBlanket))
                    {
                        executor.ExecuteCommand(CommandsFactory.Instance.GetConnectCommand<Blanket, SheetSymbol>(allBlanket.Id, sheetSymbol.Id));
                    }
                }
            }

            List<Connection> allConnections = null;
            List<DirectiveObject> allDirectiveObjects = null;
            List<Part> allParts = null;
            List<SheetSymbol> allSheetSymbols = null;

            // Builds the full object lists once, on the first changed blanket; if no blanket
            // changed, they are never built. allConnections being null serves as the not-yet-built
            // marker.
            void LazyInitFunc()
            {
                if (allConnections != null)
                    return;

                allConnections = GetAllObjects<Connection>(executor, schematic).ToList();
                allDirectiveObjects = GetAllObjects<DirectiveObject>(executor, schematic).ToList();
                allParts = GetAllObjects<Part>(executor, schematic).ToList();
                allSheetSymbols = GetAllSheetSymbols(executor, schematic).ToList();
            }

            var blanketChanges = executor.GetChanges<Blanket>(chg => !chg.IsDeleted && connectPredicate(chg.Id));
            foreach (var blanketChg in blanketChanges)
            {
                LazyInitFunc();
                Blanket blanket = blanketChg.NewObject;
                foreach (Connection conn in allConnections)
                {
                    if (conn.IsConnectionPartOfBlanket(blanket, dataProvider))
                    {
                        executor.ExecuteCommand(CommandsFactory.Instance.GetConnectCommand<Blanket, Connection>(blanket.Id, conn.Id));
                    }
                }

                foreach (var directiveObj in allDirectiveObjects)
                {
                    if (blanket.DoesPointLieOnBlanketSection(directiveObj.Location, ProximityDelta))
                    {
                        executor.ExecuteCommand(CommandsFactory.Instance.GetConnectCommand<Blanket, DirectiveObject>(blanket.Id, directiveObj.Id));
                    }
                }

                foreach (var part in allParts)
                {
                    if (part.IsPartBasePartOfBlanket(blanket))
                    {
                        executor.ExecuteCommand(CommandsFactory.Instance.GetConnectCommand<Blanket, Part>(blanket.Id, part.Id));
                    }
                }

                foreach (var sheetSymbol in allSheetSymbols)
                {
                    if (sheetSymbol.IsPartBasePartOfBlanket(blanket))
                    {
                        executor.ExecuteCommand(CommandsFactory.Instance.GetConnectCommand<Blanket, SheetSymbol>(blanket.Id, sheetSymbol.Id));
                    }
                }
            }
        }

        /// <summary>
        /// Connects each changed, predicate-accepted functional block to every functional
        /// connection line, changed or unchanged, with an end on its outline.
        /// ProcessFunctionalConnectionLine covers the opposite case of a changed line meeting
        /// schematic blocks.
        /// </summary>
        private void ProcessFunctionalBlocks(CommandExecutor executor, Func<Layer2Id, bool> connectPredicate, SchematicData schematic)
        {
            // Handle FunctionalConnectionLine and FunctionalBlock connections
            var fbChanges = executor.GetChanges<FunctionalBlock>(chg => !chg.IsDeleted && connectPredicate(chg.Id));
            foreach (var fbChange in fbChanges)
            {
                FunctionalBlock fb = fbChange.NewObject;
                // GetAllObjects is a lazy iterator, so the line set is rebuilt from the executor
                // and schematic for each changed block.
                foreach (FunctionalConnectionLine functionalConnectionLine in GetAllObjects<FunctionalConnectionLine>(executor, schematic))
                {
                    if (fb.DoesPointLieOnFunctionalBlockSection(functionalConnectionLine.EndJunction1.Location, ProximityDelta))
                    {
                        executor.ExecuteCommand(CommandsFactory.Instance.GetConnectCommand<FunctionalBlock, FunctionalConnectionLine>(fb.Id, functionalConnectionLine.Id));
                    }

                    if (fb.DoesPointLieOnFunctionalBlockSection(functionalConnectionLine.EndJunction2.Location, ProximityDelta))
                    {
                        executor.ExecuteCommand(CommandsFactory.Instance.GetConnectCommand<FunctionalBlock, FunctionalConnectionLine>(fb.Id, functionalConnectionLine.Id));
                    }
                }
            }
        }

        /// <summary>
        /// Returns the current blankets: changed ones in their new form, followed by unchanged ones
        /// from the schematic.
        /// </summary>
        private IEnumerable<Blanket> GetAllBlankets(CommandExecutor executor, SchematicData schematic)
        {
            var dataBlankets = schematic.GetBlankets();
            return GetAllObjects(executor, dataBlankets);
        }

        private IEnumerable<T> GetAllObjects<T>(CommandExecutor executor, SchematicData schematic) where T : SchematicObject
        {
            var objectsOfTypeT = schematic.GetObjectsByType<T>();

            return GetAllObjects(executor, objectsOfTypeT);
        }

        private IEnumerable<SheetSymbol> GetAllSheetSymbols(CommandExecutor executor, SchematicData schematic)
        {
            var sheetSymbols = schematic.GetSheetSymbols();

            return GetAllObjects(executor, sheetSymbols);
        }

        /// <summary>
        /// Merges the two sources so that each object appears at most once in its current form.
        /// Executor changes come first and record every changed ID, deleted ones included;
        /// schematic objects with a recorded ID are then skipped. Deleted objects therefore
        /// disappear, and updated objects appear only as their new version.
        /// </summary>
        private IEnumerable<T> GetAllObjects<T>(CommandExecutor executor, IEnumerable<T> allObjectsFromSchematic) where T : SchematicObject
        {
            HashSet<Layer2Id> objectsPresentInExecutorIds = new HashSet<Layer2Id>();

            foreach (var item in GetAllObjectsFromExecutor<T>(executor, objectsPresentInExecutorIds))
            {
                yield return item;
            }

            // Safe to read the set here because the first loop has fully run, and the set is
            // filled, before this loop starts.
            foreach (var blanket in allObjectsFromSchematic)
            {
                if (!objectsPresentInExecutorIds.Contains(blanket.Id))
                {
                    yield return blanket;
                }
            }
        }

        /// <summary>
        /// Adds each changed ID to the caller's set as a side effect while yielding only
        /// non-deleted new objects. The set is complete only once enumeration finishes.
        /// </summary>
        private IEnumerable<T> GetAllObjectsFromExecutor<T>(CommandExecutor executor, HashSet<Layer2Id> objectsPresentInExecutorIds) where T : SchematicObject
        {
            foreach (var chg in executor.GetChanges<T>(x => true))
            {
                objectsPresentInExecutorIds.Add(chg.Id);

                if (!chg.IsDeleted)
                {
                    yield return chg.NewObject;
                }
            }
        }

        /// <summary>
        /// Closes the batch opened by InitConnectingProcess and gives the arrays manager the
        /// executor to work with.
        /// </summary>
        public void FinishConnectingProcess(CommandExecutor executor)
        {
            ConnectionsArraysManager.FinishChangingProcess(executor);
        }

        public void SetDisplaySystem(TUnitSystem displaySystem)
        {
            // Schematic documents use a fixed tolerance whatever the display system is; other
            // document types take the tolerance from the unit system.
            ProximityDelta = DocumentType == TObjectId.eSchDocument ? 300000 : displaySystem.GetConnectivityTolerance();
            surface.SetProximityDelta(ProximityDelta);
        }

        public void SetSheetSize(int sheetSizeX, int sheetSizeY, TUnitSystem displaySystem, Box2 dataBox)
        {

            // The sheet size is kept when it covers the data; otherwise the data extent is
            // doubled. For example, sheetSizeX 1000 with data Max.X 1500 gives a width of 3000.
            int x = (sheetSizeX >= dataBox.Max.X ? sheetSizeX : dataBox.Max.X * 2);
            int y = (sheetSizeY >= dataBox.Max.Y ? sheetSizeY : dataBox.Max.Y * 2);

            // A new surface holds nothing, so callers must collect points again, for example
            // through ResetContent. The arrays manager is not touched here.
            surface = new SchSurfaceObjects(x, y);
            SetDisplaySystem(displaySystem);
        }

        /// <summary>
        /// Registers a whole set of objects in one array batch. Types other than the four handled
        /// are ignored. Finishing with a null executor closes the batch without any command
        /// context.
        /// </summary>
        public void CollectPoints(IEnumerable<SchematicObject> schematicObjects)
        {
            ConnectionsArraysManager.InitChangingProcess();

            foreach (var schematicObject in schematicObjects)
            {
                switch (schematicObject)
                {
                    case Connection connection:
                        CollectPoints(connection);
                        break;
                    case PartBase part:
                        CollectPoints(part);
                        break;
                    case NetLabel netLabel:
                        CollectPoints(netLabel);
                        break;
                    case DirectiveObject directiveObject:
                        CollectPoints(directiveObject);
                        break;
                    default:
                        continue;
                }
            }

            ConnectionsArraysManager.FinishChangingProcess(null);
        }

        /// <summary>
        /// Clears the surface and all arrays before collecting again, so no entries from the
        /// previous content remain.
        /// </summary>
        public void ResetContent(IEnumerable<SchematicObject> schematicObjects)
        {
            surface.Clear();
            ConnectionsArraysManager.ClearArrays();
            CollectPoints(schematicObjects);
        }

        /// <summary>
        /// Returns true at the first segment that has a pin base on it, or a connection of the same
        /// kind (net, bus or signal harness) on it. Lookups resolve IDs through the schematic
        /// directly rather than through an executor, and the surface must already be filled for the
        /// result to mean anything.
        /// </summary>
        public bool IsSchematicOfOldKind(SchematicData schematic)
        {
            Func<Layer2Id, CoreObject> dataProvider = schematic.GetCoreObject;

            foreach (Connection conn in schematic.GetObjectsByType<Connection>())
            {
                foreach (Segment seg in conn.GetSegments(false))
                {
                    if (surface.GetObjects<PinBase>(seg, dataProvider, true).Any())
                    {
                        return true;
                    }

                    switch (conn.GetConnectionType())
                    {
                        case ConnectionType.eNet:
                            if (surface.GetObjects<Net>(seg, dataProvider, true).Any())
                            {
                                return true;
                            }

                            break;
                        case ConnectionType.eBus:
                            if (surface.GetObjects<Bus>(seg, dataProvider, true).Any())
                            {
                                return true;
                            }

                            break;
                        case ConnectionType.eSignalHarness:
                            if (surface.GetObjects<SignalHarness>(seg, dataProvider, true).Any())
                            {
                                return true;
                            }

                            break;
                        default:
                            break;
                    }
                }
            }

            return false;
        }

        public void FinalizeScrapCompile()
        {
            // Passes true straight through to the arrays manager; nothing else happens here.
            ConnectionsArraysManager.PopulateChangesExternally(true);
        }

        /// <summary>
        /// Exposes surface lookups to callers; dataProvider resolves the stored IDs into objects.
        /// </summary>
        public IEnumerable<T> GetObjects<T>(Point location, Func<Layer2Id, CoreObject> dataProvider)
            where T : CoreObject
        {
            return surface.GetObjects<T>(location, dataProvider);
        }

        /// <summary>
        /// Copies connectivity from the model into the SchData of components, wires and functional
        /// connection lines. Each writer compares against the original and writes and invalidates
        /// only what changed.
        /// </summary>
        public void PopulateConnectionsToLayer1(CommandExecutor executor)
        {
            PopulateConnectionsFromComponents(executor);
            PopulateConnectionsFromWires(executor);
            PopulateConnectionsFromFunctionalConnectionLines(executor);
        }

        private void PopulateConnectionsFromComponents(CommandExecutor executor)
        {
            // OrgObject is null for added parts; PopulateConnectionsFromComponent allows for that.
            var components = executor.GetChanges<Part>(change => !change.IsDeleted);
            foreach (var component in components)
            {
                PopulateConnectionsFromComponent(component.OrgObject, component.NewObject);
            }
        }
        private void PopulateConnectionsFromComponent(Part orgComponent, Part newComponent)
        {
            // With no original, orgPins is null and every new pin is compared against null, so
            // each one is written.
            var orgPins = orgComponent?.GetPins(false);
            foreach (var newPin in newComponent.GetPins(false))
            {
                var newPinId = newPin.Id;
                // Pins are matched by ID, so a pin reordered within the part still finds its
                // original.
                var orgPin = orgPins?.FirstOrDefault(orgPin => orgPin.Id == newPinId);
                PopulateConnectionsFromPin(orgPin, newPin);
            }
        }
        private void PopulateConnectionsFromPin(Pin orgPin, Pin newPin)
        {
            var newPinConnectionId = newPin.GetConnectionId();
            // Writes when the pin is new or its connection ID differs. For example, a pin that
            // moves from connection A to B is written, while one still on A is skipped.
            if (orgPin is null || orgPin?.GetConnectionId() != newPinConnectionId)
            {
                newPin.SchData.ConnectedObjectUniqueId = Layer2Utils.ConvertToConnectedObjectUniqueId(newPinConnectionId);
                ((newPin.SchData.GetOwner() as ISchPin) ?? null)?.GraphicallyInvalidate();
            }
        }

        private void PopulateConnectionsFromWires(CommandExecutor executor)
        {
            var connection = executor.GetChanges<Connection>(change => !change.IsDeleted);
            foreach (var wire in connection)
            {
                PopulateConnectionsFromWire(wire.OrgObject, wire.NewObject);
            }
        }
        private void PopulateConnectionsFromWire(Connection orgConn, Connection newConn)
        {
            // Empty connections and manual junctions are not written to SchData.
            if (newConn is IConnectionEmpty or ManualJunction)
            {
                return;
            }

            var newConnSchData = newConn.SchData;
            // The junctions' PinId values are the connected-object IDs written to SchData.
            List<Layer2Id> newJunctionIds = newConn.GetJunctions().Select(j => j.PinId).ToList();
            // The comparison ignores order, so reordered junctions with the same pins cause no
            // write. A null original list never equals a real list, so added connections are
            // always written.
            if (AreLayer2IdListsEqual(orgConn?.GetJunctions().Select(j => j.PinId).ToList(), newJunctionIds))
            {
                return;
            }

            newConnSchData.ConnectedJunctionsUniqueIds = Layer2Utils.ConvertToConnectedObjectsUniqueIds(newJunctionIds);
            (newConnSchData.GetOwner() as IWire)?.GraphicallyInvalidate();
        }

        private void PopulateConnectionsFromFunctionalConnectionLines(CommandExecutor executor)
        {
            var schLines = executor.GetChanges<FunctionalConnectionLine>(change => !change.IsDeleted);
            foreach (var schLine in schLines)
            {
                PopulateConnectionsFromFunctionalConnectionLine(schLine.OrgObject, schLine.NewObject);
            }
        }
        private void PopulateConnectionsFromFunctionalConnectionLine(FunctionalConnectionLine orgConn, FunctionalConnectionLine newConn)
        {
            // IsNewLine is true when an original line exists. When it is false, the ||
            // short-circuits before orgConn is read, and both ends are written.
            var newConnSchData = newConn.SchData;
            var ConnectionWasInvalidated = false;
            var IsNewLine = orgConn != null;

            var newEnd1ConnId = newConn.EndJunction1.PinId;
            // With an original, each end is written only when its PinId changed; for example,
            // moving only end 2 to another block rewrites only EndVertex2.
            if (!IsNewLine || newEnd1ConnId != orgConn.EndJunction1.PinId)
            {
                newConnSchData.EndVertex1ConnectedObjectUniqueId = Layer2Utils.ConvertToConnectedObjectUniqueId(newConn.EndJunction1.PinId);
                ConnectionWasInvalidated = true;
            }

            var newEnd2ConnId = newConn.EndJunction2.PinId;
            if (!IsNewLine || newEnd2ConnId != orgConn.EndJunction2.PinId)
            {
                newConnSchData.EndVertex2ConnectedObjectUniqueId = Layer2Utils.ConvertToConnectedObjectUniqueId(newConn.EndJunction2.PinId);
                ConnectionWasInvalidated = true;
            }

            // A single invalidation covers a change at one end or at both.
            if (ConnectionWasInvalidated)
            {
                (newConn.SchData.GetOwner() as IWire)?.GraphicallyInvalidate();
            }
        }
    }
}
