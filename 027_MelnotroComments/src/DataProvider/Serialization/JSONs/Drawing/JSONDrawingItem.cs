/*
 * Serialized form of one drawing item: integer type and line size, an HTML color string, integer
 * vertex points and four integer area bounds.
 */
using System;

namespace Melnotro.Comments.DataProvider.Serialization.JSONs.Drawing
{
    public class JSONPoint
    {
        public int X { get; set; }

        public int Y { get; set; }
    }

    public class JSONDrawingItem
    {
        public string Color { get; set; }

        public int Type { get; set; }

        public int LineSize { get; set; }

        public JSONPoint[] Vertices { get; set; }

        public int AreaTop { get; set; }

        public int AreaLeft { get; set; }

        public int AreaBottom { get; set; }

        public int AreaRight { get; set; }
    }
}
