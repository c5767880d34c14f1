using System;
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
    }
}
