using Basic;
using RT_PCB;

namespace PCB
{
    /// <summary>
    /// The host's TV7_Layer held as an object; two of them are equal when their layer IDs are.
    /// </summary>
    public class V7_LayerBase
    {
        public TV7_Layer Data;

        public V7_LayerBase(TV7_Layer layer)
        {
            Data = layer;
        }

        public uint ID => Data.ID;

        /// <summary>
        /// The layer in the older numbering, as TV7_LayerWrapper converts it (a layer that numbering
        /// does not know becomes eV6_NoLayer or the nearest layer of its kind).
        /// </summary>
        public TV6_Layer DEBUGV6LAYER => (TV7_LayerWrapper)Data;

        public static implicit operator V7_LayerBase(TV7_Layer a) => new V7_LayerBase(a);

        public static implicit operator TV7_Layer(V7_LayerBase a) => a.Data;

        public override bool Equals(object obj) => obj is V7_LayerBase other && other.Data.ID == Data.ID;

        public override int GetHashCode() => Data.ID.GetHashCode();
    }
}
