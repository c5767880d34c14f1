/*
 * Copper layer with an owner, a layer number that starts as its sort key, and a conductive layer
 * type that can be set only once. Caption combines the class caption, the quoted name and the
 * owner caption.
 */
using System;
using SDKImporter.Common;

namespace KiCadLib.PCB
{
    class PCBConductiveLayer : PCBBoardLayer
    {
        public override string Caption
        {
            get { return this.LayerClass.Caption() + " '" + this.Name + "' ("+this.LayerOwner.Caption()+")"; }
        }

        public PCBConductiveLayer(String name, int sortKey) : 
            base(name, sortKey)
        {
            // The layer number starts equal to the sort key and can be overwritten afterwards.
            LayerNumber = sortKey;
        }


        public int LayerNumber { get; set; }

        private ConductiveLayerType layerType;
        public ConductiveLayerType LayerType
        {
            get
            {
                return layerType;
            }
            set
            {
                // While the type is still UNKNOWN, any value is accepted. After that, assigning
                // the same value does nothing and assigning a different one throws.
                if (this.layerType == ConductiveLayerType.UNKNOWN)
                {
                    this.layerType = value;
                    return;
                }
                if (this.layerType != value)
                    throw new SDKImporter.KiCad.KiCadException("ConductiveLayer Type already initialized: " + this.Name);
            }
        }

        private LayerOwner layerOwner;
        public LayerOwner LayerOwner
        {
            get { return layerOwner; }
            set { layerOwner = value; }
        }
    }
}
