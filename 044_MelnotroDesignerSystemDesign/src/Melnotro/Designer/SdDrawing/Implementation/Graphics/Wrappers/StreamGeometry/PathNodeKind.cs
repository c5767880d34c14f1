namespace Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.StreamGeometry
{
    // The kinds of a path's nodes, which no file of the tree held: written from its callers.
    public enum PathNodeKind
    {
        Move,
        Line,
        Arc
    }
}
