namespace KiCadLib.PCB
{
    /// <summary>
    /// A via: its Donut geometry (drill In, diameter Out) at a point, on the layer it starts from;
    /// FromTo is its layer pair when the file names both layers.
    /// </summary>
    internal class PCBVia : PCBPrimitive
    {
        public Geometry Geometry { get; set; }
        public ConductiveLayerPair FromTo { get; set; }
        public bool IsFree { get; set; }

        public PCBVia(PCBLayer layer, int tag) :
            base(layer, tag)
        {
        }

        public override CoordRect Rect()
        {
            return Geometry?.Rect() ?? new CoordRect();
        }

        public override string ToString()
        {
            return string.Format("Via on [{0},{1}]", Geometry?.Pt?.X, Geometry?.Pt?.Y);
        }
    }
}
