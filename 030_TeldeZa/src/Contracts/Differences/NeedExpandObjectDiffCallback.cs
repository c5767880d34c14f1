/*
 * Adapts a delegate to the expand-callback interface: NeedExpanding forwards each object
 * difference to the function given at construction and returns its answer, marshalled as a
 * one-byte boolean.
 */
using RT_Comparison.Interfaces;
using System.Runtime.InteropServices;

namespace TeldeZa.Contracts.Differences
{
    public class NeedExpandObjectDiffCallback : ICMP_NeedExpandObjectDiffCallback
    {
        private readonly Func<ICMP_ObjectDifference, bool> needExpanding;

        public NeedExpandObjectDiffCallback(Func<ICMP_ObjectDifference, bool> needExpandingArg)
        {
            needExpanding = needExpandingArg;
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public bool NeedExpanding([In, MarshalAs(UnmanagedType.Interface)] ICMP_ObjectDifference argObjectDifference)
        {
            return needExpanding(argObjectDifference);
        }
    }
}
