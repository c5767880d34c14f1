/*
 * Base of the layer types: it holds the name, reports the Unknown kind and matches no kind in
 * IsOfKind, so each subclass test chain ends in false here.
 */
using RT_Comparison.Interfaces;

namespace Melnotro.Implementation.PcbObjectModel.Layers
{
    internal class CMP_Layer : CMP_PCBObject, ICMP_Layer
    {
        public CMP_Layer(ulong id)
            : base(id)
        {
        }

        public CMP_Layer()
        {
        }

        public virtual TCMP_LayerKind LayerKind
        {
            get { return TCMP_LayerKind.Unknown; }
        }

        public string Name { get; set; }

        /// <summary>
        /// Ends the override chain. A subclass returns true for its own kind and otherwise calls
        /// its base, so a kind that no level claims yields false.
        /// </summary>
        public virtual bool IsOfKind(TCMP_LayerKind argKind)
        {
            return false;
        }

        public bool GetIsOfKind(TCMP_LayerKind argKind)
        {
            return IsOfKind(argKind);
        }


        public TCMP_LayerKind GetLayerKind()
        {
            return LayerKind;
        }

        public override string ObjectKind
        {
            get { return "Layer"; }
        }

        public string GetName()
        {
            return Name;
        }

        public void SetName(string argValue)
        {
            Name = argValue;
        }

        protected override void CopyFromInternal(ICMP_Object srcObject)
        {
            base.CopyFromInternal(srcObject);

            if (srcObject is ICMP_Layer l)
            {
                Name = l.GetName();
            }
        }

        /// <summary>
        /// For a core layer named "L2" this gives Core "L2". A null name gives Core "".
        /// </summary>
        public override string ToString()
        {
            return $"{LayerKind} \"{Name}\"";
        }
    }
}
