/*
 * Models a padstack placed inside a footprint, with an optional padstack group. Its bounds are
 * only its placement point, and ToString prints "undefined" when that point is missing.
 */
namespace CRLib.PCB
{
    using System.Collections.Generic;

    internal class PCBFootprintFpadstack : PCBPadstack
    {
        /// <summary>
        /// [OPTIONAL]
        /// </summary>
        public string PadstackGroup { get; set; }

        public PCBFootprintFpadstack(PCBLayer layer, int tag)
            : base(layer, tag)
        {
        }

        public override CoordRect Rect() => Pt.Rect();

        public override string ToString() => 
            $"Fpadstack {FootprintPadstackName} in [{(Pt != null ? Pt.X.ToString() : "undefined")},{(Pt != null ? Pt.Y.ToString() : "undefined")}]";
    }

    internal class PCBFpadstackList : List<PCBFootprintFpadstack>
    {
    }
}
