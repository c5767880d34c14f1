using System.Collections.Generic;
using System.Linq;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Core;
using Melnotro.Har.Validation.CheckEngine;
using Melnotro.Har.Validation.Violations.WiringDiagram;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Base.Collections;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Validation;


namespace Melnotro.Har.Validation.Checks.WiringDiagram
{
    /// <summary>
    /// This check detects Signal to Wire terminations that connects to something that should
    /// not be connected. DataCollector class is used to temporarily retrieve all LogicalSignals 
    /// and Wires, and all connectors. Only the ID of each object is in this way stored in the map, 
    /// meaning there is only a certain amount of memory that needs to be stored temporarily during 
    /// the check. After collecting the data, it is iterated through and checked for violations.
    /// 
    /// If a LogicalSignal is EndjunctionConnected directly to a Connector, it is in this check 
    /// solely described as the signal having a direct connection to the Connector. This contrasts 
    /// with DataCollector.SignalConnections, which describes the connection of a signals that are 
    /// wired to other things than that connector. As an example, the scenario where a signal have 
    /// one Endjunction connected to a Wire's Endjunction, and another to a Connector, does not 
    /// show up in DataCollector.SignalConnections. However, there is nothing wrong with this 
    /// scenario, so it does not matter that it does not show up in the map. A Wire being directly 
    /// connected to a Connector is also not of our concern. Thus, this is not mapped.
    /// </summary>
    public class WireTerminatedAtWrongPinCheck : HarnessWiringDiagramViolationCheck
    {
        /// <summary>
        /// Keyed by owner document file path, so connections are only compared within one wiring
        /// diagram.
        /// </summary>
        private Dictionary<string, DataCollector> collectors = new Dictionary<string, DataCollector>();

        public WireTerminatedAtWrongPinCheck() : base(RT_Workspace.TErrorKind.WireTerminatedAtWrongPin)
        {
        }

        /// <summary>
        /// Merges the groups of both ids into one symmetric group, e.g. registering A-B then B-C
        /// leaves A, B and C each mapping to the other two. Calling it with the same pair twice
        /// changes nothing.
        /// </summary>
        private void RegisterConnection(Dictionary<Layer2Id, HashSet<Layer2Id>> map,
                                           Layer2Id end1Id, Layer2Id end2Id)
        {
            map.GetOrCreate(end1Id).Add(end2Id);
            map.GetOrCreate(end2Id).Add(end1Id);
            // ToList snapshots the set, because the loop body adds to map[end1Id] itself when item
            // equals end1Id's partners.
            foreach (var item in map[end1Id].ToList())
            {
                map[item].Add(end2Id);
                map[item].AddRange(map[end2Id]);
                map[end2Id].Add(item);
            }
            // Runs after the first loop so that ids added to map[end2Id] there are also linked
            // back to end1Id.
            foreach (var item in map[end2Id].ToList())
            {
                map[item].Add(end1Id);
                map[item].AddRange(map[end1Id]);
                map[end1Id].Add(item);
            }
        }

        public override void Visit(HarnessLogicalSignal signal)
        {
            string documentFilePath = signal.GetOwnerDocumentFilePath();

            // Every signal's pin pair is registered below, but only partly connected signals are
            // later tested.
            if (!signal.IsFullyConnected)
            {
                collectors.GetOrCreate(documentFilePath).UnwiredSignals.Add(signal);
            }

            // Here we are collecting all connections that both Endjunctions of the signal have.
            // An unconnected end is only registered with itself, so it never joins groups.
            if (signal.EndJunction1ConnectedPinId == Layer2Id.Empty
                || signal.EndJunction2ConnectedPinId == Layer2Id.Empty)
            {
                RegisterConnection(collectors.GetOrCreate(documentFilePath).SignalConnections,
                    signal.EndJunction1ConnectedPinId, signal.EndJunction1ConnectedPinId);
                RegisterConnection(collectors.GetOrCreate(documentFilePath).SignalConnections,
                    signal.EndJunction2ConnectedPinId, signal.EndJunction2ConnectedPinId);
            }
            else
            {
                RegisterConnection(collectors.GetOrCreate(documentFilePath).SignalConnections,
                    signal.EndJunction1ConnectedPinId, signal.EndJunction2ConnectedPinId);
            }
        }

        public override void Visit(HarnessWire wire)
        {
            // We are only interested in wires that have both ends connected to an object
            // and that are not part of a compound wire.
            if (wire.EndJunction1ConnectedObjectId == Layer2Id.Empty
                || wire.EndJunction2ConnectedObjectId == Layer2Id.Empty
                || Project.PartialWiresCollector.IsWirePartOfCompoundWire(wire.Id))
            {
                return;
            }

            VisitInternal(wire);
        }

        public override void Visit(HarnessCompoundWire compoundWire)
        {
            VisitInternal(compoundWire);
        }

        private void VisitInternal(HarnessWire wire)
        {
            string documentFilePath = wire.GetOwnerDocumentFilePath();

            // Indexed by both end objects, so the wire can be found from either pin in
            // CheckForMismatch.
            collectors.GetOrCreate(documentFilePath).Wires.Add(wire.EndJunction1ConnectedObjectId, wire);
            collectors.GetOrCreate(documentFilePath).Wires.Add(wire.EndJunction2ConnectedObjectId, wire);

            // Connections through inline splices (if any)
            foreach (var splice in wire.ConnectedInlineSplicesIds)
            {
                collectors.GetOrCreate(documentFilePath).Wires.Add(splice, wire);
                // Each splice joins the group of both wire ends, so pins reached through splices
                // count as connected.
                RegisterConnection(collectors.GetOrCreate(documentFilePath).Connections, 
                    wire.EndJunction1ConnectedObjectId, splice);
                RegisterConnection(collectors.GetOrCreate(documentFilePath).Connections, 
                    wire.EndJunction2ConnectedObjectId, splice);
            }

            // Direct connection from one end of the wire to another.
            RegisterConnection(collectors.GetOrCreate(documentFilePath).Connections, 
                wire.EndJunction1ConnectedObjectId, wire.EndJunction2ConnectedObjectId);
        }

        public override void Visit(HarnessComponent component)
        {
            string documentFilePath = component.GetOwnerDocumentFilePath();

            // We are collecting all pins (connectors) of the component.
            foreach (HarnessPin pin in component.Pins)
            {
                collectors.GetOrCreate(documentFilePath).Connectors.Add(pin.Id);
            }
        }

        public override void Finish()
        {
            // When all data has been collected from all documents, we iterate over all collectors
            // to check for violations with the same documentFilePath.
            collectors.Values.ForEach(CheckViolations);
        }

        private class DataCollector
        {
            public MultiMapFast<Layer2Id, HarnessWire> Wires { get; } = new MultiMapFast<Layer2Id, HarnessWire>();
            public Dictionary<Layer2Id, HashSet<Layer2Id>> Connections { get; } = 
                new Dictionary<Layer2Id, HashSet<Layer2Id>>();
            public Dictionary<Layer2Id, HashSet<Layer2Id>> SignalConnections { get; } = 
                new Dictionary<Layer2Id, HashSet<Layer2Id>>();
            public List<HarnessLogicalSignal> UnwiredSignals { get; } = new List<HarnessLogicalSignal>();
            public HashSet<Layer2Id> Connectors { get; } = new HashSet<Layer2Id>();
        }

        /// <summary>
        /// Documents with no partly connected signal cannot produce this violation and are skipped.
        /// </summary>
        private void CheckViolations(DataCollector collector)
        {
            if (collector.UnwiredSignals.Count == 0)
            {
                return;
            }

            // For all signals that are not connected on both ends, we check
            // if there is a Wire with a connection to a Connector that the
            // Signal is not connected to.
            foreach (HarnessLogicalSignal signal in collector.UnwiredSignals)
            {
                Layer2Id connectorId = signal.EndJunction2ConnectedPinId;
                Layer2Id otherConnectorId = signal.EndJunction1ConnectedPinId;
                
                // Tries EndJunction2's pin first, then EndJunction1's, and reports at most one
                // violation per signal.
                if (CheckForMismatch(collector, signal, connectorId, otherConnectorId))
                {
                    // If we found a mismatch between a signal and a wire with EndJunction2,
                    // we do not need to check for one including EndJunction1.
                    continue;
                }

                CheckForMismatch(collector, signal, otherConnectorId, connectorId);
            }
        }

        private bool CheckForMismatch(DataCollector collector, HarnessLogicalSignal signal, Layer2Id connectorId,
                                      Layer2Id otherConnectorId)
        {
            HarnessDocument doc = Project.GetDocumentByFilePath(signal.GetOwnerDocumentFilePath());
            // The indexer assumes connectorId was registered by the signal visit; every visited
            // signal registers both of its end ids.
            var signalConnections = collector.SignalConnections[connectorId];
            if (!collector.Connections.TryGetValue(connectorId, out HashSet<Layer2Id> wireConnections))
            {
                return false;
            }

            // Candidate pins reached by wires from this pin, minus those the signal reaches,
            // limited to pins that some signal uses.
            var wrongTerminatedConnectors = wireConnections
                .Intersect(collector.Connectors)
                .Except(signalConnections)
                .Where(pinId => collector.SignalConnections.ContainsKey(pinId))
                .ToList();

            if (!wrongTerminatedConnectors.Any())
            {
                return false;
            }

            // At this point it is already known there is a violation.
            // We are creating HarnessWireNetwork and CoreCanvasObjects in the following lines
            // since the violation class requires these for the error marker.
            CoreCanvasObject otherConnector = doc.GetCoreCanvasObject(otherConnectorId);
            var wrongTerminatedConnectorsCanvasObjects = wrongTerminatedConnectors
                .Select(pinId => doc.GetCoreCanvasObject(pinId));

            // Only the first wire at the pin is used to build the reported wire network.
            if (collector.Wires.TryGetValue(connectorId, out var wireEnums)
                && wireEnums.FirstOrDefault() is HarnessWire wire)
            {
                var wireChain = new Melnotro.Har.Core.DesignExtensions.HarnessWireNetwork(wire, true);
                AddViolation(new WireTerminatedAtWrongPin(wireChain, signal, otherConnector,
                    wrongTerminatedConnectorsCanvasObjects));
                return true;
            }

            // The wire might be missing. In this case it is probably in the process of being deleted
            // and should not be flagged
            return false;
        }
    }
}
