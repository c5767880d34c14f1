/*
 * A V7 layer paired with its list index and stack position, where equality and hashing depend only
 * on the layer.
 */
using System;

using Basic;

namespace TeldeZa.Pcb.Serialization
{
    /// <summary>
    /// Represents layer and its index in Graphite layer list.
    /// </summary>
    internal class LayerAndIndex
    //========================================================================================================
    {
        public int Index { get; set; }
        public int PositionInStack { get; set; }
        public TV7_Layer Layer { get; set; }
        public string LayerName { get; set; }

        public LayerAndIndex(int index, int positionInStack, TV7_Layer layer)
        {
            this.Index = index;
            this.PositionInStack = positionInStack;
            this.Layer = layer;
        }

        public override int GetHashCode() => Layer.GetHashCode();
        /// <summary>
        /// Equality compares only Layer.ID, so entries with the same layer but different Index or
        /// PositionInStack count as equal, and a set keeps only the first.
        /// </summary>
        public override bool Equals(object obj) => obj is LayerAndIndex p && (Layer.ID == p.Layer.ID);
        /// <summary>
        /// LayerName is not set by the constructor, so it prints as empty until it is assigned.
        /// </summary>
        public override string ToString() => $"{Layer.ID} {LayerName}";
    }
}
