/*
 * Keeps a per-schematic index of wire and bus connection points, keyed by location, together with
 * reverse indexes from owner object ids and associated object ids to those points. Changes are
 * batched: InitChangingProcess opens a batch and snapshots the location maps, and the Add and
 * Restore methods only record entries while a batch is open. FinishChangingProcess reclassifies
 * pin entries, merges the batch into the indexes, sets manual-junction flags and builds
 * per-location detail tuples. The details and the snapshot are handed over under a lock to
 * PopulateChangesExternally. That method pushes them into the sheet's wire and bus connection
 * arrays and redraws objects at points that fell below three connections. It runs at once on the
 * main thread; otherwise the details wait for a later call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Collections;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Core.Editor.Commands.Helpers;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Interfaces.BaseObjects;
using Melnotro.Sch.HarnessCore.Design;
using Melnotro.Sch.Interfaces.Core;
using Melnotro.Sch.Layer2.Extensions;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Editor.Interfaces;
using NLog;
using rt_basic;
using Rt_Schematic;
using RT_SchDataModel;
using SCHInterfaces;

namespace Melnotro.Sch.Core.DesignUtils.ConnectionsArrays
{
    public class ConnectionsArraysManager : IConnectionsArraysManager
    {
        #region Constant and Static Fields
        
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Shared empty map used as the snapshot when a location map has nothing in it, so no new
        /// map is built. It is also the fallback when no snapshot exists; it is only read here.
        /// </summary>
        private static readonly MultiMap<Point, ConnectionInfo> EmptyConnectionsInLocationMap = new MultiMap<Point, ConnectionInfo>();
        
        #endregion
        
        #region Fields
        
        private readonly SchematicData schematic;
        /// <summary>
        /// Location to every connection entry at that point; wire and bus points are kept apart
        /// because they feed separate sheet arrays.
        /// </summary>
        private readonly MultiMap<Point, ConnectionInfo> wireConnectionsInLocationMap = new MultiMap<Point, ConnectionInfo>();
        private readonly MultiMap<Point, ConnectionInfo> busConnectionsInLocationMap = new MultiMap<Point, ConnectionInfo>();
        
        /// <summary>
        /// Owner id (a connection or a pin) to the entries it put into the location maps;
        /// RemoveConnectionsByOwnerObjectId uses it to find what to delete.
        /// </summary>
        private readonly MultiMap<Layer2Id, ConnectionInfo> objectIdToOwnedConnectionsMap = new MultiMap<Layer2Id, ConnectionInfo>();
        /// <summary>
        /// Associated object id to the entries that list it. An entry stays indexed while at least
        /// one associated id remains on it.
        /// </summary>
        private readonly MultiMap<Layer2Id, ConnectionInfo> objectIdToAssociatedConnectionsMap = new MultiMap<Layer2Id, ConnectionInfo>();

        /// <summary>
        /// Non-null only between InitChangingProcess and FinishChangingProcess; InChangingProcess
        /// tests this, and every recording method does nothing while it is null.
        /// </summary>
        private MultiMap<Layer2Id, ConnectionInfo> changedConnectionsMap;
        
        /// <summary>
        /// Guards the detail lists and snapshots passed from FinishChangingProcess to
        /// PopulateChangesExternally, which can run on different threads.
        /// </summary>
        private readonly object connectionsDetailsSyncObject = new object();
        /// <summary>
        /// Each tuple holds: location, number of entries there, largest point size, whether any
        /// entry is a manual junction, and a last flag that is always false here.
        /// </summary>
        private IReadOnlyList<(TLocation, int, TSize, bool, bool)> wireConnectionsDetails;
        private IReadOnlyList<(TLocation, int, TSize, bool, bool)> busConnectionsDetails;
        /// <summary>
        /// Location maps as they stood before the first batch not yet pushed to the sheet;
        /// PopulateChangesExternally resets them to null.
        /// </summary>
        private MultiMap<Point, ConnectionInfo> previousWireConnectionsInLocationMap;
        private MultiMap<Point, ConnectionInfo> previousBusConnectionsInLocationMap;
        
        #endregion
        
        #region Constructors
        
        public ConnectionsArraysManager(SchematicData schematic)
        {
            this.schematic = schematic;
        }
        
        #endregion

        #region Methods
        
        /// <summary>
        /// Calling this again before FinishChangingProcess discards the changes recorded so far.
        /// </summary>
        public void InitChangingProcess()
        {
            changedConnectionsMap = new MultiMap<Layer2Id, ConnectionInfo>();

            lock (connectionsDetailsSyncObject)
            {
                // The snapshot is taken only if the previous one was consumed. When several
                // batches finish before population, the comparison is therefore against the state
                // before the first of them.
                if (previousWireConnectionsInLocationMap == null && previousBusConnectionsInLocationMap == null)
                {
                    previousWireConnectionsInLocationMap = wireConnectionsInLocationMap.Count == 0
                        ? EmptyConnectionsInLocationMap
                        : new MultiMap<Point, ConnectionInfo>(wireConnectionsInLocationMap);
                    previousBusConnectionsInLocationMap = busConnectionsInLocationMap.Count == 0
                        ? EmptyConnectionsInLocationMap
                        : new MultiMap<Point, ConnectionInfo>(busConnectionsInLocationMap);
                }
            }
        }
        
        /// <summary>
        /// Records both end points of each segment between consecutive junctions, all owned by the
        /// connection. Example: junctions A, B, C give segment "A&amp;B" with points at A and B,
        /// and segment "B&amp;C" with points at B and C. AddIfNotExists skips entries already
        /// recorded. Empty connections and manual junctions are ignored.
        /// </summary>
        public void AddConnectionsFromConnectionJunctions(Connection connection)
        {
            if (!InChangingProcess() || connection is IConnectionEmpty || connection is ManualJunction)
            {
                return;
            }

            CollectConnectionsDetails(connection, out var ownerObjectId, out var size, out var type);

            Junction previousJunction = null;
            
            // Auto junctions are included, so they also split the connection into segments.
            foreach (Junction junction in connection.GetJunctionsWithoutConsecutiveDuplicates(ignoreAutoJunctions: false))
            {
                if (previousJunction != null)
                {
                    var ownerSegmentId = GetOwnerSegmentId(previousJunction.Id, junction.Id);
                    
                    changedConnectionsMap.AddIfNotExists(
                        ownerObjectId,
                        new ConnectionInfo(previousJunction.Location, ownerObjectId, ConnectionInfoOwnerObjectType.eConnection,
                            isFirstOccurrence: true, ownerSegmentId, size, type),
                        out _);

                    changedConnectionsMap.AddIfNotExists(
                        ownerObjectId,
                        new ConnectionInfo(junction.Location, ownerObjectId, ConnectionInfoOwnerObjectType.eConnection,
                            isFirstOccurrence: true, ownerSegmentId, size, type),
                        out _);
                }

                previousJunction = junction;
            }
        }

        /// <summary>
        /// Records a point lying inside segment J1-J2 as two entries at the same location. They
        /// differ only in isFirstOccurrence, and each carries the associated object id.
        /// </summary>
        public void AddOrUpdateConnectionsFromTheMiddleOfConnectionSegment(Connection connection,
            Layer2Id segmentJunction1Id, Layer2Id segmentJunction2Id, Point location, Layer2Id associatedObjectId)
        {
            if (!InChangingProcess())
            {
                return;
            }

            CollectConnectionsDetails(connection, out var ownerObjectId, out var size, out var type);

            var ownerSegmentId = GetOwnerSegmentId(segmentJunction1Id, segmentJunction2Id);
            
            AddOrUpdateConnectionFromTheMiddleOfConnectionSegment(
                ownerObjectId,
                new ConnectionInfo(location, ownerObjectId, ConnectionInfoOwnerObjectType.eConnection,
                    isFirstOccurrence: true, ownerSegmentId, size, type),
                associatedObjectId);

            AddOrUpdateConnectionFromTheMiddleOfConnectionSegment(
                ownerObjectId,
                new ConnectionInfo(location, ownerObjectId, ConnectionInfoOwnerObjectType.eConnection,
                    isFirstOccurrence: false, ownerSegmentId, size, type),
                associatedObjectId);
        }

        private void CollectConnectionsDetails(Connection connection, out Layer2Id ownerObjectId, out TSize size,
            out ConnectionsArrayType type)
        {
            ownerObjectId = connection.Id;
            size = connection.ConnectionPointSize;
            type = ConnectionsArraysManagerUtils.DefineType(connection);
        }

        /// <summary>
        /// Builds the segment id from the two junction ids, e.g. J1 and J2 give "J1&amp;J2". Order
        /// matters, so the pair passed in reverse gives a different id.
        /// </summary>
        private Layer2Id GetOwnerSegmentId(Layer2Id segmentJunction1Id, Layer2Id segmentJunction2Id)
        {
            return new Layer2Id($"{segmentJunction1Id}&{segmentJunction2Id}");
        }
        
        /// <summary>
        /// If an equal entry is already in the batch, the associated id goes onto that existing
        /// instance. Repeated calls for the same point therefore gather all ids on one entry.
        /// </summary>
        private void AddOrUpdateConnectionFromTheMiddleOfConnectionSegment(Layer2Id ownerObjectId, ConnectionInfo changedConnection, Layer2Id associatedObjectId)
        {
            if (!changedConnectionsMap.AddIfNotExists(ownerObjectId, changedConnection, out var existingConnectionIndex))
            {
                changedConnection = changedConnectionsMap[ownerObjectId][existingConnectionIndex];
            }
            
            changedConnection.AddAssociatedObjectId(associatedObjectId);
        }
        
        /// <summary>
        /// Bus entry endpoints are skipped. The entry has no size or type arguments; AdjustChanges
        /// later re-derives the type of wire-typed pin entries.
        /// </summary>
        public void AddConnectionFromPinBase(PinBase pinBase)
        {
            if (!InChangingProcess() || pinBase is BusEntryEndpoint)
            {
                return;
            }

            var ownerObjectId = pinBase.Id;
            
            changedConnectionsMap.AddIfNotExists(
                ownerObjectId,
                new ConnectionInfo(pinBase.Location, ownerObjectId, ConnectionInfoOwnerObjectType.ePinBase),
                out _);
        }
        
        /// <summary>
        /// Drops every indexed entry the pin owns, then records it again in the batch. Both steps
        /// do nothing outside a batch.
        /// </summary>
        public void RestoreConnectionFromPinBase(PinBase pinBase)
        {
            RemoveConnectionsByOwnerObjectId(pinBase.Id);
            AddConnectionFromPinBase(pinBase);
        }
        
        /// <summary>
        /// Unlike the Add methods, this edits the indexes at once rather than through the batch.
        /// The owned list is taken out by TryRemove, and each of its entries is removed from its
        /// location map and from every associated-id list.
        /// </summary>
        public void RemoveConnectionsByOwnerObjectId(Layer2Id ownerObjectId)
        {
            if (!InChangingProcess() || !objectIdToOwnedConnectionsMap.TryRemove(ownerObjectId, out var connections))
            {
                return;
            }

            foreach (var connection in connections)
            {
                switch (connection.Type)
                {
                    case ConnectionsArrayType.eWire:
                        wireConnectionsInLocationMap.Remove(connection.Location, connection);
                        break;
                    case ConnectionsArrayType.eBus:
                        busConnectionsInLocationMap.Remove(connection.Location, connection);
                        break;
                    default:
                        Logger.Error("ConnectionInfo without a correctly defined type detected in the ConnectionsArraysManager.");
                        break;
                }

                foreach (var associatedObjectId in connection.GetAssociatedObjectsIds())
                {
                    objectIdToAssociatedConnectionsMap.Remove(associatedObjectId, connection);
                }
            }
        }
        
        /// <summary>
        /// Strips the id from each entry that lists it. Entries still holding another associated id
        /// stay indexed. Entries left with none are removed from the location and owner indexes. If
        /// such an entry is owned by a pin, a plain pin entry is queued in its place, so the pin is
        /// reclassified at FinishChangingProcess; connection-owned entries are just dropped.
        /// </summary>
        public void RemoveUpdateOrRestoreConnectionsByAssociatedObjectId(Layer2Id associatedObjectId)
        {
            if (!InChangingProcess() || !objectIdToAssociatedConnectionsMap.TryRemove(associatedObjectId, out var connectionsInLocation))
            {
                return;
            }

            foreach (var connection in connectionsInLocation)
            {
                connection.RemoveAssociatedObjectId(associatedObjectId);

                if (connection.HasAnyAssociatedObjects())
                {
                    continue;
                }
                
                switch (connection.Type)
                {
                    case ConnectionsArrayType.eWire:
                        wireConnectionsInLocationMap.Remove(connection.Location, connection);
                        break;
                    case ConnectionsArrayType.eBus:
                        busConnectionsInLocationMap.Remove(connection.Location, connection);
                        break;
                    default:
                        Logger.Error("ConnectionInfo without a correctly defined type detected in the ConnectionsArraysManager.");
                        break;
                }
                
                objectIdToOwnedConnectionsMap.Remove(connection.OwnerObjectId, connection);

                if (connection.OwnerObjectType == ConnectionInfoOwnerObjectType.ePinBase)
                {
                    changedConnectionsMap.AddIfNotExists(connection.OwnerObjectId,
                        new ConnectionInfo(connection.Location, connection.OwnerObjectId, ConnectionInfoOwnerObjectType.ePinBase),
                        out _);
                }
            }
        }
        
        /// <summary>
        /// The order of steps matters. Types set by AdjustChanges decide which location map an
        /// entry joins. Manual flags must be set after the merge so new entries get them. Details
        /// are built last from the final maps.
        /// </summary>
        public void FinishChangingProcess(CommandExecutor executor = null)
        {
            if (!InChangingProcess())
            {
                return;
            }

            // Uses the executor's data provider when one is given, otherwise looks objects up in
            // the schematic.
            var dataProvider = executor?.GetDataProviderMethod() ?? schematic.GetCoreObject;
            
            AdjustChanges(dataProvider);

            PopulateChangesInternally();

            UpdateIsManualJunctionStates(executor);

            RegisterConnectionsDetailsToPopulate();

            // Off the main thread the registered details stay pending until
            // PopulateChangesExternally is called with delayedPopulation.
            if (IoCProvider.Resolve<ISynchronizationContext>().IsMainThread())
            {
                PopulateChangesExternally(delayedPopulation: false);
            }
            
            // Closes the batch; later Add and Remove calls do nothing until InitChangingProcess.
            changedConnectionsMap = null;
        }

        /// <summary>
        /// Only wire-typed entries whose owner resolves to a PinBase are reclassified, so
        /// connection-owned entries keep their type.
        /// </summary>
        private void AdjustChanges(Func<Layer2Id, CoreObject> dataProvider)
        {
            // Iterates a list copy because RestoreConnectionFromPinBase below adds to
            // changedConnectionsMap during the loop.
            foreach (var previouslyChangedConnection in changedConnectionsMap.Values.SelectMany(changedConnection => changedConnection).ToList())
            {
                if (previouslyChangedConnection.Type != ConnectionsArrayType.eWire)
                {
                    continue;
                }

                var pinBase = dataProvider(previouslyChangedConnection.OwnerObjectId) as PinBase;
                
                if (pinBase == null)
                {
                    continue;
                }

                previouslyChangedConnection.Type = ConnectionsArraysManagerUtils.DefineType(pinBase, dataProvider,
                    out var associatedObjectId);

                var associatedObjectIdIsDefined = associatedObjectId != Layer2Id.Empty;
                if (associatedObjectIdIsDefined)
                {
                    previouslyChangedConnection.AddAssociatedObjectId(associatedObjectId);
                }
 
                // For a pin on a Port, the port's other pin gets the same type and associated id,
                // so both pins land in the same array. This is skipped if that pin is already in
                // the batch and will be classified on its own.
                var port = pinBase.OwnerObject as Port;
                if (port == null)
                {
                    continue;
                }

                var pinOfPort = port.GetPin1().Id == pinBase.Id ? port.GetPin2() : port.GetPin1();
                if (changedConnectionsMap.ContainsKey(pinOfPort.Id))
                {
                    continue;
                }
                
                RestoreConnectionFromPinBase(pinOfPort);

                // Takes the entry that RestoreConnectionFromPinBase has just queued for the other
                // pin.
                var connectionOfPinOfPort = changedConnectionsMap[pinOfPort.Id].First();
                connectionOfPinOfPort.Type = previouslyChangedConnection.Type;
                if (associatedObjectIdIsDefined)
                {
                    connectionOfPinOfPort.AddAssociatedObjectId(associatedObjectId);
                }
            }
        }

        /// <summary>
        /// New entries go into their location map and the owner and associated indexes. If an equal
        /// entry already sits at the location, only its associated ids are merged onto the existing
        /// instance, so the indexes keep pointing at one object. An already-present entry with no
        /// associations is dropped.
        /// </summary>
        private void PopulateChangesInternally()
        {
            foreach (var changedConnection in changedConnectionsMap.Values.SelectMany(changedConnection => changedConnection))
            {
                switch (changedConnection.Type)
                {
                    case ConnectionsArrayType.eWire:
                        if (wireConnectionsInLocationMap.AddIfNotExists(changedConnection.Location, changedConnection,
                                out var existingConnectionIndex))
                        {
                            AddToConnectionsByOwnerObjectIdMap(changedConnection);
                        }
                        else if (changedConnection.HasAnyAssociatedObjects())
                        {
                            var existingConnectionInLocation = wireConnectionsInLocationMap[changedConnection.Location][existingConnectionIndex];
                            AddAssociatedObjectsIdToExistingConnection(existingConnectionInLocation, changedConnection);
                        }
                        break;
                    case ConnectionsArrayType.eBus:
                        if (busConnectionsInLocationMap.AddIfNotExists(changedConnection.Location, changedConnection,
                                out var existingBusConnectionIndex))
                        {
                            AddToConnectionsByOwnerObjectIdMap(changedConnection);
                        }
                        else if (changedConnection.HasAnyAssociatedObjects())
                        {
                            var existingBusConnectionInLocation =
                                busConnectionsInLocationMap[changedConnection.Location][existingBusConnectionIndex];
                            AddAssociatedObjectsIdToExistingConnection(existingBusConnectionInLocation, changedConnection);
                        }
                        break;
                    default:
                        Logger.Error("ConnectionInfo without a correctly defined type detected in the ConnectionsArraysManager.");
                        break;
                }
            }
        }

        private void AddToConnectionsByOwnerObjectIdMap(ConnectionInfo changedConnection)
        {
            objectIdToOwnedConnectionsMap.Add(changedConnection.OwnerObjectId, changedConnection);
            
            AddAssociatedObjectsIdToObjectIdMap(changedConnection);
        }
        
        private void AddAssociatedObjectsIdToObjectIdMap(ConnectionInfo connection)
        {
            foreach (var associatedObjectId in connection.GetAssociatedObjectsIds())
            {
                objectIdToAssociatedConnectionsMap.Add(associatedObjectId, connection);
            }
        }

        private void AddAssociatedObjectsIdToExistingConnection(ConnectionInfo existingConnectionInLocation, ConnectionInfo changedConnection)
        {
            foreach (var associatedObjectId in changedConnection.GetAssociatedObjectsIds())
            {
                existingConnectionInLocation.AddAssociatedObjectId(associatedObjectId);
                // AddIfNotExists keeps the associated index free of duplicates for an entry that
                // already had that id.
                objectIdToAssociatedConnectionsMap.AddIfNotExists(associatedObjectId, existingConnectionInLocation, out _);
            }
        }

        /// <summary>
        /// Clears the flag at the old locations of removed or changed manual junctions, then sets
        /// it at the new locations of added or changed ones. Example: a junction moved from P to Q
        /// is cleared at P, then set at Q. Last, every other manual junction in the schematic is
        /// set again, so entries merged at its point in this batch also get the flag.
        /// </summary>
        private void UpdateIsManualJunctionStates(CommandExecutor executor)
        {
            List<Layer2Id> changedManualJunctionsIds = null;

            // Collects the ids handled from the executor's changes, without duplicates, so the
            // final loop skips them.
            void AddChangedManualJunctionId(Layer2Id changedManualJunctionId)
            {
                changedManualJunctionsIds ??= new List<Layer2Id>();

                if (!changedManualJunctionsIds.Contains(changedManualJunctionId))
                {
                    changedManualJunctionsIds.Add(changedManualJunctionId);
                }
            }

            if (executor != null)
            {
                foreach (var change in executor.GetChanges<ManualJunction>(change => !change.IsAdded))
                {
                    AddChangedManualJunctionId(change.Id);
                    UpdateIsManualJunctionStates(change.OrgObject.Location, false);
                }
                
                foreach (var change in executor.GetChanges<ManualJunction>(change => !change.IsDeleted))
                {
                    AddChangedManualJunctionId(change.Id);
                    UpdateIsManualJunctionStates(change.NewObject.Location, true);
                }
            }

            foreach (var manualJunction in schematic.GetObjectsByType<ManualJunction>())
            {
                if (changedManualJunctionsIds == null || !changedManualJunctionsIds.Contains(manualJunction.Id))
                {
                    UpdateIsManualJunctionStates(manualJunction.Location, true);
                }
            }
        }
        
        /// <summary>
        /// Only wire entries carry the manual-junction flag; bus points are left unchanged.
        /// </summary>
        private void UpdateIsManualJunctionStates(Point location, bool isManualJunction)
        {
            if (wireConnectionsInLocationMap.TryGetValue(location, out var connectionsInLocaion))
            {
                foreach (var connectionInLocation in connectionsInLocaion)
                {
                    connectionInLocation.IsManualJunction = isManualJunction;
                }
            }
        }

        /// <summary>
        /// Builds the lists outside the lock and swaps them in under it. Any details not yet pushed
        /// are replaced by the newer ones.
        /// </summary>
        private void RegisterConnectionsDetailsToPopulate()
        {
            var wireConnectionsDetails = CollectConnectionsDetailsToPopulate(wireConnectionsInLocationMap);
            var busConnectionsDetails = CollectConnectionsDetailsToPopulate(busConnectionsInLocationMap);

            lock (connectionsDetailsSyncObject)
            {
                this.wireConnectionsDetails = wireConnectionsDetails;
                this.busConnectionsDetails = busConnectionsDetails;
            }
        }

        /// <summary>
        /// Example: entries at one point with sizes eZeroSize and a larger size, and manual flags
        /// false and true, give (location, 2, larger size, true, false). Size is compared with
        /// &gt;, so larger enum values win.
        /// </summary>
        private IReadOnlyList<(TLocation, int, TSize, bool, bool)> CollectConnectionsDetailsToPopulate(MultiMap<Point, ConnectionInfo> connectionsInLocationMap)
        {
            var connectionsDetails = new List<(TLocation, int, TSize, bool, bool)>();

            foreach (var location in connectionsInLocationMap.Keys)
            {
                var tLocation = location.ToLocation();
                var connections = connectionsInLocationMap[location];
                var segmentConnectionsCount = connections.Count;
                var maxConnectionPointSize = TSize.eZeroSize;
                var isManualJunction = false;

                foreach (var connection in connections)
                {
                    if (connection.Size > maxConnectionPointSize)
                    {
                        maxConnectionPointSize = connection.Size;
                    }

                    isManualJunction |= connection.IsManualJunction;
                }
                
                connectionsDetails.Add((tLocation, segmentConnectionsCount, maxConnectionPointSize, isManualJunction, false));
            }

            return connectionsDetails;
        }

        /// <summary>
        /// If the schematic data has no sheet owner, nothing is consumed. Otherwise the pending
        /// details and snapshots are taken and cleared under the lock, so each set is pushed once
        /// and the next InitChangingProcess takes a fresh snapshot.
        /// </summary>
        public void PopulateChangesExternally(bool delayedPopulation)
        {
            var sheet = ((ISchDataObject)schematic.SchData).GetOwner() as ISheet;
            
            if (sheet == null)
            {
                return;
            }

            IReadOnlyList<(TLocation, int, TSize, bool, bool)> wireConnectionsDetails, busConnectionsDetails;

            MultiMap<Point, ConnectionInfo> previousWireConnectionsInLocationMap, previousBusConnectionsInLocationMap;
            
            lock (connectionsDetailsSyncObject)
            {
                wireConnectionsDetails = this.wireConnectionsDetails;
                busConnectionsDetails = this.busConnectionsDetails;

                previousWireConnectionsInLocationMap = this.previousWireConnectionsInLocationMap;
                previousBusConnectionsInLocationMap = this.previousBusConnectionsInLocationMap;
                    
                this.wireConnectionsDetails = null;
                this.busConnectionsDetails = null;
                this.previousWireConnectionsInLocationMap = null;
                this.previousBusConnectionsInLocationMap = null;
            }
            
            // Nothing is pushed if no details were registered since the last population; the
            // snapshots are still cleared above.
            if (wireConnectionsDetails != null && busConnectionsDetails != null)
            {
                PopulateChangesExternally((IConnectionsArrayExt)sheet.GetState_WireConnections(), wireConnectionsDetails, previousWireConnectionsInLocationMap ?? EmptyConnectionsInLocationMap);
                PopulateChangesExternally((IConnectionsArrayExt)sheet.GetState_BusConnections(), busConnectionsDetails, previousBusConnectionsInLocationMap ?? EmptyConnectionsInLocationMap);
                
                // A delayed population did not run inside the finishing command, so the whole
                // sheet is told to update.
                if (delayedPopulation)
                {
                    sheet.Notify_FullUpdate();
                }
            }
        }
        
        /// <summary>
        /// Pushes the details into the sheet's array, then redraws each object that may have lost a
        /// connection. Its graphic is found through the object's own sheet data, or its owner's.
        /// Ids whose object no longer exists are skipped.
        /// </summary>
        private void PopulateChangesExternally(IConnectionsArrayExt connectionsArray, IReadOnlyList<(TLocation, int, TSize, bool, bool)> connectionsDetails, MultiMap<Point, ConnectionInfo> previousConnectionsInLocationMap)
        {
            connectionsArray.UpdateConnections(connectionsDetails);

            foreach (var coreObjectToBeInvalidatedId in CollectCoreObjectsToBeInvalidatedIds(connectionsDetails, previousConnectionsInLocationMap))
            {
                var coreObject = schematic.GetCoreObject(coreObjectToBeInvalidatedId);
                
                if (coreObject == null)
                {
                    continue;
                }
                
                var hasSchData = coreObject as IHasSchData ?? coreObject.OwnerObject as IHasSchData;
                var graphicalObject = (hasSchData != null ? ((ISchDataObject)hasSchData.GetSchData())?.GetOwner() : null) as IGraphicalObject;

                graphicalObject?.GraphicallyInvalidate();
            }
        }

        /// <summary>
        /// Only locations present both in the new details and in the snapshot are checked; points
        /// that vanished entirely are not. Example: 3 entries before and 2 now means every previous
        /// owner at that point is returned. 2 before, or 4 now, is skipped. An empty snapshot
        /// returns nothing.
        /// </summary>
        private IEnumerable<Layer2Id> CollectCoreObjectsToBeInvalidatedIds(IReadOnlyList<(TLocation, int, TSize, bool, bool)> connectionsDetails, MultiMap<Point, ConnectionInfo> previousConnectionsInLocationMap)
        {
            if (previousConnectionsInLocationMap.Count == 0)
            {
                return Enumerable.Empty<Layer2Id>();
            }
            
            List<Layer2Id> coreObjectIdsToInvalidateDueToPotentialBreakOfSegment = null;
            
            foreach (var connectionDetails in connectionsDetails)
            {
                var location = connectionDetails.Item1.ToPoint();
                
                if (!previousConnectionsInLocationMap.TryGetValue(location, out var previousConnectionsInLocation))
                {
                    continue;
                }

                var segmentConnectionsCount = connectionDetails.Item2;
                var stillConnected = segmentConnectionsCount < 3;
                if (previousConnectionsInLocation.Count < 3 || !stillConnected)
                {
                    continue;
                }
                
                coreObjectIdsToInvalidateDueToPotentialBreakOfSegment ??= new List<Layer2Id>();

                foreach (var changedConnectionInLocation in previousConnectionsInLocation)
                {
                    var ownerObjectId = changedConnectionInLocation.OwnerObjectId;
                    if (!coreObjectIdsToInvalidateDueToPotentialBreakOfSegment.Contains(ownerObjectId))
                    {
                        coreObjectIdsToInvalidateDueToPotentialBreakOfSegment.Add(ownerObjectId);
                    }
                }
            }

            return coreObjectIdsToInvalidateDueToPotentialBreakOfSegment ?? Enumerable.Empty<Layer2Id>();
        }

        private bool InChangingProcess()
        {
            return changedConnectionsMap != null;
        }
        
        /// <summary>
        /// Clears only the four indexes. The open batch, pending details and snapshots are left as
        /// they are.
        /// </summary>
        public void ClearArrays()
        {
            wireConnectionsInLocationMap.Clear();
            busConnectionsInLocationMap.Clear();
            objectIdToOwnedConnectionsMap.Clear();
            objectIdToAssociatedConnectionsMap.Clear();
        }
        
        #endregion
    }
}
