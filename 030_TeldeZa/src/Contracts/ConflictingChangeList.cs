/*
 * Index-based list of conflicting changes behind a marshaled interface. It keeps insertion order
 * and stores duplicates and nulls as given.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using RT_Comparison.Interfaces;
using TeldeZa.Helpers;

namespace TeldeZa.Contracts
{
    public class ConflictingChangeList : ICMP_ConflictingChangeList
    {
        private List<ICMP_ConflictingChange> list = new List<ICMP_ConflictingChange>();

        public void Add([In][MarshalAs(UnmanagedType.Interface)] ICMP_ConflictingChange argConflictingChange)
        {
            list.Add(argConflictingChange);
        }

        public void ClearAll()
        {
            list.Clear();
        }

        public void Delete(int argIndex)
        {
            // The index goes to CommonHelper.CheckRange with bounds 0 and Count before the list is
            // touched; removal shifts later items down one index.
            CommonHelper.CheckRange(0, list.Count, argIndex);
            list.RemoveAt(argIndex);
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_ConflictingChange Get(int argIndex)
        {
            // Runs the same check as Delete before reading, e.g. index 2 of a three-item list is
            // the last item.
            CommonHelper.CheckRange(0, list.Count, argIndex);
            return list[argIndex];
        }

        public int GetCount()
        {
            return list.Count;
        }
    }
}
