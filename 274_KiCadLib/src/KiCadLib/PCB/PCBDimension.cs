/*
 * Dimension annotation made of its text, feature and crossbar lines, arrow lines, width, height,
 * format and style. Only the text counts toward the bounding rectangle.
 */
namespace KiCadLib.PCB
{
    internal class PCBDimension : PCBPrimitive
    {
        public PCBDimension(PCBLayer layer, int tag) :
            base(layer, tag)
        {
            Pts = null;
        }

        public Text Text { get; set; }
        public Line Feature1 { get; set; }
        public Line Feature2 { get; set; }
        public Line Crossbar { get; set; }
        public Line Arrow1a { get; set; }
        public Line Arrow1b { get; set; }
        public Line Arrow2a { get; set; }
        public Line Arrow2b { get; set; }
        public double? Width { get; set; }
        public string Type { get; set; }
        public double? Height { get; set; }
        public Line Pts { get; set; }
        public PcbDimensionFormat Format { get; set; }
        public PcbDimensionStyle Style { get; set; }

        public override CoordRect Rect()
        {
            // With no Text the rectangle is an empty CoordRect, and the lines never widen it.
            return Text?.Rect() ?? new CoordRect();
        }

        public override string ToString()
        {
            return string.Format("Dimension '{0}'", Text != null ? Text.String : "");
        }
    }
}
