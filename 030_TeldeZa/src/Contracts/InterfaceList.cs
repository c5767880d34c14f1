/*
 * Index-based list of untyped interface objects for the comparison interfaces, kept in insertion
 * order.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using RT_Comparison.Interfaces;
using TeldeZa.Helpers;

namespace TeldeZa.Contracts
{
    public class InterfaceList : ICMP_InterfaceList
    {
        private List<object> list = new List<object>();

        /// <summary>
        /// The argument is marshaled as an interface pointer and stored as given, with no type
        /// check.
        /// </summary>
        public void Add([In][MarshalAs(UnmanagedType.Interface)] object argIntf)
        {
            list.Add(argIntf);
        }

        public void ClearAll()
        {
            list.Clear();
        }

        public void Delete(int argIndex)
        {
            // Bounds 0 and Count go to CommonHelper.CheckRange before RemoveAt shifts later items
            // down.
            CommonHelper.CheckRange(0, list.Count, argIndex);
            list.RemoveAt(argIndex);
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public object Get(int argIndex)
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
