/*
 * Applies editor actions (move, rotate, mirror, align to grid, forward changes, pin update and
 * reroute) to a selection of schematic objects by running one command per object against a shared
 * ModelEditHandler, then commits or reverts the collected changes. SetObjects must come first: it
 * builds dataObjectMap, the selected ids plus objects dragged along with them, each mapped to an
 * owner id, and every action iterates that map. After the selected objects, connectivity
 * processing decides which connections move wholesale and which pins should be disconnected, with
 * subclasses deciding details through virtual hooks. StoreChanges pushes the changes to the data
 * model updater, optionally stores them, clears the handler and records the action, while
 * RevertChanges rolls the data model back and clears the handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Collections;
using Melnotro.Sch.Base.Collections.Generic;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Misc;
using Melnotro.Sch.Base.ObjectPooling;
using Melnotro.Sch.Core.API.Data;
using Melnotro.Sch.Core.Commands.Layer1Related;
using Melnotro.Sch.Core.Commands;
using Melnotro.Sch.Core.Conversion;
using Melnotro.Sch.Core.Creation;
using Melnotro.Sch.Core.Debug.Recorder;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.DesignUtils;
using Melnotro.Sch.Core.Editor.ObjectEditors;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.Core.InteractiveRouting;
using Melnotro.Sch.Core.Manager;
using Melnotro.Sch.Core.MASDriver.SchematicAnnotator;
using Melnotro.Sch.Core.MultiChannel;
using Melnotro.Sch.Core.Operation;
using Melnotro.Sch.Core.Query;
using Melnotro.Sch.Core.Topology;
using Melnotro.Sch.Core.UI;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.DataModel.Editor;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.Model;
using Melnotro.Sch.DataModel.Utils.Comparing;
using Melnotro.Sch.DataModel.Xdc.Data;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Extensions;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Editor;
using Melnotro.Sch.Layer2Base.Editor.Interfaces;
using Melnotro.Sch.Layer2Base.Extensions;
using Melnotro.Sch.Privates.Core;

namespace Melnotro.Sch.Core.Editor
{
    /// <summary>
    /// Subclasses must supply the editor base members not implemented here, and may override
    /// DisconnectPins and ProcessFullyConnected; the flow from selection to stored changes is fixed
    /// in this class.
    /// </summary>
    public abstract class SchCommandManager: BaseCommandManager
    {
        /// <summary>
        /// Collects every command's edits against the schematic data; created once in the
        /// constructor and emptied, not replaced, by CancelChanges in StoreChanges and
        /// RevertChanges.
        /// </summary>
        protected ModelEditHandler ChangeHandler { get; }

        /// <summary>
        /// Describes the current action for the recorder; only the first action that sets it after
        /// the last store is kept, later moves add to it through Move, and StoreChanges resets it
        /// to null.
        /// </summary>
        private ActionState? recordState;
        /// <summary>
        /// Accumulates every recorded state across stores so the recorder receives the whole
        /// sequence along with the latest entry.
        /// </summary>
        private readonly ActionMultipleState actionMultipleState = new ActionMultipleState();

        /// <summary>
        /// Keys are the ids each action processes; the value is the owner container id for a
        /// selected object not found in the schematic data, Layer2Id.Empty otherwise. Rebuilt on
        /// every SetObjects.
        /// </summary>
        private Dictionary<Layer2Id, Layer2Id> dataObjectMap = new Dictionary<Layer2Id, Layer2Id>();
        /// <summary>
        /// Owner container id to the selected objects it holds, filled together with dataObjectMap
        /// and handed to the data model updater.
        /// </summary>
        private MultiMapFast<Layer2Id, Layer2Id> ownerToObjects = new MultiMapFast<Layer2Id, Layer2Id>();

        /// <summary>
        /// Lets connectivity processing and subclass hooks tell actions apart; Mirror and
        /// AlignToGrid skip connectivity processing entirely.
        /// </summary>
        protected enum EditorActionType
        {
            Move,
            Rotate,
            Mirror,
            AlignToGrid,
            ForwardChanges,
            UpdatePinsAndReroute
        }

        private readonly SchematicBuilder schematicBuilder;
        private readonly SchDataModelUpdater? dataModelUpdater;
        /// <summary>
        /// When true, StoreChanges also stores the handler's changes through StoreL2Changes before
        /// they are cancelled.
        /// </summary>
        private readonly bool modifyConnectivityState;

        protected SchCommandManager(SchematicBuilder schematicBuilder, SchDataModelUpdater? dataModelUpdater, bool modifyConnectivityState)
        {
            this.schematicBuilder = schematicBuilder;
            this.dataModelUpdater = dataModelUpdater;
            this.modifyConnectivityState = modifyConnectivityState;

            var schematicData = schematicBuilder.GetSchematicData();
            // The handler edits the same schematic data the builder returns and uses its id
            // generator.
            this.ChangeHandler = new ModelEditHandler(schematicData, schematicData.IdGenerator, null);
        }

        public override void SetObjects(IReadOnlyList<RT_SchDataModel.ISchDataObject> dataObjects)
        {
            base.SetObjects(dataObjects);

            // Must follow base.SetObjects, since GetObjects returns the list just set.
            this.dataObjectMap = PreProcessMovedObjects(GetObjects());
        }

        private string StringifyObjectIds()
        {
            // Lists map keys, so logs and records also name the dragged-along objects added in
            // PreProcessMovedObjects.
            return String.Join(",", this.dataObjectMap.Keys);
        }

        public override void Move(int dx, int dy)
        {
            string ids = StringifyObjectIds();

            Logger.Info("Command Move {0} ({1}, {2})", ids, dx, dy);

            // Commands run before the record is touched; every move before the next store goes to
            // the one ActionState created on the first call.
            Execute((id, ownerId) => new MoveObject(id, ownerId, dx, dy), EditorActionType.Move);
            (recordState ?? (recordState = new ActionState("MOVE", ids))).Move(dx, dy);
        }

        public override void Rotate(rt_basic.TLocation center, Rt_Schematic.TRotationBy90 rotation)
        {
            var gotCenter = center.ToPoint();

            var ids = StringifyObjectIds();

            Logger.Info("Command Rotate {0} ({1},{2}), {3}", ids, center.X, center.Y, rotation);

            Execute((id, ownerId) => new RotateObject(id, ownerId, gotCenter, rotation), EditorActionType.Rotate);

            // A rotate after a move in the same edit keeps the move's record; only the first
            // action is recorded.
            if (recordState == null)
            {
                recordState = new ActionStateRotation("ROTATE", ids, gotCenter, rotation);
            }
        }

        public override void Mirror(rt_basic.TLocation axis)
        {
            Logger.Info("Command Mirror {0} ({1},{2})", StringifyObjectIds(), axis.X, axis.Y);

            var axisPoint = axis.ToPoint();

            // A mirror sets no record state.
            Execute((id, ownerId) => new MirrorObject(id, ownerId, axisPoint), EditorActionType.Mirror);
        }

        public override void AlignToGrid()
        {
            var ids = StringifyObjectIds();
            Logger.Info("Command AlignToGrid {0}", ids);

            var sch = this.schematicBuilder.GetSchematicData();
            // With the snap grid off, nothing is executed or recorded.
            if (!sch.SnapGridOn)
            {
                return;
            }

            Execute((id, ownerId) => new AlignToGridCanvasObject(id, ownerId, sch.SnapGridSize), EditorActionType.AlignToGrid);
            if (recordState == null)
            {
                recordState = new ActionState("ALIGNGRID", ids);
            }
        }

        public override void ForwardChanges(SCHInterfaces.IGraphicalObject argObject)
        {
            Logger.Info("Command Forward changes {0}", StringifyObjectIds());

            // The owner id is ignored; every key is forwarded to argObject.
            Execute((id, ownerId) => new ForwardSchDataToEntryContainer(id, argObject), EditorActionType.ForwardChanges);
        }

        public override void UpdatePinsAndReroute()
        {
            Logger.Info("Command Update Pins And Reroute {0}", StringifyObjectIds());

            // Like ForwardChanges, this creates no record state.
            Execute((id, ownerId) => new UpdatePinsForReroute(id), EditorActionType.UpdatePinsAndReroute);
        }

        /// <summary>
        /// Collect changes outside of the editor for the selected objects
        /// </summary>
        private Dictionary<Layer2Id, Layer2Id> PreProcessMovedObjects(IReadOnlyList<RT_SchDataModel.ISchDataObject> dataObjects)
        {
            // Null entries are skipped. Extra objects added here map to Layer2Id.Empty, and
            // whichever write happens last for an id sets its value.
            var result = new Dictionary<Layer2Id, Layer2Id>();

            // Rebuilt together with the map it mirrors.
            ownerToObjects.Clear();

            // The pooled pin list is returned when the using scope ends.
            var pins = SchematicObjectPool.GetList<PinBase>();
            using var _ = ListReturnScope.For(pins);

            var schematicData = this.schematicBuilder.GetSchematicData();
            foreach (var selectedObject in dataObjects.Where(dataObject => dataObject != null))
            {
                var selectedObjectId = new Layer2Id(selectedObject.GetUniqueId());
                var selectedSchObject = schematicData.GetObject(selectedObjectId);

                switch (selectedSchObject)
                {
                    // A connection with exactly one connected pin: that pin's owner, if it is a
                    // power object, port or cross-sheet connector, is added so it moves with the
                    // connection.
                    case Connection connection:
                        // For Power, CrossSheets and Ports then the moving pin should also moved
                        if (connection.GetConnectedPinsCount() == 1)
                        {
                            // Collect connected pins for the connection
                            pins.Clear();
                            connection.CollectConnectedPins(schematicData.CoreObjectProvider, pins);

                            // Move parent objects of connected pins
                            // e.g: Power, CrossSheets and Ports
                            foreach (var connectedPin in pins)
                            {
                                var owner = connectedPin.OwnerObject;
                                if (owner is PowerObject or Port or CrossSheetConnector)
                                {
                                    result[owner.Id] = Layer2Id.Empty;
                                }
                            }
                        }

                        break;
                    // For a part, the directives of each connected connection that is a NetEmpty
                    // are added, so net parameters and designators follow the part.
                    case PartBase partBase:
                        // For every directive object of every connected connection
                        // e.g: Net parameters & Net designators
                        // The parameter and designator should be moved with the parent object
                        foreach (var connectionId in partBase.GetConnectedConnectionsIds())
                        {
                            if (schematicData.GetObject(connectionId) is not NetEmpty net)
                            {
                                continue;
                            }

                            foreach (var directiveId in net.GetDirectiveObjectsIds())
                            {
                                result[directiveId] = Layer2Id.Empty;
                            }
                        }

                        break;
                }

                var ownerObjectId = Layer2Id.Empty;

                // Objects unknown to the schematic data but held by an owner container are keyed
                // to that owner for the updater.
                if (selectedSchObject == null && selectedObject.GetOwnerContainer() != null)
                {
                    ownerObjectId = new Layer2Id(selectedObject.GetOwnerContainer().GetUniqueId());
                    this.ownerToObjects.Add(ownerObjectId, selectedObjectId);
                }

                result[selectedObjectId] = ownerObjectId;
            }

            return result;
        }

        private void ProcessConnectivity(Func<Layer2Id, Layer2Id, Command> commandFunc, EditorActionType actionType)
        {
            // Mirror and align to grid touch only the mapped objects, never their connections.
            if (actionType is EditorActionType.Mirror or EditorActionType.AlignToGrid)
            {
                return;
            }

            var connectionGroups = CollectConnectionsToModify();

            // Selected connections were already handled by Execute, so they are removed to avoid
            // applying the command twice.
            connectionGroups.fullyConnected.ExceptWith(dataObjectMap.Keys);

            // Fully connected connections are transformed before the remaining pins are
            // disconnected.
            ProcessFullyConnected(commandFunc, connectionGroups.fullyConnected, actionType);
            DisconnectPins(connectionGroups.toDisconnect, actionType);
        }

        /// <summary>
        /// Does nothing here; subclasses decide how to detach the collected pin ids.
        /// </summary>
        protected virtual void DisconnectPins(HashSet<Layer2Id> pinsToDisconnect, EditorActionType actionType) { }


        protected virtual void ProcessFullyConnected(
            Func<Layer2Id, Layer2Id, Command> commandFunc,
            HashSet<Layer2Id> fullyConnectedConnections,
            EditorActionType actionType
        )
        {
            // Shared across connections so a label or directive reached through several
            // connections is transformed once.
            var directivesToModify = new HashSet<Layer2Id>();
            foreach (var connectionId in fullyConnectedConnections)
            {
                var command = commandFunc(connectionId, Layer2Id.Empty);
                command.Execute(this.ChangeHandler);

                // Read back after the command so the connection's current labels and directives
                // are used.
                if (this.ChangeHandler.GetObject(connectionId) is not Connection connection)
                {
                    continue;
                }

                foreach (var directiveId in connection.GetNetLabelsIds().Concat(connection.GetDirectiveObjectsIds()))
                {
                    // Selected directives were already transformed by Execute.
                    if (dataObjectMap.ContainsKey(directiveId) || !directivesToModify.Add(directiveId))
                    {
                        continue;
                    }

                    commandFunc(directiveId, Layer2Id.Empty).Execute(this.ChangeHandler);
                }
            }
        }

        /// <summary>
        /// Collect Ids of every pin which modified since last change
        /// </summary>
        /// <returns>Changed pin Ids</returns>
        protected HashSet<Layer2Id> CollectModifiedPins()
        {
            // A changed part that is itself in the map contributes all its pins; any other changed
            // part contributes only its pins in the map, e.g. a part outside the map with pins P1
            // and P2 where only P2 is mapped yields {P2}.
            var result = new HashSet<Layer2Id>();

            // Deleted parts are skipped.
            var partBaseChanges = this.ChangeHandler.GetChanges<PartBase>(
                (chg) =>
                    chg.IsDeleted == false
            );

            foreach (var partChange in partBaseChanges)
            {
                var pinIds = partChange.NewObject.GetPinsBase(false).Select(p => p.Id);
                if (dataObjectMap.ContainsKey(partChange.Id) == false)
                {
                    pinIds = pinIds.Where(dataObjectMap.ContainsKey);
                }

                result.AddRange(pinIds);
            }

            return result;
        }

        private (HashSet<Layer2Id> fullyConnected, HashSet<Layer2Id> toDisconnect) CollectConnectionsToModify()
        {
            // Returns the connections to transform along with the selection and the pin ids to
            // disconnect.
            var schData = GetSchematicData();

            var result = new HashSet<Layer2Id>();
            var alreadyDisconnected = new HashSet<Layer2Id>();

            var modifiedPins = CollectModifiedPins();
            // No changed pins means no connection needs work.
            if (modifiedPins.Count == 0)
            {
                return (result, alreadyDisconnected);
            }

            // Process changed pins to determine which of the connections should be kept connected
            var processedConnectionIds = new HashSet<Layer2Id>();
            var partBaseChanges = this.ChangeHandler.GetChanges<PartBase>(
                (chg) =>
                    chg.IsDeleted == false
            );

            foreach (var partChange in partBaseChanges)
            {
                var pins = partChange.NewObject.GetPinsBase(false);
                foreach (var pin in pins)
                {
                    // Pins without a connection, or whose connection is already in the result, are
                    // skipped.
                    if (!pin.HasConnection() || result.Contains(pin.GetConnectionId()))
                    {
                        continue;
                    }

                    if (schData.GetConnectionLink(pin.GetConnectionId()) is not { } connection)
                    {
                        continue;
                    }

                    // Pooled objects taken by GetConnectedPins are returned at the end of each
                    // pin's iteration.
                    using var scope = new PooledObjectsReturnScope();

                    bool fullyConnected;

                    if (!processedConnectionIds.Add(connection.Id))
                    {
                        // Each connection is evaluated once even when several changed pins share
                        // it; a later pin of one not fully connected only has its location checked.
                        fullyConnected = false;
                    }
                    // We got the bus and no bus entries connected
                    // Only in this case we should keep bus connected
                    else if (!connection.Is(ConnectionType.eBus)
                        || !connection.GetBusEntryEndpointsIds(schData, false).Any())
                    {
                        // No connected bus entry
                        // Determine if the connection fully connected
                        var connectedPins = connection.GetConnectedPins(schData, in scope).Select(p => p.Id);
                        // Fully connected when every pin on the connection is among the modified
                        // pins, e.g. a wire whose both end pins belong to one moved part.
                        fullyConnected = modifiedPins.IsSupersetOf(connectedPins);
                    }
                    else
                    {
                        fullyConnected = false;
                    }

                    if (fullyConnected)
                    {
                        // All connection ids of the link are added so the whole link is
                        // transformed.
                        result.AddRange(connection.GetConnectionsIds());
                    }
                    else if (!dataObjectMap.ContainsKey(pin.GetConnectionId()))
                    {
                        // A connection that is not in the map and has no point at the pin's new
                        // location has lost that pin, so the pin is marked for disconnection.
                        var cp = connection.GetConnectionPoint(pin.Location, 0);
                        if (cp == null)
                        {
                            //Disconnect pins's connection
                            alreadyDisconnected.Add(pin.Id);
                        }
                    }
                }
            }

            return (result, alreadyDisconnected);
        }

        private void Execute(Func<Layer2Id, Layer2Id, Command> commandFunc, EditorActionType actionType)
        {
            // Mapped objects run first, each with its owner id; connectivity is then worked out
            // from the changes they left in the handler.
            foreach (var pair in this.dataObjectMap)
            {
                commandFunc(pair.Key, pair.Value).Execute(this.ChangeHandler);
            }

            ProcessConnectivity(commandFunc, actionType);
        }

        public override void UpdateSchData()
        {
            // Skips the updater when no command changed anything.
            if (!ChangeHandler.GetChanges().Any())
            {
                return;
            }

            // With no updater this does nothing.
            this.dataModelUpdater?.UpdateDataModel(ChangeHandler, ownerToObjects);
        }

        public override void EnableRobots(bool enable)
        {
            // Requires a data model updater.
            this.dataModelUpdater!.EnableRobots = enable;
        }

        public override void StoreChanges()
        {
            // Changes go to the data model and robots end modifying before the handler is cleared;
            // StoreL2Changes must also run before CancelChanges or there is nothing to store.
            UpdateSchData();
            this.dataModelUpdater!.RobotsEndModify();

            if (modifyConnectivityState)
            {
                StoreL2Changes();
            }

            ChangeHandler.CancelChanges();

            if (recordState != null)
            {
                // The action joins the history before both are serialized for the recorder, then
                // is cleared so the next action starts a new record.
                actionMultipleState.Add(recordState);
                ActionRecorder.Record(recordState.Serialize(), actionMultipleState.Serialize(), this.schematicBuilder.GetSchematicData());
                recordState = null;
            }

            base.StoreChanges();
        }

        public void StoreL2Changes()
        {
            ChangeHandler.StoreChanges(true);
        }

        public override void RevertChanges()
        {
            // The data model is reverted from the handler's changes before they are discarded.
            dataModelUpdater!.RevertDataModel(ChangeHandler);
            this.dataModelUpdater.RobotsCancelModify();
            ChangeHandler.CancelChanges();

            base.RevertChanges();
        }

        /// <summary>
        /// Same check and update as UpdateSchData, but public and not overridable.
        /// </summary>
        public void UpdateDataModel()
        {
            if (!ChangeHandler.GetChanges().Any())
            {
                return;
            }

            this.dataModelUpdater?.UpdateDataModel(ChangeHandler, ownerToObjects);
        }

        /// <summary>
        /// Lookup by location, delegated to the builder for subclasses.
        /// </summary>
        protected T? FindObject<T>(Point location)
            where T: CoreObject
        {
            return schematicBuilder.FindObject<T>(location);
        }

        protected SchematicData GetSchematicData()
        {
            return this.schematicBuilder.GetSchematicData();
        }

        /// <summary>
        /// Includes the dragged-along objects, not only the selection.
        /// </summary>
        protected IEnumerable<Layer2Id> GetObjectIds()
        {
            return this.dataObjectMap.Keys;
        }
    }
}
