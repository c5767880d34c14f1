/*
 * Named pin base on PCBContainer with a tag; it prints its name and the base's point, or
 * "undefined" coordinates when Pt is not set.
 */
namespace CRLib.PCB
{
    abstract class PCBPin : PCBContainer
    {
        public PCBPin(int tag)
            : base(tag)
        {}

        public string Name { get; set; } // 'Name' attribute

        //
        // queries
        //

        public override string ToString()
        {
            string xCoord = Pt != null ? Pt.X.ToString() : "undefined";
            string yCoord = Pt != null ? Pt.Y.ToString() : "undefined";

            return $"Pin {Name} on [{xCoord},{yCoord}]";
        }
    }
}
