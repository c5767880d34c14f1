/*
 * Models a placed component as a container of primitives whose coordinates are relative to its
 * point Pt. A second container holds primitives that are already in absolute coordinates. Rect
 * moves the bounds of the relative children by Pt, then extends them with the absolute ones.
 * GetUsedLayers walks both containers. The class also carries placement, lock and footprint
 * attributes, and the gate list that its board pins consult for lock modes.
 */
namespace CRLib.PCB
{
    using System.Collections.Generic;

    internal class PCBComponent : PCBContainer
    {
        /// <summary>
        /// [OPTIONAL]
        /// Reference number described in a schematic, 
        /// such as C1 and R5000-1 and that consists 
        /// of alphabetical characters, numerals, hyphens, and slashes (/) .
        /// </summary>
        public string Reference { get; set; }

        /// <summary>
        /// [OPTIONAL]
        /// </summary>
        public int? GateCount { get; set; }

        public int? PinCount { get; set; }

        public string Part { get; set; }

        /// <summary>
        /// [OPTIONAL]
        /// </summary>
        public string StockId { get; set; }

        public string Package { get; set; }

        public string FootprintSpec { get; set; }

        public string Footprint { get; set; }

        public string ReverseFootprint { get; set; }

        public string OriginalReference { get; set; }

        public bool? Placed { get; set; }

        public string PlacementSide { get; set; }

        public bool? LocationLock { get; set; }

        public bool? AngleLock { get; set; }

        public bool? PlacementSideLock { get; set; }

        public bool? IsGenerated { get; set; }

        public bool? PackageSymbol { get; set; }
        
        public bool? OutOfBoard { get; set; }

        public Pt OutOfBoardLocation { get; set; }

        public CoordRect MinRect { get; set; }

        public double? Angle { get; set; }

        public bool? DrawRefDes { get; set; }

        public PCBGateList Gates { get; private set; }

        public PCBFootprint FootprintReference { get; set; }

        public PCBFootprint RevreseFootprintReference { get; set; }

        /// <summary>
        /// Created with this component's tag; its primitives are not offset by Pt in Rect.
        /// </summary>
        public PCBContainer AbsoluteCoordinateContainer { get; private set; }

        public CRLayerMap LayerMap { get; set; }

        public override CoordRect Rect()
        {
            // The base union is in component-local coordinates, so it is moved by Pt before the
            // absolute-coordinate primitives, which need no shift, are merged in.
            var ret = base.Rect();
            ret.MoveBy(Pt.X, Pt.Y);
            foreach(var prim in AbsoluteCoordinateContainer.Primitives){
                ret.Extend(prim.Rect());
            }
            return ret;
        }

        public PCBComponent(int tag) : base(tag){
            AbsoluteCoordinateContainer = new PCBContainer(tag);
            // Gates start empty; board pins resolve gate numbers through it, and an unknown number
            // gives no gate.
            Gates = new PCBGateList();
        }

        public override string ToString() => $"Component {Reference}";
        
        public override void GetUsedLayers(HashSet<PCBLayer> layers){
            base.GetUsedLayers(layers);
            AbsoluteCoordinateContainer.GetUsedLayers(layers);
        }
    }
}
