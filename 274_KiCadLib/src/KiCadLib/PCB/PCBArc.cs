/*
 * Places an arc geometry on a PCB layer. Its bounding rectangle and its text form come straight
 * from the Arc, which the constructor creates empty.
 */
namespace KiCadLib.PCB
{
    internal class PCBArc : PCBPrimitive
    {
        public Arc Arc { get; set; }

        public PCBArc(PCBLayer layer, int tag) :
            base(layer, tag)
        {
            Arc = new Arc();
        }

        public override CoordRect Rect()
        {
            return this.Arc.Rect();
        }

        public override string ToString()
        {
            return Arc.ToString();
        }
    }
}
