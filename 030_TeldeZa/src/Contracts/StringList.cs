/*
 * Ordered list of strings passed across the comparison interface as BStr values; ComparerBase
 * returns an empty instance when it has no options.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using RT_Comparison.Interfaces;
using TeldeZa.Helpers;

namespace TeldeZa.Contracts
{
    public class StringList : ICMP_StringList
    {
        private List<string> list = new List<string>();

        /// <summary>
        /// Null and duplicate strings are stored as given.
        /// </summary>
        public void Add([In][MarshalAs(UnmanagedType.BStr)] string argStr)
        {
            list.Add(argStr);
        }

        public void ClearAll()
        {
            list.Clear();
        }

        public void Delete(int argIndex)
        {
            // Bounds 0 and Count go to CommonHelper.CheckRange before the removal.
            CommonHelper.CheckRange(0, list.Count, argIndex);
            list.RemoveAt(argIndex);
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string Get(int argIndex)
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
