/*
 * Models a pin defined in a footprint, with its circumscribed rectangle, plus a list type for such
 * pins. ToString prints "undefined" coordinates when the point is missing.
 */
namespace CRLib.PCB
{
    using System.Collections.Generic;

    internal class PCBFootprintPin : PCBPin
    {
        /// <summary>
        /// Circumscribed rectangle of a pin
        /// </summary>
        public CoordRect MinRect { get; set; }

        public PCBFootprintPin(int tag) : base(tag)
        {
        }

        public override string ToString() => 
            $"Pin {Name} in [{(Pt != null ? Pt.X.ToString() : "undefined")},{(Pt != null ? Pt.Y.ToString() : "undefined")}]";
    }

    internal class PCBFootprintPinList : List<PCBFootprintPin>
    {
    }
}
