/*
 * Graphical polygon on a layer, described by a Surface and filled unless Fill is changed.
 */
namespace KiCadLib.PCB
{
    internal class PCBGrPolygone : PCBPrimitive
    {
        public Surface Surface { get; set; }
        public double? Width { get; set; }    // not supported yet
        public bool Fill { get; set; }

        public override CoordRect Rect()
        {
            // The constructor does not create Surface, so it must be assigned before Rect is
            // called.
            return Surface.Rect();
        }

        public PCBGrPolygone(PCBLayer layer, int tag):
            base(layer, tag)
        {
            Fill = true;
        }


        public override string ToString()
        {
            return string.Format("Graphical polygone with {0} vertices", Surface != null ? Surface.Shape.Vertices.Count : 0);
        }
    }
}
