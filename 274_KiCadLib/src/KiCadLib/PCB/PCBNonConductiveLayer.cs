/*
 * PCBBoardLayer is the abstract base for board layers, which always carry a sort key.
 * PCBNonConductiveLayer adds an owner, a write-once layer type, and a caption made of the class
 * caption, the quoted name and the owner caption. It never reports a restricted area.
 */
using System;
using SDKImporter.Common;

namespace KiCadLib.PCB
{
    internal abstract class PCBBoardLayer : PCBLayer
    {
        protected PCBBoardLayer(string name, int sortKey) :
            base(name, sortKey) { }
    }

    internal class PCBNonConductiveLayer : PCBBoardLayer
    {
        public override string Caption
        {
            get { return this.LayerClass.Caption() + " '" + this.Name + "' ("+this.LayerOwner.Caption()+")"; }
        }

        private NonConductiveLayerType layerType;
        public NonConductiveLayerType LayerType
        {
            get
            {
                return layerType;
            }
            set
            {
                // While the type is UNKNOWN, any value is accepted. After that, repeating the
                // value does nothing and a different value throws KiCadException.
                if (this.layerType == NonConductiveLayerType.UNKNOWN)
                {
                    this.layerType = value;
                    return;
                }
                if (this.layerType != value)
                    throw new SDKImporter.KiCad.KiCadException("NonConductiveLayer Type already initialized: " + this.Name);
            }
        }

        private LayerOwner layerOwner;
        public LayerOwner LayerOwner
        {
            get { return layerOwner; }
            set { layerOwner = value; }
        }

        public PCBNonConductiveLayer(String name, int sortKey) :
            base(name, sortKey) { }

        public bool IsRestrictedArea()
        {
            return false;
        }
    }
}
