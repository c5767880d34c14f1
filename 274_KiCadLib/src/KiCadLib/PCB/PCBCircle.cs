/*
 * Circle primitive on a layer whose geometry is held as a Line. Its bounding rectangle is that
 * line's rectangle, and Fill starts false.
 */
namespace KiCadLib.PCB
{
    internal class PCBCircle : PCBPrimitive
    {
        public Line Line { get; set; }
        public bool Fill { get; set; }

        public PCBCircle(PCBLayer layer, int tag) :
            base(layer, tag)
        {
            Line = new Line();
            Fill = false;
        }

        public override CoordRect Rect()
        {
            return this.Line.Rect();
        }

        public override string ToString()
        {
            return string.Format("Rect");
        }
    }
}
