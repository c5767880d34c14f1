/*
 * A list of nets kept in the order they were added. Get and Delete first pass the index to
 * CommonHelper.CheckRange with 0 and the current count, then read or remove; Delete shifts later
 * nets down one place.
 */
using RT_Comparison.Interfaces;
using System.Collections.Generic;
using TeldeZa.Helpers;

namespace Melnotro.Implementation.PcbObjectModel.Lists
{
    /// <summary>
    /// The board's nets in insertion order.
    /// </summary>
    internal class CMP_NetList : ICMP_NetList
    {
        public ICMP_Net Get(int argIndex)
        {
            CommonHelper.CheckRange(0, list.Count, argIndex);
            return list[argIndex];
        }

        public int GetCount()
        {
            return list.Count;
        }

        public void Add(ICMP_Net argNet)
        {
            list.Add(argNet);
        }

        public void Delete(int argIndex)
        {
            CommonHelper.CheckRange(0, list.Count, argIndex);
            list.RemoveAt(argIndex);
        }

        public void ClearAll()
        {
            list.Clear();
        }

        private List<ICMP_Net> list = new List<ICMP_Net>();
    }
}
