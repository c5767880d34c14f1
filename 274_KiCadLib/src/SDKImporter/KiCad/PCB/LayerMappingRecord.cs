/*
 * Pairs one KiCad layer with the target layer chosen for it; both are settable so lookups,
 * adjustors and option loading can fill the target in later.
 */
using PCB;

namespace SDKImporter.KiCad.PCB
{
    //============================================================================================
    class LayerMappingRecord
    {
        //--------------------------------------------------------------------------------------------
        // Property
        public KiCadLib.PCB.PCBLayer KicadLayer { get; set; }
        public V7_Layer MelnotroLayer { get; set; }
        /// <summary>
        /// Mapped means a non-null target with a nonzero ID, the exact opposite of the adjustor's
        /// IsEmptyLayer test.
        /// </summary>
        public bool IsMapped { get { return MelnotroLayer != null && MelnotroLayer.ID != 0; } }
        //--------------------------------------------------------------------------------------------
        // Constructor
        public LayerMappingRecord(KiCadLib.PCB.PCBLayer kicadLayer, V7_Layer melnotroLayer)
        {
            KicadLayer = kicadLayer;
            MelnotroLayer = melnotroLayer;
        }

        public LayerMappingRecord(KiCadLib.PCB.PCBLayer kicadLayer, TV6_Layer melnotroLayer)
        {
            KicadLayer = kicadLayer;
            // Wraps a plain layer value; the data source builds its unmapped records this way from
            // eNoLayer.
            MelnotroLayer = new V7_Layer(melnotroLayer);
        }
    }
    //============================================================================================
}
