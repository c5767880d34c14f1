/*
 * Line primitive on a layer holding a Line of vertices. Its bounding rectangle is that line's
 * rectangle, and ToString reports the vertex count.
 */
namespace KiCadLib.PCB
{
    internal class PCBLine : PCBPrimitive
    {
        public Line Line { get; set; }

        public PCBLine(PCBLayer layer, int tag) :
            base(layer, tag)
        {
            Line = new Line();
        }

        public override CoordRect Rect()
        {
            return this.Line.Rect();
        }

        public override string ToString()
        {
            return string.Format("Line with {0} vertices", Line != null ? Line.Vertices.Count : 0);
        }
    }
}
