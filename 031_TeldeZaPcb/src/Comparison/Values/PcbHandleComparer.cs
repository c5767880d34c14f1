/*
 * Matches primitives by handle. The null-conditional reads make two null primitives equal and a
 * null unequal to any primitive with a non-null handle.
 */
using TeldeZa.Helpers;
using RT_PCB;
using System.Collections.Generic;

namespace TeldeZa.Pcb.Comparison.Values
{
    internal class PcbHandleComparer : IEqualityComparer<IPCB_Primitive>
    {
        public bool Equals(IPCB_Primitive prim1, IPCB_Primitive prim2)
        {
            return prim1?.GetHandle() == prim2?.GetHandle();
        }

        public int GetHashCode(IPCB_Primitive obj)
        {
            return obj.GetHashCode();
        }
    }
}
