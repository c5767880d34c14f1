using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Har.WiringDiagram.DesignUtils;

/// <summary>
/// The class that may be used to calculate nets in the wiring diagram.
/// </summary>
public class HarnessWiringDiagramConnectionGraph
{
    /// <summary>
    /// A pin is keyed by its own id and a wire by the ids of both ends, so pins and wires that meet
    /// at one point share a list. Example: a wire from pin A to pin B is listed under A and under
    /// B.
    /// </summary>
    private readonly Dictionary<Layer2Id, List<Node>> nodesByPoint = new();
    private readonly Dictionary<ISchDataHarnessWire, HarnessWire> wiresByData = new();

    private readonly Dictionary<Layer2Id, Node> pins = new();
    private readonly Dictionary<Layer2Id, Node> wires = new();
    

    /// <summary>
    /// Registers the given pin. This method allows to register HarnessComponentItem and also HarnessNoConnect in the graph
    /// </summary>
    /// <param name="pinId">Identifier of the pin to be registered</param>
    public void RegisterPin(Layer2Id pinId)
    {
        // The old node is only flagged as removed; it stays in nodesByPoint until Prepare, and the
        // traversal skips it.
        RemovePin(pinId);
        var node = new Node(NodeType.Pin, pinId);
        pins[pinId] = node;
        nodesByPoint.GetOrCreate(pinId).Add(node);
    }

    /// <summary>
    /// Registers the given wire, replacing any previously registered wire with this id; nodes by the ends of the wire are updated.
    /// </summary>
    /// <param name="wire">The wire to register</param>
    public void RegisterWire(HarnessWire wire)
    {
        // Replacing a wire leaves the old node flagged in the end lists until Prepare, so a wire
        // whose ends moved is not reached through its old ends.
        RemoveWire(wire.Id);
        var node = new Node(NodeType.Wire, wire.Id)
        {
            StartPoint = wire.EndJunction1ConnectedObjectId,
            EndPoint = wire.EndJunction2ConnectedObjectId,
            Wire = wire
        };
        wires[wire.Id] = node;
        nodesByPoint.GetOrCreate(wire.EndJunction1ConnectedObjectId).Add(node);
        nodesByPoint.GetOrCreate(wire.EndJunction2ConnectedObjectId).Add(node);
        wiresByData[wire.DataObject] = wire;
    }

    /// <summary>
    /// Registers the given no-connect
    /// </summary>
    /// <param name="harnessNoConnect">No-connect to register</param>
    public void RegisterNoConnect(HarnessNoConnect harnessNoConnect)
    {
        RegisterPin(harnessNoConnect.Id);
    }

    /// <summary>
    /// Calculates a text that should be displayed in net field on PCB if wire with given id will be used as the net.
    /// </summary>
    /// <param name="wireId">Wire id to get net name for</param>
    /// <returns>Net name that should be displayed</returns>
    public string GetNetName(Layer2Id wireId)
    {
        // "*" is returned for an unknown wire, the same value a node holds before any signal names
        // it.
        return wires.TryGetValue(wireId, out var wireNode) ? wireNode.NetName : "*";
    }

    /// <summary>
    /// Checks if given 2 pins are connected
    /// </summary>
    /// <param name="pin1Id">Identifier of the 1st pin</param>
    /// <param name="pin2Id">Identifier of the 2nd pin</param>
    /// <returns>True if pins are connected, false in other cases</returns>
    public bool ArePinsConnected(Layer2Id pin1Id, Layer2Id pin2Id)
    {
        if (!pins.TryGetValue(pin1Id, out var firstNode))
        {
            return false;
        }
        // Nets are computed lazily. Every node reached shares the same result sets, so a later
        // query from any pin in the net reuses them until Prepare resets them.
        if (!firstNode.Processed)
        {
            FindNets(firstNode);
        }

        return firstNode.PinsInNet?.Contains(pin2Id) ?? false;
    }

    /// <summary>
    /// Gets all wires in net that connects 2 pins
    /// </summary>
    /// <param name="pin1Id">Identifier of the 1st pin</param>
    /// <param name="pin2Id">Identifier of the 2nd pin</param>
    /// <returns>Enumerable of wires in the net that connects 2 pins</returns>
    public IEnumerable<HarnessWire> GetWiresInNet(Layer2Id pin1Id, Layer2Id pin2Id)
    {
        if (!pins.TryGetValue(pin1Id, out var firstNode))
        {
            return Array.Empty<HarnessWire>();
        }
        if (!firstNode.Processed)
        {
            FindNets(firstNode);
        }

        // A fresh empty set is returned when the pins are connected but no wire was collected, for
        // example when both pins share one point.
        return firstNode.PinsInNet != null && firstNode.PinsInNet.Contains(pin2Id)
                   ? firstNode.WiresInNet ?? new HashSet<HarnessWire>()
                   : Array.Empty<HarnessWire>();
    }

    /// <summary>
    /// Iterates through wires and pins to find the net and pins and wires that are in the given net
    /// </summary>
    /// <param name="startingPin">Starting pin of the process</param>
    private void FindNets(Node startingPin)
    {
        var pinsInNet = new HashSet<Layer2Id>();
        var wiresInNet = new HashSet<HarnessWire>();
        var nodesToProcess = new Queue<Node>(new[] {startingPin});

        while (nodesToProcess.Count > 0 && nodesToProcess.Dequeue() is var node)
        {
            // Nodes are enqueued once from each shared point, so duplicates reach the queue; the
            // Processed check makes each node count once.
            if (node.Processed) continue;
            if (node.Removed) continue;
            node.Processed = true;
            node.WiresInNet = wiresInNet;
            node.PinsInNet = pinsInNet;
            if (node.NodeType == NodeType.Pin)
            {
                pinsInNet.Add(node.NodeId);
                // The indexer does not guard against a missing key; a pin's own id is always a key
                // while the pin is registered, because RegisterPin adds it.
                nodesByPoint[node.NodeId].ForEach(n => nodesToProcess.Enqueue(n));
                continue;
            }

            if (node.Wire != null)
            {
                wiresInNet.Add(node.Wire);
            }

            // An empty end id means that end of the wire is unconnected, so there is nothing to
            // follow from it.
            if (!node.StartPoint.IsEmpty)
            {
                // This lookup throws if the end id was never a key. RegisterWire adds both ends,
                // and Prepare deletes only lists that became empty.
                nodesByPoint[node.StartPoint].ForEach(n => nodesToProcess.Enqueue(n));
            }

            if (!node.EndPoint.IsEmpty)
            {
                nodesByPoint[node.EndPoint].ForEach(n => nodesToProcess.Enqueue(n));
            }
        }
    }

    /// <summary>
    /// Removes the given pin from the graph
    /// </summary>
    /// <param name="pinId">Identifier of the pin to be removed</param>
    public void RemovePin(Layer2Id pinId)
    {
        if (pins.TryGetValue(pinId, out var node))
        {
            node.Removed = true;
        }
    }

    /// <summary>
    /// Removes the given wire from the graph
    /// </summary>
    /// <param name="wireId">Identifier of the wire to be removed</param>
    public void RemoveWire(Layer2Id wireId)
    {
        if (wires.TryGetValue(wireId, out var node))
        {
            node.Removed = true;
            // Wire is always set for wire nodes, since RegisterWire is the only place they are
            // created.
            wiresByData.Remove(node.Wire!.DataObject);
        }
    }
    /// <summary>
    /// Removes the given no-connect from the graph
    /// </summary>
    /// <param name="noConnectId">Identifier of the no-connect to be removed</param>
    public void RemoveNoConnect(Layer2Id noConnectId)
    {
        RemovePin(noConnectId);
    }

    /// <summary>
    /// Keys are gathered into a list first, because removing from a Dictionary while enumerating it
    /// throws.
    /// </summary>
    private void CleanRemovedNodes(Dictionary<Layer2Id, Node> collection)
    {
        foreach (var (key, _) in collection.Where(kv => kv.Value.Removed).ToList())
        {
            collection.Remove(key);
        }
    }

    /// <summary>
    /// Removes removed items from the collections and prepares the graph to calculate nets
    /// </summary>
    public void Prepare()
    {
        //Clean removed nodes from all dictionaries
        CleanRemovedNodes(pins);
        CleanRemovedNodes(wires);
        foreach (var nodes in nodesByPoint.Values)
        {
            nodes.RemoveAll(n => n.Removed);
        }
        foreach (var (key, _) in nodesByPoint.Where(kv => kv.Value.Count == 0).ToList())
        {
            nodesByPoint.Remove(key);
        }
        //Reset processed information
        foreach (var node in pins.Values)
        {
            node.Reset();
        }
        foreach (var node in wires.Values)
        {
            node.Reset();
        }
    }

    /// <summary>
    /// Sets the net name for the wire
    /// </summary>
    /// <param name="pin1">Pin 1 of the harness signal</param>
    /// <param name="pin2">Pin 2 of the harness signal</param>
    /// <param name="netName">Net name to set</param>
    public void SetNetNameForSignal(Layer2Id pin1, Layer2Id pin2, string netName)
    {
        foreach (var wire in GetWiresInNet(pin1,pin2))
        {
            if (!wires.TryGetValue(wire.Id, out var node)) continue;
            // The first signal replaces "*". Later signals on the same wire are appended, so two
            // signals give "S1/S2" and repeating a call appends the name again.
            if (string.IsNullOrEmpty(node.NetName) || node.NetName.Equals("*"))
            {
                node.NetName = netName;
            }
            else
            {
                node.NetName += '/' + netName;
            }
        }
    }

    private enum NodeType
    {
        Pin,
        Wire
    }

    private class Node
    {
        public Node(NodeType nodeType, Layer2Id pinId)
        {
            NodeId = pinId;
            NodeType = nodeType;
        }

        public Layer2Id NodeId { get; }
        public NodeType NodeType { get; }
        public Layer2Id EndPoint { get; init; }
        public Layer2Id StartPoint { get; init; }
        public HarnessWire? Wire { get; init; }
        public HashSet<HarnessWire>? WiresInNet { get; set; }
        public HashSet<Layer2Id>? PinsInNet { get; set; }
        public string NetName { get; set; } = "*";
        public bool Processed { get; set; }
        public bool Removed { get; set; }

        public void Reset()
        {
            PinsInNet = null;
            WiresInNet = null;
            Processed = false;
            NetName = "*";
        }
    }
}
