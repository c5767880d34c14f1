/*
 * Visitable polygon DTO with an outline point list and regions on a layer. Points are appended
 * unchecked, while regions must pass GraphicalValidityTester.TestRegion or are dropped.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ExportProject.PCB.Dto;

public class Polygon : IVisitable
{
    public List<Point2d> Points { get; } = new();
    public List<Region> Regions { get; } = new();
    public string Id { get; set; }
    public string Name { get; set; }
    public int LayerVariant { get; set; }
    public bool Fill { get; set; }
    public int Layer { get; set; }

    public void Accept(IPcbObjectVisitor visitor)
    {
        visitor.Visit(this);
    }
    
    public void AddPoint(Point2d point2d)
    {
        Points.Add(point2d);
    }
    
    public void AddRegion(Region region)
    {
        if (!GraphicalValidityTester.TestRegion(region)) return;
        Regions.Add(region);
    }
}
