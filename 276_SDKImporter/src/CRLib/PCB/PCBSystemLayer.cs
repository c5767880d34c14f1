using Common = SDKImporter.Common;

namespace CRLib.PCB
{
    /// <summary>
    /// System board layer named after its type's enum name, so the full name joins the class name
    /// with that name; the type is fixed at construction.
    /// </summary>
    class PCBSystemLayer : PCBBoardLayer
    {
        private SystemLayerType layerType;

        public PCBSystemLayer(SystemLayerType layerType)
            : base(layerType.ToString())
        {
            this.layerType = layerType;
        }

        public override string Caption
        {
            get {return Common.EnumUtils.Caption(LayerClass) + " '" + Name + "' (" + Common.EnumUtils.Caption(LayerType) + ")"; }
        }

        public SystemLayerType LayerType => layerType;
    }
}
