/*
 * Represents a mechanical layer, which derives straight from the layer base rather than the
 * physical layer. It therefore has no material or thickness, and its IsOfKind is true only for
 * Mechanical.
 */
using RT_Comparison.Interfaces;

namespace Melnotro.Implementation.PcbObjectModel.Layers
{
    internal class CMP_MechanicalLayer : CMP_Layer, ICMP_MechanicalLayer
    {
        public CMP_MechanicalLayer(ulong id)
            : base(id)
        {
        }

        public CMP_MechanicalLayer()
        {
        }

        public override bool IsOfKind(TCMP_LayerKind argKind)
        {
            if (argKind == TCMP_LayerKind.Mechanical)
                return true;

            return base.IsOfKind(argKind);
        }

        public override TCMP_LayerKind LayerKind
        {
            get { return TCMP_LayerKind.Mechanical; }
        }

        protected override CMP_Object CreateNewObject()
        {
            return new CMP_MechanicalLayer();
        }
    }
}
