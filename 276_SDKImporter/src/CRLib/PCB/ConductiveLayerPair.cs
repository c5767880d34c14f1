/*
 * Holds a from/to pair of conductive layer numbers and resolves each number to its conductive
 * layer in the given LayerList at the moment the number is set.
 */
using System.Linq;

namespace CRLib.PCB
{
    class ConductiveLayerPair
    {
        private int? from;

        private int? to;

        private LayerList layers;

        public ConductiveLayerPair(LayerList layers)
        {
            this.layers = layers;
        }

        public int? From
        {
            get
            {
                return from;
            }
            set
            {
                // Setting 3 looks up the Conductive layer named "3", so a missing layer leaves
                // FromLayer null; assigning null clears the number but keeps the previous
                // FromLayer.
                if (value.HasValue)
                    FromLayer = (PCBConductiveLayer)layers.GetByName(LayerClass.Conductive, value.ToString());

                from = value;
            }
        }

        public int? To
        {
            get
            {
                return to;
            }
            set
            {
                // Same lookup as From; a number with no matching layer sets ToLayer to null.
                if(value.HasValue)
                    ToLayer = (PCBConductiveLayer)layers.GetByName(LayerClass.Conductive, value.ToString());

                to = value;
            }
        }

        public PCBConductiveLayer FromLayer { get; set; }

        public PCBConductiveLayer ToLayer { get; set; }
    }
}
