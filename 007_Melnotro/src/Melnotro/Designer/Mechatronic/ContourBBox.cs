namespace Melnotro.Designer.Mechatronic
{
    /// <summary>
    /// The bounding box of a contour's points.
    /// </summary>
    public class ContourBBox
    {
        public long MinX { get; set; }

        public long MinY { get; set; }

        public long MaxX { get; set; }

        public long MaxY { get; set; }
    }
}
