/*
 * Holds a from and a to conductive layer, plus a reference to the layer list passed in at
 * construction.
 */
namespace KiCadLib.PCB
{
    class ConductiveLayerPair
    {
        private LayerList layers;
        public PCBConductiveLayer FromLayer { get; set; }
        public PCBConductiveLayer ToLayer { get; set; }

        public ConductiveLayerPair(LayerList layers)
        {
            this.layers = layers;
        }
    }
}
