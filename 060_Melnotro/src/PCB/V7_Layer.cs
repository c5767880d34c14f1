using Basic;
using RT_PCB;

namespace PCB
{
    /// <summary>
    /// A board layer as the PCB helpers pass it around: the host's TV7_Layer, read through
    /// TV7_LayerWrapper, which holds the layer numbering rules.
    /// </summary>
    public struct V7_Layer
    {
        public TV7_Layer Value;

        public V7_Layer(TV7_Layer value)
        {
            Value = value;
        }

        public uint ID => Value.ID;

        public static implicit operator V7_Layer(TV7_Layer a) => new V7_Layer(a);

        public static implicit operator TV7_Layer(V7_Layer a) => a.Value;

        /// <summary>
        /// The layer of the newer numbering that stands for a layer of the older one; an old layer
        /// the newer numbering does not know becomes NoLayer.
        /// </summary>
        public static TV7_Layer V6ToV7(TV6_Layer layer) => (TV7_LayerWrapper)layer;

        /// <summary>
        /// The layer's short name, as TV7_LayerWrapper.ToConciseString gives it.
        /// </summary>
        public override string ToString() => ((TV7_LayerWrapper)Value).ToConciseString();
    }
}
