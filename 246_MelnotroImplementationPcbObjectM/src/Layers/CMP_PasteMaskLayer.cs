/*
 * Represents a paste mask layer as a dielectric layer, so it carries a dielectric constant and
 * loss tangent and also answers IsOfKind true for Dielectric and Physical.
 */
using RT_Comparison.Interfaces;

namespace Melnotro.Implementation.PcbObjectModel.Layers
{
    internal class CMP_PasteMaskLayer : CMP_DielectricLayer, ICMP_PasteMaskLayer
    {
        public CMP_PasteMaskLayer(ulong id)
            : base(id)
        {
        }

        public CMP_PasteMaskLayer()
        {
        }

        public override bool IsOfKind(TCMP_LayerKind argKind)
        {
            if (argKind == TCMP_LayerKind.PasteMask)
                return true;

            return base.IsOfKind(argKind);
        }

        public override TCMP_LayerKind LayerKind
        {
            get { return TCMP_LayerKind.PasteMask; }
        }

        /// <summary>
        /// Without it the inherited hook would return a plain dielectric layer.
        /// </summary>
        protected override CMP_Object CreateNewObject()
        {
            return new CMP_PasteMaskLayer();
        }
    }
}
