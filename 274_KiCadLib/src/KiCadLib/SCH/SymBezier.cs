/*
 * Data holder for a Bezier drawing item, with its vertex count and points.
 */
using SDKImporter.Common.Geometry;
using SDKImporter.Common.Tokenize;

namespace KiCadLib.SCH
{
    internal class SymBezier : SymDrawingBase
    {
        public int NumVertex { get; set; }
        public PtList Vertex { get; set; }
    }
}
