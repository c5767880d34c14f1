/*
 * Describes a placed footprint: reference, value, texts, footprint name, free-form properties and
 * placement layer, on top of a container of primitives. Its bounding rectangle is the union of its
 * primitives shifted by the component position Pt. Its used layers are those the container
 * collects.
 */
using System.Collections.Generic;
using SDKImporter.KiCad;

namespace KiCadLib.PCB
{
    internal class PCBComponent : PCBContainer
    {
        public string Reference { get; set; }
        public string Value { get; set; }
        public PCBBoardLayer PlacedLayer { get; set; }
        public PCBSymbolText ValueText { get; set; }
        public PCBSymbolText ReferenceText { get; set; }
        public string Description { get; set; }
        public string Tags { get; set; }
        public string Path { get; set; }
        public string Footprint { get; set; }
        public List<KeyValuePair<string,string>> Properties { get; set; }
        public double? Angle { get; set; }
        public double? Clearence { get; set; }    // not supported yet
        public double? SolderMaskMargin { get; set; }   // not supported yet
        public double? SolderPasteMargin { get; set; }   // not supported yet
        public double? SolderPasteMarginRatio { get; set; }    // not supported yet


        public override CoordRect Rect()
        {
            CoordRect result = base.Rect();
            // Primitives are measured relative to Pt, so the union is moved into place. Pt must be
            // set, or reading Pt.X throws. For example, a union of (0,0)-(2,1) with Pt (10,5) is
            // moved by 10 and 5.
            result.MoveBy(Pt.X, Pt.Y);
            return result;
        }

        public PCBComponent(int tag) : base(tag) 
        {
            Properties = new List<KeyValuePair<string, string>>();
        }

        public override string ToString()
        {
            return string.Format("Component {0}", Reference);
        }

        public override void GetUsedLayers(HashSet<PCBLayer> layers)
        {
            base.GetUsedLayers(layers);
        }
    }
}
