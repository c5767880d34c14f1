/*
 * Rectangle primitive on a layer whose outline is held as a Line. Fill starts false, and the
 * bounding rectangle is the line's rectangle.
 */
namespace KiCadLib.PCB
{
    internal class PCBRect : PCBPrimitive
    {
        public Line Line { get; set; }
        public bool Fill { get; set; }

        public PCBRect(PCBLayer layer, int tag) :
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
