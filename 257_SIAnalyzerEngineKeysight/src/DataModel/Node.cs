/*
 * Groups the connections that meet at one node. The deserialized List<Connection> is exposed
 * unchanged as a read-only list of IConnection.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results;

namespace SIAnalyzer.Engine.Keysight.DataModel;

public class Node : INode
{
    [JsonConstructor]
    public Node(List<Connection> nodeConnections)
    {
        NodeConnections = nodeConnections;
    }

    public IReadOnlyList<IConnection> NodeConnections { get; }
}
