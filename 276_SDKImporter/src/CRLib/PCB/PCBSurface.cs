/*
 * Surface primitive whose extent is its Surface's rect and which prints the outline's vertex
 * count, 0 when no surface is set.
 */
namespace CRLib.PCB
{
    class PCBSurface : PCBPrimitive
    {
        public PCBSurface(PCBLayer layer, int tag)
            : base(layer, tag)
        {}

        public Surface Surface { get; set; }

        //
        // abstraction realization
        //

        public override CoordRect Rect()
        {
            return Surface.Rect();
        }

        public override string ToString()
        {
            return $"Surface with {((Surface != null) ? Surface.Shape.Vertices.Count : 0)} vertices";
        }
    }
}
