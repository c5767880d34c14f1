/*
 * Models a numbered conductive board layer whose name is the decimal text of its number, with a
 * type, a soldering text and the list of links it keeps to non-conductive layers.
 */
using Common = SDKImporter.Common;

namespace CRLib.PCB
{
    class PCBConductiveLayer : PCBBoardLayer
    {
        private ConductiveLayerType layerType;

        private ReferList refers = new ReferList();

        /// <summary>
        /// Layer 2 gets the name "2", which is the name ConductiveLayerPair looks up; LayerNumber
        /// can be changed later without renaming the layer.
        /// </summary>
        public PCBConductiveLayer(int layerNumber)
            : base(layerNumber.ToString())
        {
            LayerNumber = layerNumber;
        }

        public override string Caption
        {
            get
            {
                // The name is printed unquoted here, unlike the other layer captions.
                return Common.EnumUtils.Caption(LayerClass) + " " + Name + " (" + Common.EnumUtils.Caption(LayerType) + ")";
            }
        }

        // attributes

        public int LayerNumber { get; set; }

        public ConductiveLayerType LayerType
        {
            get {return layerType; }
            set
            {
                layerType = value;
            }
        }

        public string Soldering { get; set; } // // 'soldering' property of ORA file, not only 'SOLDER' or 'ASSY' values are expected, but ['INHER' for example] also.



        public ReferList Refers => refers;
    }
}
