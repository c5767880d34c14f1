/*
 * Represents a conductive physical layer that adds an IsPlane flag, reachable both as a property
 * and through get/set methods, and carries that flag across when it copies from another conductive
 * layer.
 */
using RT_Comparison.Interfaces;

namespace Melnotro.Implementation.PcbObjectModel.Layers
{
    internal class CMP_ConductiveLayer : CMP_PhysicalLayer, ICMP_ConductiveLayer
    {
        public CMP_ConductiveLayer(ulong id)
            : base(id)
        {
        }

        public CMP_ConductiveLayer()
        {
        }

        /// <summary>
        /// Defaults to false until it is set.
        /// </summary>
        public bool IsPlane { get; set; }

        public override bool IsOfKind(TCMP_LayerKind argKind)
        {
            if (argKind == TCMP_LayerKind.Conductive)
                return true;

            return base.IsOfKind(argKind);
        }

        public override TCMP_LayerKind LayerKind
        {
            get { return TCMP_LayerKind.Conductive; }
        }

        public bool GetIsPlane()
        {
            return IsPlane;
        }

        public void SetIsPlane(bool argValue)
        {
            IsPlane = argValue;
        }

        protected override CMP_Object CreateNewObject()
        {
            return new CMP_ConductiveLayer();
        }

        /// <summary>
        /// The base fields (name, material, thickness and orientation) are copied first. IsPlane is
        /// taken only from a conductive source, so copying from a dielectric layer leaves it as it
        /// was.
        /// </summary>
        protected override void CopyFromInternal(ICMP_Object srcObject)
        {
            base.CopyFromInternal(srcObject);

            if (srcObject is ICMP_ConductiveLayer cl)
            {
                IsPlane = cl.GetIsPlane();
            }
        }
    }
}
