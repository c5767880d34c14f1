/*
 * Serialized form of a graphical review object: a named anchor with X and Y offsets, a position,
 * and vertices held as a jagged array of points.
 */
namespace Melnotro.Comments.DataProvider.Serialization.JSONs.ReviewGraphicalObject
{
    public class JSONPoint
    {
        public int X { get; set; }

        public int Y { get; set; }
    }

    public class JSONReviewGraphicalObject
    {
        public string Anchor { get; set; }

        public int AnchorOffsetX { get; set; }

        public int AnchorOffsetY { get; set; }

        public int X { get; set; }

        public int Y { get; set; }

        public JSONPoint[][] Vertices { get; set; }

    }
}
