/*
 * Represents a prepreg layer as an inner dielectric layer. IsOfKind is true for Prepreg,
 * InnerDielectric, Dielectric and Physical, and false for Core or Conductive.
 */
using RT_Comparison.Interfaces;

namespace Melnotro.Implementation.PcbObjectModel.Layers
{
    internal class CMP_PrepregLayer : CMP_InnerDielectricLayer, ICMP_PrepregLayer
    {
        public CMP_PrepregLayer(ulong id)
            : base(id)
        {
        }

        public CMP_PrepregLayer()
        {
        }

        public override bool IsOfKind(TCMP_LayerKind argKind)
        {
            if (argKind == TCMP_LayerKind.Prepreg)
                return true;

            return base.IsOfKind(argKind);
        }

        public override TCMP_LayerKind LayerKind
        {
            get { return TCMP_LayerKind.Prepreg; }
        }

        /// <summary>
        /// Without it the inherited hook would create an inner dielectric layer.
        /// </summary>
        protected override CMP_Object CreateNewObject()
        {
            return new CMP_PrepregLayer();
        }
    }
}
