using System;
using System.Linq;
using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Layer sets the board helpers hand to iterator filters.
    /// </summary>
    public static class PCBConstant
    {
        /// <summary>
        /// Every layer of the older numbering, eV6_NoLayer included, so a filter with it leaves out
        /// no object for its layer (nets and other layerless objects sit on eV6_NoLayer).
        /// </summary>
        public static readonly TV6_LayerSet V6AllLayersSet = new TV6_LayerSet((TV6_Layer[])Enum.GetValues(typeof(TV6_Layer)));

        /// <summary>
        /// The signal layers of the older numbering: top, the thirty mid layers and bottom.
        /// </summary>
        public static readonly TV6_LayerSet V6SignalLayersSet = new TV6_LayerSet(Enumerable.Range((int)TV6_Layer.eV6_TopLayer, TV6_Layer.eV6_BottomLayer - TV6_Layer.eV6_TopLayer + 1).Select(l => (TV6_Layer)l).ToArray());

        /// <summary>
        /// The internal planes of the older numbering: the sixteen planes.
        /// </summary>
        public static readonly TV6_LayerSet V6InternalPlanes = new TV6_LayerSet(Enumerable.Range((int)TV6_Layer.eV6_InternalPlane1, TV6_Layer.eV6_InternalPlane16 - TV6_Layer.eV6_InternalPlane1 + 1).Select(l => (TV6_Layer)l).ToArray());
    

        /// <summary>
        /// The silkscreen (overlay) layers, top and bottom.
        /// </summary>
        public static readonly TLayerPartition[] V7SilkscreenLayers = { TLayerPartition.eV7_TopOverlay, TLayerPartition.eV7_BottomOverlay };
    }
}
