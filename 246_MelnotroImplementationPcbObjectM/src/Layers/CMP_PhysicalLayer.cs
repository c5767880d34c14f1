/*
 * Represents a layer with physical properties: a material name, a thickness and an orientation,
 * each reachable as a property and through get/set methods, plus a position inside its parent
 * substack. It is the base of the conductive and dielectric layers, and its copy step passes these
 * three values on to every such subclass.
 */
using RT_Comparison.Interfaces;

namespace Melnotro.Implementation.PcbObjectModel.Layers
{
    internal class CMP_PhysicalLayer : CMP_Layer, ICMP_PhysicalLayer
    {
        public CMP_PhysicalLayer(ulong id)
            : base(id)
        {
        }

        public CMP_PhysicalLayer()
        {
        }

        public string MaterialName { get; set; }

        /// <summary>
        /// Stored as given, with no unit or sign check.
        /// </summary>
        public double Thickness { get; set; }

        public TCMP_LayerOrientation LayerOrientation { get; set; }

        public TCMP_LayerOrientation GetLayerOrientation()
        {
            return this.LayerOrientation;
        }

        public string GetMaterialName()
        {
            return this.MaterialName;
        }

        /// <summary>
        /// Returns null when there is no parent or the parent is not a substack.
        /// </summary>
        public ICMP_SubStack GetParentStack()
        {
            return ParentObject as ICMP_SubStack;
        }

        /// <summary>
        /// Needs the concrete CMP_SubStack to reach its Layers list. It gives -1 when there is no
        /// such parent and also when this layer is not in that list; for the third layer in a
        /// substack it gives 2.
        /// </summary>
        public int GetStackPosition()
        {
            if (ParentObject is CMP_SubStack ss)
            {
                return ss.Layers.IndexOf(this);
            }
            return -1;
        }

        public double GetThickness()
        {
            return this.Thickness;
        }

        public override bool IsOfKind(TCMP_LayerKind argKind)
        {
            if (argKind == TCMP_LayerKind.Physical)
                return true;

            return base.IsOfKind(argKind);
        }

        public override TCMP_LayerKind LayerKind
        {
            get { return TCMP_LayerKind.Physical; }
        }

        public void SetLayerOrientation(TCMP_LayerOrientation argValue)
        {
            this.LayerOrientation = argValue;
        }

        public void SetMaterialName(string argValue)
        {
            this.MaterialName = argValue;
        }

        public void SetThickness(double argValue)
        {
            this.Thickness = argValue;
        }

        protected override CMP_Object CreateNewObject()
        {
            return new CMP_PhysicalLayer();
        }

        /// <summary>
        /// Material name, thickness and LayerOrientation come from the source.
        /// </summary>
        protected override void CopyFromInternal(ICMP_Object srcObject)
        {
            base.CopyFromInternal(srcObject);

            if (srcObject is ICMP_PhysicalLayer p)
            {
                MaterialName = p.GetMaterialName();
                Thickness = p.GetThickness();
                LayerOrientation = p.GetLayerOrientation();
            }
        }
    }
}
