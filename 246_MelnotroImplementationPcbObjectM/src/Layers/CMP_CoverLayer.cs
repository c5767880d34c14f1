/*
 * Represents a cover layer: a dielectric layer with no fields of its own that sits between the
 * dielectric base and the silk screen and solder mask kinds.
 */
using RT_Comparison.Interfaces;

namespace Melnotro.Implementation.PcbObjectModel.Layers
{
    internal class CMP_CoverLayer : CMP_DielectricLayer, ICMP_CoverLayer
    {
        public CMP_CoverLayer(ulong id)
            : base(id)
        {
        }

        public CMP_CoverLayer()
        {
        }

        /// <summary>
        /// Cover also answers true for Dielectric and Physical through the base chain.
        /// </summary>
        public override bool IsOfKind(TCMP_LayerKind argKind)
        {
            if (argKind == TCMP_LayerKind.Cover)
                return true;

            return base.IsOfKind(argKind);
        }

        public override TCMP_LayerKind LayerKind
        {
            get { return TCMP_LayerKind.Cover; }
        }

        protected override CMP_Object CreateNewObject()
        {
            return new CMP_CoverLayer();
        }
    }
}
