/*
 * Represents an inner dielectric layer, the shared dielectric base for core and prepreg layers,
 * reporting the InnerDielectric kind.
 */
using RT_Comparison.Interfaces;

namespace Melnotro.Implementation.PcbObjectModel.Layers
{
    internal class CMP_InnerDielectricLayer : CMP_DielectricLayer, ICMP_InnerDielectricLayer
    {
        public CMP_InnerDielectricLayer(ulong id)
            : base(id)
        {
        }

        public CMP_InnerDielectricLayer()
        {
        }

        /// <summary>
        /// A prepreg or core layer reaches this check after its own kind test fails, so both also
        /// count as InnerDielectric.
        /// </summary>
        public override bool IsOfKind(TCMP_LayerKind argKind)
        {
            if (argKind == TCMP_LayerKind.InnerDielectric)
                return true;

            return base.IsOfKind(argKind);
        }

        public override TCMP_LayerKind LayerKind
        {
            get { return TCMP_LayerKind.InnerDielectric; }
        }

        protected override CMP_Object CreateNewObject()
        {
            return new CMP_InnerDielectricLayer();
        }
    }
}
