/*
 * Ordered list of comparison objects behind ICMP_ObjectList, shaped like the other index-based
 * list classes here.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using RT_Comparison.Interfaces;
using TeldeZa.Helpers;

namespace TeldeZa.Contracts
{
    public class ObjectList : ICMP_ObjectList
    {
        private List<ICMP_Object> list = new List<ICMP_Object>();

        public void Add([In][MarshalAs(UnmanagedType.Interface)] ICMP_Object argObj)
        {
            // Appends without a duplicate check, so one object can appear at several indexes.
            list.Add(argObj);
        }

        public void ClearAll()
        {
            list.Clear();
        }

        public void Delete(int argIndex)
        {
            // The index is checked against bounds 0 and Count through CommonHelper.CheckRange
            // before RemoveAt.
            CommonHelper.CheckRange(0, list.Count, argIndex);
            list.RemoveAt(argIndex);
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_Object Get(int argIndex)
        {
            CommonHelper.CheckRange(0, list.Count, argIndex);
            return list[argIndex];
        }

        public int GetCount()
        {
            return list.Count;
        }
    }
}
