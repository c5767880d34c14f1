/*
 * Holds the vertex array and vertex count that polyline schematic entities share. The array is
 * sized with SetSize and copied in full when an entity needs a private copy.
 */
using System;
using rt_basic;

namespace Melnotro.WorkspaceManager.DataModel;

internal class PolyLineSCHEntitySharedData : SCHEntitySharedData
{
    private TLocation[] vertices = [];

    public int Count { get; private set; }
    public TLocation[] Vertices
    {
        get => vertices;
        private set => vertices = value;
    }

    public PolyLineSCHEntitySharedData()
    {
    }
    public void SetSize(int aSize)
    {
        // Array.Resize keeps existing vertices up to the new size and leaves any added slots at
        // their default value.
        Array.Resize(ref vertices, aSize);
        Count = aSize;
    }

    public override void AssignFrom(SharedData source)
    {
        PolyLineSCHEntitySharedData sourcePoly = (PolyLineSCHEntitySharedData)source;
        // Resizing first makes the target array exactly as long as the source count, so CopyTo
        // fits.
        SetSize(sourcePoly.Count);
        sourcePoly.Vertices.CopyTo(Vertices, 0);
        base.AssignFrom(source);
    }
}
