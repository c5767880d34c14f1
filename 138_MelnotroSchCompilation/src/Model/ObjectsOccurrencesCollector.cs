/*
 * Indexes the object occurrences carried by signals, grouped by object kind and by the Layer2 id
 * of each occurrence's Value. It also maps schematic handles to the owning object and its type,
 * and maps directive objects to the global signals they appear in. CollectObjectsOccurrences takes
 * one SignalInfo per call and routes each object by its TObjectId to a per-kind dictionary. One
 * shared set drops an occurrence that equals one already stored under any kind. Handles are
 * recorded once per object id. InitIds should run after collection to initialise every stored
 * occurrence, and the getters read the indexes, giving an empty sequence for ids never collected.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.SignalCreator.Model;
using JetBrains.Annotations;
using Rt_Schematic;
using System.Linq;
using Melnotro.Sch.Base.ObjectPooling;

namespace Melnotro.Sch.Compilation.Model
{
    public class ObjectsOccurrencesCollector
    {
        private readonly ISchematicsCollection schematics;

        /// <summary>
        /// Holds every occurrence stored in any per-kind dictionary, so a given occurrence lands in
        /// at most one list. Equality is whatever ObjectInfo defines, and
        /// GetCollectedObjectOccurrenceThatMatches uses this set to hand back the stored instance.
        /// </summary>
        private readonly HashSet<ObjectInfo> collectedObjectsOccurrences = [];

        #region Objects Occurrences

        /// <summary>
        /// Wires, buses and connection lines share this index, so a lookup by id does not need the
        /// exact link type.
        /// </summary>
        private readonly Dictionary<Layer2Id, List<ObjectInfo>> connectionLinkIdToOccurrences = [];
        private readonly Dictionary<Layer2Id, List<ObjectInfo>> netLabelIdToOccurrences = [];
        private readonly Dictionary<Layer2Id, List<ObjectInfo>> crossSheetIdToOccurrences = [];
        
        /// <summary>
        /// These three use derived info types so their getters can return PortInfo, PowerObjectInfo
        /// or SheetEntryInfo without casts at the call site.
        /// </summary>
        private readonly Dictionary<Layer2Id, List<PortInfo>> portIdToOccurrences = [];
        private readonly Dictionary<Layer2Id, List<PowerObjectInfo>> powerObjectIdToOccurrences = [];
        private readonly Dictionary<Layer2Id, List<SheetEntryInfo>> sheetEntryIdToOccurrences = [];
        /// <summary>
        /// Shared by differential pair directives, parameter sets and blankets.
        /// </summary>
        private readonly Dictionary<Layer2Id, List<ObjectInfo>> directiveObjectIdToOccurrences = [];
        
        private readonly Dictionary<Layer2Id, List<ObjectInfo>> busEntryIdToOccurrences = [];
        /// <summary>
        /// Harness entries and harness connectors share this index.
        /// </summary>
        private readonly Dictionary<Layer2Id, List<ObjectInfo>> harnessEntryIdToOccurrences = [];

        #endregion

        /// <summary>
        /// Shared by both handle collectors, so each object's handles are recorded once even when
        /// many occurrences or signals reference that object.
        /// </summary>
        private readonly HashSet<Layer2Id> processedObjectsIds = new(17); // processed objects ids
        /// <summary>
        /// Handles are matched case-insensitively, so "AB" and "ab" hit the same entry. Writes use
        /// the indexer, so a later object with the same handle replaces the earlier owner.
        /// </summary>
        private readonly Dictionary<string, (Layer2Id ownerId, TObjectId type)> objectHandleToObjectDetails = new(17, StringComparer.OrdinalIgnoreCase);
        
        /// <summary>
        /// Keyed by the directive's unique id with the default case-sensitive string comparer,
        /// unlike the handle map. Entries are appended for every matching signal object without
        /// de-duplication, so a list can hold the same signal id more than once.
        /// </summary>
        private readonly Dictionary<string, List<Layer3Id>> directiveIdToGlobalSignalIds = new(17);
        
        /// <summary>
        /// The schematics collection is only read when resolving a connection link's parent
        /// schematic for its connections.
        /// </summary>
        public ObjectsOccurrencesCollector([NotNull] ISchematicsCollection schematics)
        {
            this.schematics = schematics;
        }

        #region Public

        /// <summary>
        /// Unlisted types give an empty sequence. Harness connectors are looked up in the harness
        /// entry index because collection stores them there.
        /// </summary>
        public IEnumerable<ObjectInfo> GetObjectOccurrences(
            Layer2Id objectId,
            TObjectId objectType)
        {
            return objectType switch
            {
                TObjectId.eConnectionLine or
                    TObjectId.eWire or
                    TObjectId.eBus           => GetConnectionLinkOccurrences(objectId),
                TObjectId.eNetLabel          => GetNetLabelOccurrences(objectId),
                TObjectId.eCrossSheetConnector => GetCrossSheetOccurrences(objectId),
                TObjectId.ePort              => GetPortOccurrences(objectId),
                TObjectId.ePowerObject       => GetPowerObjectOccurrences(objectId),
                TObjectId.eSheetEntry        => GetSheetEntryOccurrences(objectId),
                TObjectId.eSchDifferentialPairDirective or
                    TObjectId.eParameterSet or
                    TObjectId.eBlanket       => GetDirectiveObjectOccurrences(objectId),
                TObjectId.eBusEntry          => GetBusEntryOccurrences(objectId),
                TObjectId.eHarnessEntry or
                    TObjectId.eHarnessConnector => GetHarnessEntryOccurrences(objectId),
                _ => []
            };
        }

        /// <summary>
        /// Dispatches on the runtime type instead of a TObjectId; a single ConnectionLink arm
        /// covers wires, buses and lines because they share one index. Any other object gives an
        /// empty sequence.
        /// </summary>
        public IEnumerable<ObjectInfo> GetObjectOccurrences(CoreObject obj)
        {
            return obj switch
            {
                ConnectionLink connectionLink     => GetConnectionLinkOccurrences(connectionLink.Id),
                NetLabel netLabel                 => GetNetLabelOccurrences(netLabel.Id),
                CrossSheetConnector crossSheet    => GetCrossSheetOccurrences(crossSheet.Id),
                Port port                         => GetPortOccurrences(port.Id),
                PowerObject powerObject           => GetPowerObjectOccurrences(powerObject.Id),
                SheetEntry sheetEntry             => GetSheetEntryOccurrences(sheetEntry.Id),
                DirectiveObject directive         => GetDirectiveObjectOccurrences(directive.Id),
                BusEntry busEntry                 => GetBusEntryOccurrences(busEntry.Id),
                HarnessEntry harnessEntry         => GetHarnessEntryOccurrences(harnessEntry.Id),
                _                                 => [],
            };
        }

        public IEnumerable<ObjectInfo> GetConnectionLinkOccurrences(Layer2Id connectionLinkId)
        {
            // Returns the stored list itself, so occurrences collected later show up through a
            // reference obtained earlier.
            return connectionLinkIdToOccurrences.TryGetValue(connectionLinkId, out var list) ? list : [];
        }

        /// <summary>
        /// Lazy: enumerating while CollectObjectsOccurrences adds to these collections makes the
        /// standard enumerators throw InvalidOperationException.
        /// </summary>
        public IEnumerable<ObjectInfo> GetConnectionLinksOccurrences()
        {
            foreach (var connectionLinkOccurrences in connectionLinkIdToOccurrences.Values)
            {
                foreach (var connectionLinkOccurrence in connectionLinkOccurrences)
                {
                    yield return connectionLinkOccurrence;
                }
            }
        }

        /// <summary>
        /// A read-only view of the dictionary only; the lists inside are the live, mutable ones.
        /// </summary>
        public IReadOnlyDictionary<Layer2Id, List<ObjectInfo>> GetConnectionLinkIdToOccurrences() => connectionLinkIdToOccurrences;
        
        /// <summary>
        /// Finds the list by the occurrence's Value.Id, then does a linear Contains. An occurrence
        /// held in a different kind's index gives false here even though it is in
        /// collectedObjectsOccurrences.
        /// </summary>
        public bool IsConnectionLinkOccurrenceCollected(ObjectInfo connectionLinkOccurrence)
        {
            return connectionLinkIdToOccurrences.TryGetValue(connectionLinkOccurrence.Value.Id, out var list) &&
                   list.Contains(connectionLinkOccurrence);
        }
        
        public IEnumerable<ObjectInfo> GetNetLabelOccurrences(Layer2Id netLabelId)
        {
            return netLabelIdToOccurrences.TryGetValue(netLabelId, out var list) ? list : [];
        }

        public IEnumerable<ObjectInfo> GetNetLabelsOccurrences()
        {
            foreach (var netLabelOccurrences in netLabelIdToOccurrences.Values)
            {
                foreach (var netLabelOccurrence in netLabelOccurrences)
                {
                    yield return netLabelOccurrence;
                }
            }
        }

        public IReadOnlyDictionary<Layer2Id, List<ObjectInfo>> GetNetLabelIdToOccurrences() => netLabelIdToOccurrences;
        
        public bool IsNetLabelOccurrenceCollected(ObjectInfo netLabelOccurrence)
        {
            return netLabelIdToOccurrences.TryGetValue(netLabelOccurrence.Value.Id, out var list) &&
                   list.Contains(netLabelOccurrence);
        }
        
        
        public IEnumerable<ObjectInfo> GetCrossSheetOccurrences(Layer2Id crossSheetId)
        {
            return crossSheetIdToOccurrences.TryGetValue(crossSheetId, out var list) ? list : [];
        }

        public IEnumerable<ObjectInfo> GetCrossSheetsOccurrences()
        {
            foreach (var crossSheetOccurrences in crossSheetIdToOccurrences.Values)
            {
                foreach (var crossSheetOccurrence in crossSheetOccurrences)
                {
                    yield return crossSheetOccurrence;
                }
            }
        }

        public IReadOnlyDictionary<Layer2Id, List<ObjectInfo>> GetCrossSheetIdToOccurrences() => crossSheetIdToOccurrences;
        
        public bool IsCrossSheetOccurrenceCollected(ObjectInfo crossSheetOccurrence)
        {
            return crossSheetIdToOccurrences.TryGetValue(crossSheetOccurrence.Value.Id, out var list) &&
                   list.Contains(crossSheetOccurrence);
        }
        
        /// <summary>
        /// Typed like its index, so callers get PortInfo directly.
        /// </summary>
        public IEnumerable<PortInfo> GetPortOccurrences(Layer2Id portId)
        {
            return portIdToOccurrences.TryGetValue(portId, out var list) ? list : [];
        }

        public IEnumerable<PortInfo> GetPortsOccurrences()
        {
            foreach (var portOccurrences in portIdToOccurrences.Values)
            {
                foreach (var portOccurrence in portOccurrences)
                {
                    yield return portOccurrence;
                }
            }
        }

        public IReadOnlyDictionary<Layer2Id, List<PortInfo>> GetPortIdToOccurrences() => portIdToOccurrences;
        
        public bool IsPortOccurrenceCollected(PortInfo portOccurrence)
        {
            return portIdToOccurrences.TryGetValue(portOccurrence.Value.Id, out var list) &&
                   list.Contains(portOccurrence);
        }
        
        
        /// <summary>
        /// Returns PowerObjectInfo items straight from the typed index.
        /// </summary>
        public IEnumerable<PowerObjectInfo> GetPowerObjectOccurrences(Layer2Id powerObjectId)
        {
            return powerObjectIdToOccurrences.TryGetValue(powerObjectId, out var list) ? list : [];
        }

        public IEnumerable<PowerObjectInfo> GetPowerObjectsOccurrences()
        {
            foreach (var powerObjectOccurrences in powerObjectIdToOccurrences.Values)
            {
                foreach (var powerObjectOccurrence in powerObjectOccurrences)
                {
                    yield return powerObjectOccurrence;
                }
            }
        }

        public IReadOnlyDictionary<Layer2Id, List<PowerObjectInfo>> GetPowerObjectIdToOccurrences() => powerObjectIdToOccurrences;
        
        public bool IsPowerObjectOccurrenceCollected(PowerObjectInfo powerObjectOccurrence)
        {
            return powerObjectIdToOccurrences.TryGetValue(powerObjectOccurrence.Value.Id, out var list) &&
                   list.Contains(powerObjectOccurrence);
        }
        
        
        /// <summary>
        /// Returns SheetEntryInfo items straight from the typed index.
        /// </summary>
        public IEnumerable<SheetEntryInfo> GetSheetEntryOccurrences(Layer2Id sheetEntryId)
        {
            return sheetEntryIdToOccurrences.TryGetValue(sheetEntryId, out var list) ? list : [];
        }

        public IEnumerable<SheetEntryInfo> GetSheetEntriesOccurrences()
        {
            foreach (var sheetEntryOccurrences in sheetEntryIdToOccurrences.Values)
            {
                foreach (var sheetEntryOccurrence in sheetEntryOccurrences)
                {
                    yield return sheetEntryOccurrence;
                }
            }
        }

        public IReadOnlyDictionary<Layer2Id, List<SheetEntryInfo>> GetSheetEntryIdToOccurrences() => sheetEntryIdToOccurrences;
        
        public bool IsSheetEntryOccurrenceCollected(SheetEntryInfo sheetEntryOccurrence)
        {
            return sheetEntryIdToOccurrences.TryGetValue(sheetEntryOccurrence.Value.Id, out var list) &&
                   list.Contains(sheetEntryOccurrence);
        }
        
        
        /// <summary>
        /// Covers all three directive kinds, because they share one index.
        /// </summary>
        public IEnumerable<ObjectInfo> GetDirectiveObjectOccurrences(Layer2Id directiveObjectId)
        {
            return directiveObjectIdToOccurrences.TryGetValue(directiveObjectId, out var list) ? list : [];
        }

        public IEnumerable<ObjectInfo> GetDirectiveObjectsOccurrences()
        {
            foreach (var directiveObjectOccurrences in directiveObjectIdToOccurrences.Values)
            {
                foreach (var directiveObjectOccurrence in directiveObjectOccurrences)
                {
                    yield return directiveObjectOccurrence;
                }
            }
        }

        public IReadOnlyDictionary<Layer2Id, List<ObjectInfo>> GetDirectiveObjectIdToOccurrences() => directiveObjectIdToOccurrences;
        
        public bool IsDirectiveObjectOccurrenceCollected(ObjectInfo directiveObjectOccurrence)
        {
            return directiveObjectIdToOccurrences.TryGetValue(directiveObjectOccurrence.Value.Id, out var list) &&
                   list.Contains(directiveObjectOccurrence);
        }
        
        
        public IEnumerable<ObjectInfo> GetBusEntryOccurrences(Layer2Id busEntryId)
        {
            return busEntryIdToOccurrences.TryGetValue(busEntryId, out var list) ? list : [];
        }

        public IEnumerable<ObjectInfo> GetBusEntriesOccurrences()
        {
            foreach (var busEntryOccurrences in busEntryIdToOccurrences.Values)
            {
                foreach (var busEntryOccurrence in busEntryOccurrences)
                {
                    yield return busEntryOccurrence;
                }
            }
        }

        public IReadOnlyDictionary<Layer2Id, List<ObjectInfo>> GetBusEntryIdToOccurrences() => busEntryIdToOccurrences;
        
        public bool IsBusEntryOccurrenceCollected(ObjectInfo busEntryOccurrence)
        {
            return busEntryIdToOccurrences.TryGetValue(busEntryOccurrence.Value.Id, out var list) &&
                   list.Contains(busEntryOccurrence);
        }


        /// <summary>
        /// Includes harness connectors, which collection stores alongside harness entries.
        /// </summary>
        public IEnumerable<ObjectInfo> GetHarnessEntryOccurrences(Layer2Id harnessEntryId)
        {
            return harnessEntryIdToOccurrences.TryGetValue(harnessEntryId, out var list) ? list : [];
        }

        public IEnumerable<ObjectInfo> GetHarnessEntriesOccurrences()
        {
            foreach (var harnessEntryOccurrences in harnessEntryIdToOccurrences.Values)
            {
                foreach (var harnessEntryOccurrence in harnessEntryOccurrences)
                {
                    yield return harnessEntryOccurrence;
                }
            }
        }

        public IReadOnlyDictionary<Layer2Id, List<ObjectInfo>> GetHarnessEntryIdToOccurrences() => harnessEntryIdToOccurrences;
        
        public bool IsHarnessEntryOccurrenceCollected(ObjectInfo harnessEntryOccurrence)
        {
            return harnessEntryIdToOccurrences.TryGetValue(harnessEntryOccurrence.Value.Id, out var list) &&
                   list.Contains(harnessEntryOccurrence);
        }
        

        /// <summary>
        /// HashSet.TryGetValue yields the stored instance equal to the argument. A caller holding
        /// an equal copy therefore gets the indexed one, such as the instance InitIds initialised,
        /// and gets null if nothing equal was collected.
        /// </summary>
        public ObjectInfo? GetCollectedObjectOccurrenceThatMatches(ObjectInfo objectOccurrence)
        {
            return collectedObjectsOccurrences.TryGetValue(objectOccurrence, out var occurrenceMatch) ? occurrenceMatch : null;
        }

        /// <summary>
        /// Returns the live list when present. An unknown id or a different letter case gives an
        /// empty collection.
        /// </summary>
        public IReadOnlyCollection<Layer3Id> GetDirectiveGlobalSignalsIds(string directiveId)
        {
            return directiveIdToGlobalSignalIds.TryGetValue(directiveId, out var signalIds) ? signalIds : [];
        }

        #endregion

        #region Internal

        /// <summary>
        /// Objects whose Type matches no case are skipped. The Port, PowerObject and SheetEntry
        /// casts expect the signal object to be the matching info type; if it is not, the cast
        /// throws InvalidCastException.
        /// </summary>
        public void CollectObjectsOccurrences(SignalInfo signalInfo)
        {
            foreach (var signalObject in signalInfo.Objects)
            {
                switch (signalObject.Type)
                {
                    case TObjectId.eConnectionLine or TObjectId.eWire or TObjectId.eBus:
                        CollectObjectOccurrence(signalObject, connectionLinkIdToOccurrences);

                        // Handles are recorded only when the value really is a ConnectionLink; the
                        // occurrence above is indexed either way.
                        if (signalObject.Value is ConnectionLink connectionLink)
                        {
                            CollectConnectionsHandles(connectionLink, signalObject.Type);
                        }
                        break;
                    case TObjectId.eNetLabel:
                        // Net labels, bus entries and harness objects get no handle entries, so
                        // GetObjectDetails never resolves their handles.
                        CollectObjectOccurrence(signalObject, netLabelIdToOccurrences);
                        break;
                    case TObjectId.eCrossSheetConnector:
                        CollectObjectOccurrence(signalObject, crossSheetIdToOccurrences);

                        if (signalObject.Value is CrossSheetConnector crossSheetConnector)
                        {
                            CollectObjectHandle(crossSheetConnector, TObjectId.eCrossSheetConnector);
                        }
                        break;

                    case TObjectId.ePort:
                        CollectObjectOccurrence((PortInfo)signalObject, portIdToOccurrences);

                        if (signalObject.Value is Port port)
                        {
                            CollectObjectHandle(port, TObjectId.ePort);
                        }
                        break;
                    case TObjectId.ePowerObject:
                        CollectObjectOccurrence((PowerObjectInfo)signalObject, powerObjectIdToOccurrences);

                        if (signalObject.Value is PowerObject powerObject)
                        {
                            CollectObjectHandle(powerObject, TObjectId.ePowerObject);
                        }
                        break;
                    case TObjectId.eSheetEntry:
                        CollectObjectOccurrence((SheetEntryInfo)signalObject, sheetEntryIdToOccurrences);

                        if (signalObject.Value is SheetEntry sheetEntry)
                        {
                            CollectObjectHandle(sheetEntry, TObjectId.eSheetEntry);
                        }
                        break;
                    case TObjectId.eSchDifferentialPairDirective or TObjectId.eParameterSet or TObjectId.eBlanket:
                        CollectObjectOccurrence(signalObject, directiveObjectIdToOccurrences);

                        // Both parameter sets and differential pairs are recorded under
                        // eParameterSet in the handle map. GlobalSignal must be set for these
                        // objects; the null-forgiving operator does no check, so null throws here.
                        if (signalObject.Value is ParameterSet parameterSet)
                        {
                            CollectObjectHandle(parameterSet, TObjectId.eParameterSet);
                            CollectDirectiveObjectGlobalNets(parameterSet, signalObject.GlobalSignal!.Id);
                        }

                        // A separate if, not an else, so a value matching both types would be
                        // recorded twice. Blankets and other directive values are only indexed.
                        if (signalObject.Value is DifferentialPair differentialPair)
                        {
                            CollectObjectHandle(differentialPair, TObjectId.eParameterSet);
                            CollectDirectiveObjectGlobalNets(differentialPair, signalObject.GlobalSignal!.Id);
                        }
                        break;
                    case TObjectId.eBusEntry:
                        CollectObjectOccurrence(signalObject, busEntryIdToOccurrences);
                        break;
                    case TObjectId.eHarnessEntry or TObjectId.eHarnessConnector:
                        CollectObjectOccurrence(signalObject, harnessEntryIdToOccurrences);
                        break;
                }
            }
        }

        /// <summary>
        /// The shared set is updated first, and a false result skips everything. For example, if
        /// the same occurrence arrives in two signals, the second call finds it already in the set
        /// and does not add it to any list again.
        /// </summary>
        private void CollectObjectOccurrence<T>(
            T objectOccurrence,
            Dictionary<Layer2Id, List<T>> objectIdToOccurrences)
            where T : ObjectInfo
        {
            if (collectedObjectsOccurrences.Add(objectOccurrence))
            {
                if (!objectIdToOccurrences.TryGetValue(objectOccurrence.Value.Id, out var occurrences))
                {
                    // The assignment inside the call binds the new list to occurrences, so the Add
                    // below fills the list now stored in the dictionary.
                    objectIdToOccurrences.Add(objectOccurrence.Value.Id, occurrences = []);
                }

                occurrences.Add(objectOccurrence);
            }
        }

        /// <summary>
        /// Call after all signals are collected: it walks the live collections, so running it
        /// alongside collection would break enumeration. Because of de-duplication, InitId runs
        /// once per stored occurrence.
        /// </summary>
        public void InitIds()
        {
            InitIds(connectionLinkIdToOccurrences);
            InitIds(netLabelIdToOccurrences);
            InitIds(crossSheetIdToOccurrences);
            
            InitIds(portIdToOccurrences);
            InitIds(powerObjectIdToOccurrences);
            InitIds(sheetEntryIdToOccurrences);
            InitIds(directiveObjectIdToOccurrences);
            
            InitIds(busEntryIdToOccurrences);
            InitIds(harnessEntryIdToOccurrences);
        }

        private void InitIds<T>(Dictionary<Layer2Id, List<T>> objectIdToOccurrences) where T : ObjectInfo
        {
            foreach (var (_, occurrences) in objectIdToOccurrences)
            {
                foreach (var occurrence in occurrences)
                {
                    occurrence.InitId();
                }
            }
        }

        /// <summary>
        /// TryGetValue leaves the tuple at its default when the handle is unknown. Callers get
        /// default values for both the owner id and the type, and must not read them as a real
        /// match.
        /// </summary>
        public (
            Layer2Id ownerId,
            TObjectId type) GetObjectDetails(string objectHandle)
        {
            objectHandleToObjectDetails.TryGetValue(objectHandle, out var objectDetails);

            return objectDetails;
        }

        private void CollectConnectionsHandles(
            ConnectionLink connectionLink,
            TObjectId connectionLinkType)
        {
            // Also marks the id as processed, so CollectObjectHandle is skipped for the same id
            // and vice versa.
            if (!processedObjectsIds.Add(connectionLink.Id))
            {
                return;
            }

            // The parent schematic supplies the ObjectProvider that GetConnections needs to
            // resolve the link's connections.
            var parentSchematic = connectionLink.GetSchematic(schematics);

            // Passed by ref so GetConnections can register pooled objects in it. The finally block
            // disposes it even if enumeration throws, and all use of the connections stays inside
            // the try.
            var returnScope = new PooledObjectsReturnScope();

            try
            {
                var connections = connectionLink.GetConnections(parentSchematic.ObjectProvider, ref returnScope);

                foreach (var connection in connections)
                {
                    // Connections without SchData or with a null or empty handle are skipped.
                    string? connectionHandle = connection.SchData?.GetHandle();

                    if (!string.IsNullOrEmpty(connectionHandle))
                    {
                        // Every handle of every connection of one link maps to that link. If two
                        // links share a handle, the link processed last wins.
                        objectHandleToObjectDetails[connectionHandle] = (connectionLink.Id, connectionLinkType);
                    }
                }
            }
            finally
            {
                returnScope.Dispose();
            }
        }

        private void CollectObjectHandle<T>(
            T obj,
            TObjectId objectType)
            where T : CoreObject, IHasSchData
        {
            if (!processedObjectsIds.Add(obj.Id))
            {
                return;
            }

            // Objects with no SchData or an empty handle still count as processed, so they are not
            // retried.
            string? objectHandle = obj.GetSchData()?.GetHandle();

            if (!string.IsNullOrEmpty(objectHandle))
            {
                objectHandleToObjectDetails[objectHandle] = (obj.Id, objectType);
            }
        }

        private void CollectDirectiveObjectGlobalNets<T>(
            T obj,
            Layer3Id globalSignalId) where T : CoreObject, IHasSchData
        {
            // Grouping uses the unique id string rather than the Layer2 id, so
            // GetDirectiveGlobalSignalsIds must be queried with the same string.
            string directiveObjUniqueId = obj.GetUniqueId();
            
            if (!directiveIdToGlobalSignalIds.TryGetValue(directiveObjUniqueId, out var globalSignals))
            {
                directiveIdToGlobalSignalIds.Add(directiveObjUniqueId, globalSignals = []);
            }

            globalSignals.Add(globalSignalId);
        }
        
        #endregion
    }
}
