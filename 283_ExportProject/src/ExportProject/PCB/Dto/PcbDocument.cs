/*
 * Root PCB export document: a Document whose Type is preset to "PCB", holding nets, components,
 * connections, a board and polygon index lists keyed by ID.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ExportProject.PCB.Dto;

public class PcbDocument : Document, IVisitable
{
    public PcbDocument()
    {
        Type = "PCB";
    }
    
    public List<Net> Nets { get; } = new();
    public List<Component> Components { get; } = new();
    public List<Connection> Connections { get; } = new();
    public Dictionary<string, List<int>> PolygonIndices { get; } = new();
    public Board Board { get; set; }

    public void AddNet(Net net)
    {
        if (!GraphicalValidityTester.TestNet(net)) return;
        Nets.Add(net);
    }
    
    public void AddComponent(Component component)
    {
        if (!GraphicalValidityTester.TestComponent(component)) return;
        Components.Add(component);
    }

    public void AddConnection(Connection connection)
    {
        // Contains uses Connection.Equals, so a value-equal connection is skipped before the
        // validity test runs.
        if (Connections.Contains(connection) || !GraphicalValidityTester.TestConnection(connection)) return;
        Connections.Add(connection);
    }
    
    /// <summary>
    /// Dictionary.Add throws ArgumentException if id is already present. No validity check is
    /// applied here.
    /// </summary>
    public void AddIndice(string id, List<int> indices)
    {
        PolygonIndices.Add(id, indices);
    }

    public void Accept(IPcbObjectVisitor visitor)
    {
        visitor.Visit(this);
    }
}
