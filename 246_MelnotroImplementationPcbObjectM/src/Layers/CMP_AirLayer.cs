/*
 * Represents an air layer: a dielectric layer that reports the Air kind and builds new instances
 * of its own type.
 */
using RT_Comparison.Interfaces;

namespace Melnotro.Implementation.PcbObjectModel.Layers
{
    internal class CMP_AirLayer : CMP_DielectricLayer, ICMP_AirLayer
    {
        public CMP_AirLayer(ulong id)
            : base(id)
        {
        }

        public CMP_AirLayer()
        {
        }

        /// <summary>
        /// IsOfKind(Dielectric) falls through to the base and returns true, while
        /// IsOfKind(Conductive) returns false.
        /// </summary>
        public override bool IsOfKind(TCMP_LayerKind argKind)
        {
            if (argKind == TCMP_LayerKind.Air)
                return true;

            return base.IsOfKind(argKind);
        }

        public override TCMP_LayerKind LayerKind
        {
            get { return TCMP_LayerKind.Air; }
        }

        protected override CMP_Object CreateNewObject()
        {
            return new CMP_AirLayer();
        }
    }
}
