/*
 * Ordered list of object differences behind the comparison interface; Add appends, while Get and
 * Delete work by zero-based index.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using RT_Comparison.Interfaces;
using TeldeZa.Helpers;

namespace TeldeZa.Contracts
{
    public class ObjectDifferenceList : ICMP_ObjectDifferenceList
    {
        private List<ICMP_ObjectDifference> list = new List<ICMP_ObjectDifference>();

        public void Add([In][MarshalAs(UnmanagedType.Interface)] ICMP_ObjectDifference argDiff)
        {
            list.Add(argDiff);
        }

        public void ClearAll()
        {
            list.Clear();
        }

        public void Delete(int argIndex)
        {
            // Bounds 0 and Count go to CommonHelper.CheckRange first; after index 1 of three items
            // is removed, the old index 2 becomes index 1.
            CommonHelper.CheckRange(0, list.Count, argIndex);
            list.RemoveAt(argIndex);
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_ObjectDifference Get(int argIndex)
        {
            // Runs the same range check and then returns the stored element itself.
            CommonHelper.CheckRange(0, list.Count, argIndex);
            return list[argIndex];
        }

        public int GetCount()
        {
            return list.Count;
        }
    }
}
