/*
 * Visitable DTO for a board's graphical content. Each Add method passes the item through the
 * matching GraphicalValidityTester check and silently drops it on failure. Outline and
 * BoardPolygon are assigned directly, without any check.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ExportProject.PCB.Dto;

public class Board : IVisitable
{
    public string Id { get; set; }
    
    /// <summary>
    /// The lists are getter-only, but adding to them directly skips the validity tests that the Add
    /// methods apply.
    /// </summary>
    public List<Polygon> Polygons { get; } = new();
    public Polygon Outline { get; set; }
    public List<Track> Tracks { get; } = new();
    public List<Text> Texts { get; } = new();
    public List<Via> Vias { get; } = new();
    public List<Pad> Pads { get; } = new();
    public List<Fill> Fills { get; } = new();
    public List<Arc> Arcs { get; } = new();
    public List<Layer> Layers { get; } = new();
    public Polygon BoardPolygon { get; set; }

    public void AddPolygon(Polygon polygon)
    {
        if (!GraphicalValidityTester.TestPolygon(polygon)) return;
        Polygons.Add(polygon);
    }

    public void AddTrack(Track track)
    {
        if (!GraphicalValidityTester.TestTrack(track)) return;
        Tracks.Add(track);
    }
    
    public void AddText(Text text)
    {
        if (!GraphicalValidityTester.TestText(text)) return;
        Texts.Add(text);
    }
    
    public void AddVia(Via via)
    {
        // Contains relies on Via.Equals. A via that matches one already held in net, position,
        // sizes, layer and mask expansion is ignored, even if its Id differs.
        if (Vias.Contains(via) || !GraphicalValidityTester.TestVia(via)) return;

        Vias.Add(via);
    }
    
    public void AddPad(Pad pad)
    {
        if (!GraphicalValidityTester.TestPad(pad)) return;
        Pads.Add(pad);
    }
    
    public void AddFill(Fill fill)
    {
        if (!GraphicalValidityTester.TestFill(fill)) return;
        Fills.Add(fill);
    }
    
    public void AddArc(Arc arc)
    {
        if (!GraphicalValidityTester.TestArc(arc)) return;
        Arcs.Add(arc);
    }
    
    public void AddLayer(Layer layer)
    {
        if (!GraphicalValidityTester.TestLayer(layer)) return;
        Layers.Add(layer);
    }
    
    /// <summary>
    /// Overload resolution picks the visitor's Board overload at compile time.
    /// </summary>
    public void Accept(IPcbObjectVisitor visitor)
    {
        visitor.Visit(this);
    }
}
