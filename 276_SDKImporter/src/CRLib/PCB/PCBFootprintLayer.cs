/*
 * Footprint-side layer whose type is fixed at construction, captioned with its class, its quoted
 * name and its type caption.
 */
using Common = SDKImporter.Common;

namespace CRLib.PCB
{
    class PCBFootprintLayer : PCBLayer
    {
        public PCBFootprintLayer(string name, FootprintLayerType layerType)
            : base(name)
        {
            LayerType = layerType;
        }

        public override string Caption
        {
            get {return Common.EnumUtils.Caption(LayerClass) + " '" + Name + "' (" + Common.EnumUtils.Caption(LayerType) + ")"; }
        }

        public FootprintLayerType LayerType { get; private set; }
    }
}
