/*
 * Represents a core layer, the inner dielectric subtype whose IsOfKind answers true for Core,
 * InnerDielectric, Dielectric and Physical.
 */
using RT_Comparison.Interfaces;

namespace Melnotro.Implementation.PcbObjectModel.Layers
{
    internal class CMP_CoreLayer : CMP_InnerDielectricLayer, ICMP_CoreLayer
    {
        public CMP_CoreLayer(ulong id)
            : base(id)
        {
        }

        public CMP_CoreLayer()
        {
        }

        public override bool IsOfKind(TCMP_LayerKind argKind)
        {
            if (argKind == TCMP_LayerKind.Core)
                return true;

            return base.IsOfKind(argKind);
        }

        public override TCMP_LayerKind LayerKind
        {
            get { return TCMP_LayerKind.Core; }
        }

        /// <summary>
        /// Without this override the inherited hook would create a CMP_InnerDielectricLayer instead
        /// of a core layer.
        /// </summary>
        protected override CMP_Object CreateNewObject()
        {
            return new CMP_CoreLayer();
        }
    }
}
