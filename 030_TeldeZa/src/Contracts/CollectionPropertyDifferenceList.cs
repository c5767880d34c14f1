/*
 * Stores collection property differences in an in-memory list behind the comparison interface.
 * Callers add, read, delete and count entries by index, in insertion order, and duplicates are
 * kept.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

using TeldeZa.Helpers;

using RtProject = RT_Project;

using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;

namespace TeldeZa.Contracts
{
    public class CollectionPropertyDifferenceList : RT_Comparison.Interfaces.ICMP_CollectionPropertyDifferenceList
    {
        private List<RT_Comparison.Interfaces.ICMP_CollectionPropertyDifference> list = new();

        /// <summary>
        /// The marshalling attributes pass the argument as a COM interface pointer, and the value
        /// is appended without any checks.
        /// </summary>
        public void Add([In][MarshalAs(UnmanagedType.Interface)] RT_Comparison.Interfaces.ICMP_CollectionPropertyDifference argDiff)
        {
            list.Add(argDiff);
        }

        public void ClearAll()
        {
            list.Clear();
        }

        public void Delete(int argIndex)
        {
            // Get and Delete both pass the index to CommonHelper.CheckRange with bounds 0 and
            // Count before touching the list.
            CommonHelper.CheckRange(0, list.Count, argIndex);
            list.RemoveAt(argIndex);
        }

        /// <summary>
        /// The return value is marshalled back as a COM interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        public RT_Comparison.Interfaces.ICMP_CollectionPropertyDifference Get(int argIndex)
        {
            CommonHelper.CheckRange(0, list.Count, argIndex);
            return list[argIndex];
        }

        public int GetCount()
        {
            return list.Count;
        }

        public CollectionPropertyDifferenceList()
        {
        }
    }
}
