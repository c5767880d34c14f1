/*
 * Stroke settings that start at width 0, a solid line type and no color.
 */
namespace KiCadLib.SCH
{
    class StrokeBase
    {
        public int Width { get; set; }
        public LineType Type { get; set; }
        public Color4D Color { get; set; }

        public StrokeBase()
        {
            Width = 0;
            Type = LineType.Solid;
            Color = null;
        }
    }
}
