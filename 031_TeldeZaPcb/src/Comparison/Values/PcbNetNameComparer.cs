/*
 * Matches nets by unique id. Two nulls compare equal, and GetHashCode returns 0 for null and
 * otherwise hashes the unique id, so equal nets hash alike.
 */
using TeldeZa.Helpers;
using RT_PCB;
using System.Collections.Generic;

namespace TeldeZa.Pcb.Comparison.Values
{
    internal class PcbNetNameComparer : IEqualityComparer<IPCB_Net>
    {
        public bool Equals(IPCB_Net net1, IPCB_Net net2)
        {
            return net1?.GetState_UniqueId() == net2?.GetState_UniqueId();
        }

        public int GetHashCode(IPCB_Net obj)
        {
            if (obj == null)
            {
                return 0;
            }
            return obj.GetState_UniqueId().GetHashCode();
        }
    }
}
