namespace PolygonClipperTypes
{
    /// <summary>
    /// How the host bounds the tessellation of an arc (IContour.AddArc): its points outside, on or
    /// inside the arc; the values of RT_PCB.TArcTessBounds.
    /// </summary>
    public enum TArcTessBounds : byte
    {
        atbOutside = 0,
        atbCenter = 1,
        atbInside = 2
    }
}
