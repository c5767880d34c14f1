/*
 * Models a padstack placed on the board. It records which conductive layers it touches and each
 * layer's connect status, plus an optional layer span, hole and geometry pairs. GetUsedLayers adds
 * the non-null conductive layers to the layers collected by the base class. The padstack's bounds
 * come only from its placement point.
 */
namespace CRLib.PCB
{
    using System;
    using System.Collections.Generic;
    using SDKImporter.Zuken;

    /// <summary>
    /// Pairs a conductive layer (Item1) with how the padstack connects to it on that layer (Item2).
    /// </summary>
    internal class BoardPadstackConductiveLayerStatus :
        Tuple<PCBConductiveLayer, PadstackLayerConnectStatus> {
        public BoardPadstackConductiveLayerStatus(PCBConductiveLayer layer, PadstackLayerConnectStatus status) 
            : base(layer, status) {
        }
    }

    internal class PCBBoardPadstack : PCBPadstack
    {
        /// <summary>
        /// [OPTIONAL]
        /// pair of source layer and dest 
        ///	FROM-TO has either 12, 13, 14 n n(n -1)/2
        /// </summary>
        public ConductiveLayerPair FromTo { get; set; }

        /// <summary>
        /// [OPTIONAL]
        /// ignore for now
        /// </summary>
        public int? HoleType { get; set; }

        /// <summary>
        /// [OPTIONAL]
        /// ignore for now
        /// </summary>
        public PCBHole Hole { get; set; }

        /// <summary>
        /// [OPTIONAL]
        /// ignore for now
        /// </summary>
        public int? MsgTag { get; set; }

        public List<BoardPadstackConductiveLayerStatus> ConductiveLayers { get; private set; }

        public List<GeometryPair> Geometries { get; set; }

        public PCBBoardPadstack(PCBLayer layer, int tag)
            : base(layer, tag)
        {
            // The lists start empty so that readers can append to them without checking for null;
            // ConductiveLayers cannot be replaced from outside.
            ConductiveLayers = new List<BoardPadstackConductiveLayerStatus>();
            Geometries = new List<GeometryPair>();
            Hole = null;
        }
        
        public override void GetUsedLayers(HashSet<PCBLayer> layers){
            base.GetUsedLayers(layers);
            
            foreach(var conductiveLayerStatus in ConductiveLayers){
                var conductiveLayer = conductiveLayerStatus.Item1; 
                // Entries with no resolved layer are skipped.
                if(conductiveLayer != null && !layers.Contains(conductiveLayer)){
                    layers.Add(conductiveLayer);
                }
            }
        }

        /// <summary>
        /// Only the placement point gives the bounds, so pad size does not widen this rectangle.
        /// </summary>
        public override CoordRect Rect() => Pt.Rect();

        public override string ToString() => 
            $"Padstack {FootprintPadstackName} in [{(Pt != null ? Pt.X.ToString() : "undefined")},{(Pt != null ? Pt.Y.ToString() : "undefined")}]";
    }
}
