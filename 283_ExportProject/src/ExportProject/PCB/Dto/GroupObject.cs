/*
 * Base for grouped PCB graphics: tracks, texts and arcs. Each is added only if its
 * GraphicalValidityTester check passes, and failing items are dropped without notice. Component
 * inherits these lists.
 */
using System.Collections.Generic;

namespace ExportProject.PCB.Dto;

public class GroupObject
{
    public List<Track> Tracks { get; } = new();
    public List<Text> Texts { get; } = new();
    public List<Arc> Arcs { get; } = new();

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

    public void AddArc(Arc arc)
    {
        
        if (!GraphicalValidityTester.TestArc(arc)) return;
        Arcs.Add(arc);
    }
}
