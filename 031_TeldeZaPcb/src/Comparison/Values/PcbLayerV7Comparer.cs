/*
 * Treats two layers as equal when their ID values match, and ignores every other member of the
 * layer.
 */
using Basic;
using RT_PCB;
using System.Collections.Generic;

namespace TeldeZa.Pcb.Comparison.Values
{
    internal class PcbLayerV7Comparer : IEqualityComparer<TV7_Layer>
    {
        public bool Equals(TV7_Layer layer1, TV7_Layer layer2)
        {
            return layer1.ID == layer2.ID;
        }

        public int GetHashCode(TV7_Layer obj)
        {
            return obj.GetHashCode();
        }
    }
}
