/*
 * Visitable text DTO with position, value, visibility, layer and rotation, plus lists of polygons
 * and Uni entries. Each list's Add method drops items that fail the matching
 * GraphicalValidityTester check, but adding to the lists directly skips that check.
 */
using System.Collections.Generic;
using ExportProject.PCB.Dto.Graphite;
using Newtonsoft.Json;

namespace ExportProject.PCB.Dto;

public class Text : IVisitable
{
    public string Id { get; set; }
    public int X { get; set; }
    public int Y { get; set; }
    public string Value { get; set; }
    public bool Hidden { get; set; }
    public int Layer { get; set; }
    public int LayerVariant { get; set; }
    public double Rotation { get; set; }

    public void Accept(IPcbObjectVisitor visitor)
    {
        visitor.Visit(this);
    }
    
    public List<Polygon> Polygons { get; } = new();
    
    public List<Uni> Unis { get; } = new();
    
    public void AddPolygon(Polygon polygon)
    {
        if (!GraphicalValidityTester.TestPolygon(polygon)) return;
        Polygons.Add(polygon);
    }
    
    public void AddUni(Uni uni)
    {
        if (!GraphicalValidityTester.TestUni(uni)) return;
        Unis.Add(uni);
    }
}
