namespace PolygonClipperTypes
{
    /// <summary>
    /// How the host bounds the tessellation of an arc (IContour.AddArc). No file of the tree names
    /// one of its values.
    /// </summary>
    public enum TArcTessBounds : byte
    {
    }
}
