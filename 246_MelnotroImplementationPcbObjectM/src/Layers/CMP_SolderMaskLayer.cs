/*
 * Represents a solder mask layer as a cover layer that shares the dielectric values.
 * IsOfKind(SilkScreen) is false because the chain goes SolderMask, Cover, Dielectric, Physical.
 */
using RT_Comparison.Interfaces;

namespace Melnotro.Implementation.PcbObjectModel.Layers
{
    internal class CMP_SolderMaskLayer : CMP_CoverLayer, ICMP_SolderMaskLayer
    {
        public CMP_SolderMaskLayer(ulong id)
            : base(id)
        {
        }

        public CMP_SolderMaskLayer()
        {
        }

        public override bool IsOfKind(TCMP_LayerKind argKind)
        {
            if (argKind == TCMP_LayerKind.SolderMask)
                return true;

            return base.IsOfKind(argKind);
        }

        public override TCMP_LayerKind LayerKind
        {
            get { return TCMP_LayerKind.SolderMask; }
        }

        /// <summary>
        /// Without it the inherited hook would create a plain cover layer.
        /// </summary>
        protected override CMP_Object CreateNewObject()
        {
            return new CMP_SolderMaskLayer();
        }
    }
}
