/*
 * Compares via structures. Two nulls are equal and a single null is unequal. Otherwise the result
 * comes from IsEqual on the first structure, with the second passed as its argument.
 */
using RT_PCB;
using System.Collections.Generic;

namespace TeldeZa.Pcb.Comparison.Values
{
    internal class PcbViaStructureComparer : IEqualityComparer<IPCB_ViaStructure>
    {
        public PcbViaStructureComparer()
        {
        }

        public bool Equals(IPCB_ViaStructure viaStructure1, IPCB_ViaStructure viaStructure2)
        {
            if (viaStructure1 == null && viaStructure2 == null)
            {
                return true;
            }

            if (viaStructure1 == null || viaStructure2 == null)
            {
                return false;
            }

            return viaStructure1.IsEqual(viaStructure2);
        }

        public int GetHashCode(IPCB_ViaStructure obj)
        {
            return obj.GetHashCode();
        }
    }
}
