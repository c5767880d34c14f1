/*
 * Checks a schematic's in-memory model for internal consistency and reports the first broken rule
 * it finds. Check runs two stages in order: CheckSchematicCollection compares IDs and object
 * identity, then CheckConnectivityAndCollectors verifies that cross-references are mutual. Unless
 * only connectivity is requested, the second stage also rebuilds each name index from the objects
 * and compares it with the stored collector using AreDictionariesTheSame. A failure either throws,
 * in test mode, or is logged. A static set of messages already reported mutes repeated
 * connectivity or collector failures across all checker instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Core.DesignUtils;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Core.Design;
using NLog;

namespace Melnotro.Sch.Core.Debug
{
    /// <summary>
    /// Class for verifying if a given <see cref="SchematicData"/> fulfils certain integrity conditions
    /// (designated by <see cref="Check"/> method). It is a developer's tool, which will strongly affect performance if used always
    /// (it has to be done manually).
    /// </summary>
    public class IntegrityChecker
    {
        /// <summary>
        /// Receives the failure message when Check is not running in test mode.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Shared by every IntegrityChecker in the process, so a message reported by one instance
        /// is muted in all later ones. Entries are only added in the shown code, so the set grows
        /// with each distinct failure message.
        /// </summary>
        private static readonly HashSet<string> ReportedErrors = new HashSet<string>();

        /// <summary>
        /// The schematic every check reads from; set once in the constructor.
        /// </summary>
        private readonly SchematicData data;

        public IntegrityChecker(SchematicData data)
        {
            this.data = data;
        }

        /// <summary>
        /// Runs the given set of tests on its <see cref="SchematicData"/>.
        /// </summary>
        /// <param name="onlyConnectivity">Only checks if connectivity-based objects (e.g. collections, connections) are in accordance.</param>
        public IntegrityCheckerResult Check(bool onlyConnectivity = false)
        {
            // Collection checks come first, and the connectivity stage runs only if they pass, so
            // an ID mismatch here hides any connectivity or collector failure behind it.
            var result = CheckSchematicCollection();
            if (result.Result)
            {
                // Only failures from this stage go through the repeat filter below. A failure from
                // CheckSchematicCollection is reported on every call.
                result = CheckConnectivityAndCollectors(onlyConnectivity);
                // A repeated message is turned into a passing result that still carries the text,
                // so the caller sees Result true and nothing is logged or thrown. The first
                // occurrence is recorded and reported as usual.
                if (!result.Result)
                {
                    // The same messages may be reported many times, so repeated ones are trimmed.
                    if (ReportedErrors.Contains(result.Message))
                        result = new IntegrityCheckerResult(true, result.Message);
                    else
                        ReportedErrors.Add(result.Message);
                }
            }

            if (!result.Result)
            {
                // Prefixes the failure with the schematic's name so logs from several schematics
                // can be told apart.
                string errorMessage = $"Validation of {data.GetName()}'s ModelBuilder: {result.Message}";
                // In test mode a failure becomes an exception, so the caller never gets a failed
                // result back and the logging below is skipped.
                if (DebugAdapter.Instance.TestMode)
                    throw new IntegrityCheckerException(errorMessage);
                
                Logger.Error(errorMessage);
            }

            // A failure returns here only outside test mode, after being logged; a muted repeat
            // returns as a pass.
            return result;
        }

        private IntegrityCheckerResult CheckSchematicCollection()
        {
            // The schematic's own ID must match the UniqueID of the SchData it wraps. On mismatch
            // the check stops without looking at any objects.
            if (!data.GetUniqueId().Equals(data.SchData.GetUniqueId()))
                return new IntegrityCheckerResult(false,
                    $"There is a mismatch between ID of SchematicData and UniqueID of its SchData ({data.GetUniqueId()} <> {data.SchData.GetUniqueId()})");

            foreach (CoreObject coreObject in data.GetCoreObjects())
            {
                // Only objects that expose SchData and return a non-null one are compared; a null
                // SchData is skipped, not reported.
                if (coreObject is IHasSchData hasSchData && hasSchData.GetSchData() is { } schdata && !coreObject.GetUniqueId().Equals(schdata.GetUniqueId()))
                    return new IntegrityCheckerResult(false,
                        $"There is a mismatch between ID of {coreObject.GetType().Name} and UniqueID of its SchData ({coreObject.GetUniqueId()} <> {schdata.GetUniqueId()})");
                  
                // For composite objects, each child must be the very instance the registry returns
                // for that child's Id. A stale or duplicated child object with the right Id fails
                // here.
                if (coreObject is IComplexObject<CoreObject> complexObject)
                foreach (CoreObject obj in complexObject.GetObjects())
                    if (data.GetCoreObject(obj.Id) != obj)
                        return new IntegrityCheckerResult(false,
                            $"Different objects for ID={obj.Id} ({obj.GetType().Name} of {complexObject.GetType().Name})");
            }

            var fileNumberParameter = data.SchData.GetSheetNumberParameter();
            // Because && binds tighter than ||, this fails in two cases. One: the sheet-level
            // parameter exists and is not the instance held by data.SheetNumberParameter. Two: the
            // sheet has no such parameter, but the kept one has a non-empty name.
            if (fileNumberParameter != null && fileNumberParameter != data.SheetNumberParameter.SchData ||
                fileNumberParameter == null && data.SheetNumberParameter.SchData.GetName().Length != 0)
            {
                return new IntegrityCheckerResult(false,
                    $"Instance of the \"Sheet Number\" parameter kept in the SchematicData is different than the one kept in its ISchDataSheet.");
            }

            return new IntegrityCheckerResult(true);
        }

        private IntegrityCheckerResult CheckConnectivityAndCollectors(bool onlyConnectivity)
        {
            // Each pair is checked from both sides in separate loops, for example Blanket to
            // Connection here and Connection to Blanket further down. A link recorded on only one
            // side is caught whichever side holds it. The first broken link ends the whole check.
            foreach (Blanket blanket in data.GetBlankets())
            {
                foreach (Layer2Id directiveObjectId in blanket.GetDirectiveObjectsIds())
                {
                    // A null lookup means the referenced ID does not resolve to an object of the
                    // expected type. That is reported as the same mismatch as a missing
                    // back-reference.
                    var directiveObject = data.GetObject<DirectiveObject>(directiveObjectId);
                    if (directiveObject == null || !directiveObject.GetBlanketsIds().Contains(blanket.Id))
                        return new IntegrityCheckerResult(false, $"Blanket-DirectiveObject mismatch connection ({blanket.Id}-{directiveObjectId})");
                }

                foreach (Layer2Id connectionId in blanket.GetConnectionsIds())
                {
                    var connection = data.GetObject<Connection>(connectionId);
                    if (connection == null || !connection.GetBlanketsIds().Contains(blanket.Id))
                        return new IntegrityCheckerResult(false, $"Blanket-Connection mismatch connection ({blanket.Id}-{connectionId})");
                }

                foreach (Layer2Id partId in blanket.GetPartsIds())
                {
                    var part = data.GetObject<Part>(partId);
                    if (part == null || !part.GetBlanketsIds().Contains(blanket.Id))
                        return new IntegrityCheckerResult(false, $"Blanket-Part mismatch connection ({blanket.Id}-{partId})");
                }

                foreach (Layer2Id sheetSymbolId in blanket.GetSheetSymbolsIds())
                {
                    var sheetSymbol = data.GetObject<SheetSymbol>(sheetSymbolId);
                    if (sheetSymbol == null || !sheetSymbol.GetBlanketsIds().Contains(blanket.Id))
                        return new IntegrityCheckerResult(false, $"Blanket-SheetSymbol mismatch connection ({blanket.Id}-{sheetSymbolId})");
                }
            }

            // Bus entry endpoints are resolved with GetCoreObject, while buses and the other
            // directly linked objects use GetObject.
            foreach (Bus bus in data.GetObjectsByType<Bus>())
            {
                foreach (Layer2Id busEntryEndpointId in bus.GetBusEntryEndpointsIds())
                {
                    var busEntryEndpoint = data.GetCoreObject<BusEntryEndpoint>(busEntryEndpointId);
                    if (busEntryEndpoint == null || !busEntryEndpoint.GetBusesIds().Contains(bus.Id))
                        return new IntegrityCheckerResult(false, $"Bus-BusEntryEndpoint mismatch connection ({bus.Id}-{busEntryEndpointId})");
                }
            }

            foreach (BusEntryEndpoint busEntryEndpoint in data.GetCoreObjectsByType<BusEntryEndpoint>())
            {
                foreach (Layer2Id busesId in busEntryEndpoint.GetBusesIds())
                {
                    var bus = data.GetObject<Bus>(busesId);
                    if (bus == null || !bus.GetBusEntryEndpointsIds().Contains(busEntryEndpoint.Id))
                        return new IntegrityCheckerResult(false, $"BusEntryEndpoint-Bus mismatch connection ({busEntryEndpoint.Id}-{busesId})");
                }
            }

            foreach (BusEntry busEntry in data.GetObjectsByType<BusEntry>())
            {
                if (busEntry.AutoGenerated)
                {
                    if (!busEntry.GetEndpoint1().HasConnection(false) || !busEntry.GetEndpoint2().HasConnection(false))
                        return new IntegrityCheckerResult(false, $"Auto-generated BusEntry without Connections on both ends ({busEntry.Id})");
                }
            }
            
            foreach (Connection connection in data.GetObjectsByType<Connection>())
            {
                foreach (Layer2Id directiveObjectId in connection.GetDirectiveObjectsIds())
                {
                    var directiveObject = data.GetObject<DirectiveObject>(directiveObjectId);
                    if (directiveObject == null || !directiveObject.GetConnectionsIds().Contains(connection.Id))
                        return new IntegrityCheckerResult(false, $"Connection-DirectiveObject mismatch connection ({connection.Id}-{directiveObjectId})");
                }

                foreach (Layer2Id blanketId in connection.GetBlanketsIds())
                {
                    var blanket = data.GetObject<Blanket>(blanketId);
                    if (blanket == null || !blanket.GetConnectionsIds().Contains(connection.Id))
                        return new IntegrityCheckerResult(false, $"Connection-Blanket mismatch connection ({connection.Id}-{blanketId})");
                }

                foreach (Layer2Id netLabelId in connection.GetNetLabelsIds())
                {
                    var netLabel = data.GetObject<NetLabel>(netLabelId);
                    if (netLabel == null || !netLabel.GetConnectionsIds().Contains(connection.Id))
                        return new IntegrityCheckerResult(false, $"Connection-NetLabel mismatch connection ({connection.Id}-{netLabelId})");
                }

                // Only junctions that carry a pin are checked. Each such pin must resolve and name
                // this connection as its own, since a pin holds a single connection ID.
                foreach (Junction junction in connection.GetJunctions().Where(x => x.HasPin()))
                {
                    var pin = data.GetCoreObject<PinBase>(junction.PinId);
                    if (pin == null || pin.GetConnectionId() != connection.Id)
                        return new IntegrityCheckerResult(false, $"Connection-Pin mismatch connection ({connection.Id}-{junction.PinId})");
                }
                
                // A connection flagged IConnectionEmpty must still be anchored by at least one pin
                // junction, net label or directive object. If it has none, it is reported as an
                // orphan.
                if (connection is IConnectionEmpty)
                {
                    if (connection.GetJunctions().Count(x => x.HasPin()) == 0
                        && connection.GetNetLabelsIds().Count == 0
                        && connection.GetDirectiveObjectsIds().Count == 0)
                        return new IntegrityCheckerResult(false, $"Empty Connection without any Pin and without NetLabel/DirectiveObject ({connection.Id})");
                }
            }
            
            foreach (DirectiveObject directiveObject in data.GetObjectsByType<DirectiveObject>())
            {
                foreach (Layer2Id connectionId in directiveObject.GetConnectionsIds())
                {
                    var connection = data.GetObject<Connection>(connectionId);
                    if (connection == null || !connection.GetDirectiveObjectsIds().Contains(directiveObject.Id))
                        return new IntegrityCheckerResult(false, $"DirectiveObject-Connection mismatch connection ({directiveObject.Id}-{connectionId})");
                }

                foreach (Layer2Id blanketId in directiveObject.GetBlanketsIds())
                {
                    var blanket = data.GetObject<Blanket>(blanketId);
                    if (blanket == null || !blanket.GetDirectiveObjectsIds().Contains(directiveObject.Id))
                        return new IntegrityCheckerResult(false, $"DirectiveObject-Blanket mismatch connection ({directiveObject.Id}-{blanketId})");
                }
            }

            foreach (NetLabel netLabel in data.GetObjectsByType<NetLabel>())
            {
                foreach (Layer2Id connectionId in netLabel.GetConnectionsIds())
                {
                    var connection = data.GetObject<Connection>(connectionId);
                    if (connection == null || !connection.GetNetLabelsIds().Contains(netLabel.Id))
                        return new IntegrityCheckerResult(false, $"NetLabel-Connection mismatch connection ({netLabel.Id}-{connectionId})");
                }
            }

            foreach (Part part in data.GetObjectsByType<Part>())
            {
                foreach (Layer2Id blanketId in part.GetBlanketsIds())
                {
                    var blanket = data.GetObject<Blanket>(blanketId);
                    if (blanket == null || !blanket.GetPartsIds().Contains(part.Id))
                        return new IntegrityCheckerResult(false, $"Part-Blanket mismatch connection ({part.Id}-{blanketId})");
                }
            }

            // The reverse of the pin check above: any pin that reports a connection must appear in
            // one of that connection's junctions. All() is true when the connection has no
            // junctions at all, so a connection without junctions also fails here.
            foreach (var pinWithConnectionId in data.GetCoreObjectsByType<PinBase>().Where(x => x.HasConnection()))
            {
                var connection = data.GetObject<Connection>(pinWithConnectionId.GetConnectionId());
                if (connection == null || connection.GetJunctions().All(x => x.PinId != pinWithConnectionId.Id))
                    return new IntegrityCheckerResult(false,
                        $"Pin-Connection mismatch connection ({pinWithConnectionId.Id}-{pinWithConnectionId.GetConnectionId()})");
            }

            foreach (SheetSymbol sheetSymbol in data.GetObjectsByType<SheetSymbol>())
            {
                foreach (Layer2Id blanketId in sheetSymbol.GetBlanketsIds())
                {
                    var blanket = data.GetObject<Blanket>(blanketId);
                    if (blanket == null || !blanket.GetSheetSymbolsIds().Contains(sheetSymbol.Id))
                        return new IntegrityCheckerResult(false, $"SheetSymbol-Blanket mismatch connection ({sheetSymbol.Id}-{blanketId})");
                }
            }

            #region Collectors

            // Connectivity-only mode stops before the collector comparisons, which rebuild every
            // index and so cost more.
            if (onlyConnectivity)
                return new IntegrityCheckerResult(true);

            // NetLabelsCollector
            var netLabelOccurrences = data.GetNetLabelsCollector().Occurrences;
            // Keys are compared ignoring case, so labels "VCC" and "vcc" land in one list. The
            // comparison below also looks up collector keys in this dictionary, and that lookup
            // relies on this comparer.
            var rebuiltNetLabelOccurrences = new Dictionary<string, List<Layer2Id>>(StringComparer.OrdinalIgnoreCase);
            foreach (NetLabel netLabel in data.GetObjectsByType<NetLabel>())
            {
                // Each label is listed under its own text. A bus-signals label is also listed
                // under every signal from GetSignals, so one label can appear under several keys.
                if (!rebuiltNetLabelOccurrences.TryGetValue(netLabel.Text, out var list))
                    rebuiltNetLabelOccurrences.Add(netLabel.Text, list = new List<Layer2Id>());
                list.Add(netLabel.Id);

                // A label with one signal in its text and in GetSignals would be added twice to
                // the same list. The ID comparison below ignores such duplicates.
                if (netLabel.Signals.Value.IsBusSignalsLabel())
                {
                    foreach (string signal in netLabel.Signals.Value.GetSignals())
                    {
                        if (!rebuiltNetLabelOccurrences.TryGetValue(signal, out var signalList))
                            rebuiltNetLabelOccurrences.Add(signal, signalList = new List<Layer2Id>());
                        signalList.Add(netLabel.Id);
                    }
                }
            }

            if (!AreDictionariesTheSame(netLabelOccurrences, rebuiltNetLabelOccurrences, out string netLabelsDifference))
                return new IntegrityCheckerResult(false, $"NetLabelsCollector is out of date ({netLabelsDifference})");

            // CrossSheetConnectorsCollector
            var connectorOccurrences = data.GetCrossSheetConnectorsCollector().Occurrences;
            var rebuiltConnectorOccurrences = new Dictionary<string, List<Layer2Id>>(StringComparer.OrdinalIgnoreCase);
            foreach (CrossSheetConnector connector in data.GetObjectsByType<CrossSheetConnector>())
            {
                // Cross-sheet connectors are keyed by GetName rather than a Text property, with
                // the same bus-signal expansion as net labels.
                if (!rebuiltConnectorOccurrences.TryGetValue(connector.GetName(), out var list))
                    rebuiltConnectorOccurrences.Add(connector.GetName(), list = new List<Layer2Id>());
                list.Add(connector.Id);

                if (connector.Signals.Value.IsBusSignalsLabel())
                {
                    foreach (string signal in connector.Signals.Value.GetSignals())
                    {
                        if (!rebuiltConnectorOccurrences.TryGetValue(signal, out var signalList))
                            rebuiltConnectorOccurrences.Add(signal, signalList = new List<Layer2Id>());
                        signalList.Add(connector.Id);
                    }
                }
            }

            if (!AreDictionariesTheSame(connectorOccurrences, rebuiltConnectorOccurrences, out string connectorsDifference))
                return new IntegrityCheckerResult(false, $"CrossSheetConnectorsCollector is out of date ({connectorsDifference})");

            // PortsCollector
            var portOccurrences = data.GetPortsCollector().Occurrences;
            var rebuiltPortOccurrences = new Dictionary<string, List<Layer2Id>>(StringComparer.OrdinalIgnoreCase);
            foreach (Port port in data.GetObjectsByType<Port>())
            {
                // Ports follow the same pattern: keyed by name, plus one entry per signal when the
                // port carries a bus-signals label.
                if (!rebuiltPortOccurrences.TryGetValue(port.GetName(), out var list))
                    rebuiltPortOccurrences.Add(port.GetName(), list = new List<Layer2Id>());
                list.Add(port.Id);

                if (port.Signals.Value.IsBusSignalsLabel())
                {
                    foreach (string signal in port.Signals.Value.GetSignals())
                    {
                        if (!rebuiltPortOccurrences.TryGetValue(signal, out var signalList))
                            rebuiltPortOccurrences.Add(signal, signalList = new List<Layer2Id>());
                        signalList.Add(port.Id);
                    }
                }
            }

            if (!AreDictionariesTheSame(portOccurrences, rebuiltPortOccurrences, out string portsDifference))
                return new IntegrityCheckerResult(false, $"PortsCollector is out of date ({portsDifference})");

            // PowerObjectsCollector
            var powerObjectOccurrences = data.GetPowerObjectsCollector().Occurrences;
            var rebuiltPowerObjectOccurrences = new Dictionary<string, List<Layer2Id>>(StringComparer.OrdinalIgnoreCase);
            // Power objects are keyed by name only; their signals are not expanded.
            foreach (PowerObject powerObject in data.GetObjectsByType<PowerObject>())
            {
                if (!rebuiltPowerObjectOccurrences.TryGetValue(powerObject.GetName(), out var list))
                    rebuiltPowerObjectOccurrences.Add(powerObject.GetName(), list = new List<Layer2Id>());
                list.Add(powerObject.Id);
            }

            if (!AreDictionariesTheSame(powerObjectOccurrences, rebuiltPowerObjectOccurrences, out string powerObjectsDifference))
                return new IntegrityCheckerResult(false, $"PowerObjectsCollector is out of date ({powerObjectsDifference})");
            
            // HiddenPinsCollector
            var hiddenPinOccurrences = data.GetHiddenPinsCollector().Occurrences;
            var rebuiltHiddenPinOccurrences = new Dictionary<string, List<Layer2Id>>(StringComparer.OrdinalIgnoreCase);
            // Hidden pins are read with GetCoreObjectsByType, like other pins.
            foreach (HiddenPin hiddenPin in data.GetCoreObjectsByType<HiddenPin>())
            {
                var hiddenNet = hiddenPin.GetHiddenNetName();
                // Pins with an empty hidden net name are left out of the rebuilt index. The stored
                // collector must not list them either, or an extra key is reported.
                if (hiddenNet.Length != 0)
                {
                    if (!rebuiltHiddenPinOccurrences.TryGetValue(hiddenNet, out var list))
                        rebuiltHiddenPinOccurrences.Add(hiddenNet, list = new List<Layer2Id>());
                    list.Add(hiddenPin.Id);
                }
            }

            if (!AreDictionariesTheSame(hiddenPinOccurrences, rebuiltHiddenPinOccurrences, out string hiddenPinsDifference))
                return new IntegrityCheckerResult(false, $"HiddenPinsCollector is out of date ({hiddenPinsDifference})");

            #endregion

            return new IntegrityCheckerResult(true);
        }
        
        /// <summary>
        /// Compares in a fixed order: extra keys in the collector, then keys it lacks, then the ID
        /// lists key by key. It stops at the first difference and describes it in resMessage. Keys
        /// are compared ignoring case and ID lists as sets, so order and duplicate IDs within a
        /// list do not count. Example: collector {"VCC": [1, 2]} and rebuilt {"vcc": [1]} have
        /// matching keys but give "additional occurrences of \"VCC\": 2".
        /// </summary>
        private bool AreDictionariesTheSame(IReadOnlyDictionary<string, List<Layer2Id>> collectorIndex, IReadOnlyDictionary<string, List<Layer2Id>> rebuiltIndex, out string resMessage)
        {
            // resMessage stays empty when the indexes match.
            resMessage = string.Empty;

            // "Additional" means in the stored collector but absent from the rebuilt index; these
            // are stale keys the collector should have dropped.
            var additionalKeys = collectorIndex.Keys.Except(rebuiltIndex.Keys, StringComparer.OrdinalIgnoreCase).ToList();
            if (additionalKeys.Any())
            {
                resMessage = "additional keys: ";
                for (int i = 0; i < additionalKeys.Count; i++)
                {
                    resMessage += additionalKeys[i];
                    if (i != additionalKeys.Count - 1)
                        resMessage += ", ";
                }
                return false;
            }
            
            // "Missing" means present in the rebuilt index but absent from the collector; these
            // are objects the collector never picked up.
            var missingKeys = rebuiltIndex.Keys.Except(collectorIndex.Keys, StringComparer.OrdinalIgnoreCase).ToList();
            if (missingKeys.Any())
            {
                resMessage = "missing keys: ";
                for (int i = 0; i < missingKeys.Count; i++)
                {
                    resMessage += missingKeys[i];
                    if (i != missingKeys.Count - 1)
                        resMessage += ", ";
                }
                return false;
            }

            // By this point both key sets match ignoring case. The rebuilt lookup below therefore
            // resolves through its case-insensitive comparer, even when the collector stores a key
            // in different casing.
            foreach (string key in collectorIndex.Keys)
            {
                var collectorIds = collectorIndex[key];
                var rebuiltIds = rebuiltIndex[key];

                // Except compares Layer2Id values using their default equality. Any ID in the
                // collector list but not in the rebuilt list is reported, and the output is joined
                // with ", ".
                var additionalIds = collectorIds.Except(rebuiltIds).ToList();
                if (additionalIds.Any())
                {
                    resMessage = $"additional occurrences of \"{key}\": ";
                    for (int i = 0; i < additionalIds.Count; i++)
                    {
                        resMessage += additionalIds[i].ToString();
                        if (i != additionalIds.Count - 1)
                            resMessage += ", ";
                    }
                    return false;
                }

                // An ID is missing when the rebuilt list has it but the collector's list for the
                // same key does not. Only the first key with a difference is reported.
                var missingIds = rebuiltIds.Except(collectorIds).ToList();
                if (missingIds.Any())
                {
                    resMessage = $"missing occurrences of \"{key}\": ";
                    for (int i = 0; i < missingIds.Count; i++)
                    {
                        resMessage += missingIds[i].ToString();
                        if (i != missingIds.Count - 1)
                            resMessage += ", ";
                    }
                    return false;
                }
            }

            return true;
        }
    }
}
