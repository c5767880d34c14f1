/*
 * Represents a dielectric physical layer holding a dielectric constant and a loss tangent, each
 * reachable as a property or through get/set methods. It is the base of the air, cover, paste mask
 * and inner dielectric layers, so its IsOfKind answer and its copy step are shared by all of them.
 */
using RT_Comparison.Interfaces;

namespace Melnotro.Implementation.PcbObjectModel.Layers
{
    internal class CMP_DielectricLayer : CMP_PhysicalLayer, ICMP_DielectricLayer
    {
        public CMP_DielectricLayer(ulong id)
            : base(id)
        {
        }

        public CMP_DielectricLayer()
        {
        }

        /// <summary>
        /// Both values default to 0.0 and are stored as given, with no range check.
        /// </summary>
        public double DielectricConstant { get; set; }
        public double LossTangent { get; set; }

        public override bool IsOfKind(TCMP_LayerKind argKind)
        {
            if (argKind == TCMP_LayerKind.Dielectric)
                return true;

            return base.IsOfKind(argKind);
        }

        public override TCMP_LayerKind LayerKind
        {
            get { return TCMP_LayerKind.Dielectric; }
        }

        public double GetDielectricConstant()
        {
            return DielectricConstant;
        }

        public double GetLossTangent()
        {
            return LossTangent;
        }

        public void SetDielectricConstant(double argValue)
        {
            DielectricConstant = argValue;
        }

        public void SetLossTangent(double argValue)
        {
            LossTangent = argValue;
        }

        protected override CMP_Object CreateNewObject()
        {
            return new CMP_DielectricLayer();
        }

        /// <summary>
        /// Runs the physical-layer copy first, then takes both values only from a dielectric
        /// source. A conductive source leaves them as they were.
        /// </summary>
        protected override void CopyFromInternal(ICMP_Object srcObject)
        {
            base.CopyFromInternal(srcObject);

            if (srcObject is ICMP_DielectricLayer cd)
            {
                DielectricConstant = cd.GetDielectricConstant();
                LossTangent = cd.GetLossTangent();
            }
        }
    }
}
