/*
 * Treats two layer descriptions as equal when their V7Id values match, and ignores every other
 * field of the description.
 */
using TeldeZa.Pcb.Types;
using Basic;
using RT_PCB;
using System.Collections.Generic;

namespace TeldeZa.Pcb.Comparison.Values
{
    internal class PcbLayerDescrComparer : IEqualityComparer<PcbLayerDescription>
    {
        public bool Equals(PcbLayerDescription layer1, PcbLayerDescription layer2)
        {
            return layer1.V7Id == layer2.V7Id;
        }

        public int GetHashCode(PcbLayerDescription obj)
        {
            return obj.GetHashCode();
        }
    }
}
