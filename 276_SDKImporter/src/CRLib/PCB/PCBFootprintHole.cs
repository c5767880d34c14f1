/*
 * Models a hole in a footprint: its footprint layer, an optional type and a circle. ToString
 * prints "undefined" when the circle or its centre point is missing.
 */
namespace CRLib.PCB
{

    internal class PCBFootprintHole : PCBObject
    {
        public PCBFootprintLayer FootLayer { get; set; }

        public int? HoleType { get; set; }

        public Circle Circle { get; set; }
        
        public override string ToString(){
            return string.Format("Hole on [{0},{1}]",
                Circle?.Pt != null ? Circle.Pt.X.ToString() : "undefined",
                Circle?.Pt != null ? Circle.Pt.Y.ToString() : "undefined");
        }
    }
}
