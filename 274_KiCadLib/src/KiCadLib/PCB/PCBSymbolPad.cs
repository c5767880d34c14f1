/*
 * Footprint pad with a name, type, shape, position, size, drill data, mask and paste margins,
 * thermal settings, the set of layers it is on, and a geometry list. Its used layers come from
 * that Layers set rather than from the base class's single Layer. Its bounding rectangle comes
 * from its position alone.
 */
using System.Collections.Generic;

namespace KiCadLib.PCB
{
    internal class PCBSymbolPad : PCBPrimitive
    {
        public string Name { get; set; }
        public FootprintPadstackType Type { get; set; }
        public FootprintPadstackShape Shape { get; set; }
        public Pt Pt { get; set; }
        public double? Angle { get; set; }
        public Pt Size { get; set; }
        public double? Drill { get; set; }
        public double? Drill2 { get; set; }  // second drill hole for oval shape drills.
        public string DrillShape { get; set; }  // defaults to "circular", "oval"
        public Pt DrillOffset { get; set; }
        public double? RoundRectRatio { get; set; }
        public double? DieLength { get; set; }
        public double? SolderMaskMargin { get; set; }
        public double? SolderPasteMargin { get; set; }
        public double? SolderPasteMarginRatio { get; set; }
        public double? Clearence { get; set; }
        public int? ZoneConnect { get; set; }   // zone connect strategy.
        public double? ThermalWidth { get; set; } // cross hatch width.
        public double? ThermalGap { get; set; }     // cross hatch gap.
        public string PinType { get; set; }  // pad electrical type
        public string PinFunction { get; set; }
        public HashSet<PCBLayer> Layers { get; set; }
        public GeometryList GeometryList { get; private set; }

        public PCBSymbolPad(PCBLayer layer, int tag) : base(layer, tag)
        {
            this.GeometryList = new GeometryList();
            // Both collections exist from construction, though Layers can be replaced through its
            // setter.
            Layers = new HashSet<PCBLayer>();
        }

        public override CoordRect Rect()
        {
            // Size is not taken into account, and Pt must be assigned or this throws.
            return this.Pt.Rect();
        }

        public override string ToString()
        {
            string xString = Pt != null ? Pt.X.ToString() : "undefined";
            string yString = Pt != null ? Pt.Y.ToString() : "undefined";
            return string.Format("Pad {0} on [{1},{2}]", Name, xString, yString);
        }


        public override void GetUsedLayers(HashSet<PCBLayer> layers)
        {
            // Replaces the base behaviour, so the base Layer is added only if it is also in
            // Layers.
            if (layers != null && Layers != null)
                layers.UnionWith(Layers);
        }
    }
}
