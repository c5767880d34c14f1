/*
 * Represents a silk screen layer as a cover layer, so IsOfKind checks SilkScreen, Cover,
 * Dielectric and Physical in turn before the layer base returns false.
 */
using RT_Comparison.Interfaces;

namespace Melnotro.Implementation.PcbObjectModel.Layers
{
    internal class CMP_SilkScreenLayer : CMP_CoverLayer, ICMP_SilkScreenLayer
    {
        public CMP_SilkScreenLayer(ulong id)
            : base(id)
        {
        }

        public CMP_SilkScreenLayer()
        {
        }

        public override bool IsOfKind(TCMP_LayerKind argKind)
        {
            if (argKind == TCMP_LayerKind.SilkScreen)
                return true;

            return base.IsOfKind(argKind);
        }

        public override TCMP_LayerKind LayerKind
        {
            get { return TCMP_LayerKind.SilkScreen; }
        }

        /// <summary>
        /// Without it the inherited hook would create a plain cover layer.
        /// </summary>
        protected override CMP_Object CreateNewObject()
        {
            return new CMP_SilkScreenLayer();
        }
    }
}
