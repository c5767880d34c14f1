/*
 * PCB component DTO that adds fills and properties to GroupObject's tracks, texts and arcs. Fills
 * must pass GraphicalValidityTester.TestFill; properties are stored unchecked.
 */
using System.Collections.Generic;
using ExportProject.Sch.Dto;
using Newtonsoft.Json;

namespace ExportProject.PCB.Dto;

public class Component : GroupObject, IVisitable
{
    public string Id { get; set; }
    public string UniqueId { get; set; }
    public string Designator { get; set; }
    public List<Fill> Fills { get; } = new();
    public List<Property> Properties { get; } = new();

    public void Accept(IPcbObjectVisitor visitor)
    {
        visitor.Visit(this);
    }
    
    public void AddFill(Fill fill)
    {
        if (!GraphicalValidityTester.TestFill(fill)) return;
        Fills.Add(fill);
    }

    public void AddProperty(Property property)
    {
        Properties.Add(property);
    }
}
