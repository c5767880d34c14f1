/*
 * Compares primitives by one property value that the callback reads from each primitive, using the
 * value's own Equals. ComparePrims is virtual, so subclasses can swap in tolerant comparisons
 * while the callback and the IEqualityComparer plumbing stay the same.
 */
using TeldeZa.Pcb.Context;
using RT_PCB;
using System;
using System.Collections.Generic;

namespace TeldeZa.Pcb.Comparison.Values
{
    internal class PcbPrimPropertyComparer<T> : IEqualityComparer<IPCB_Primitive>
    {
        protected readonly IPcbComparisonContext Context;
        protected readonly Func<IPCB_Primitive, T> PropValueCallback;

        public PcbPrimPropertyComparer(IPcbComparisonContext context, Func<IPCB_Primitive, T> propValueCallback)
        {
            Context = context;
            PropValueCallback = propValueCallback;
        }

        protected virtual bool ComparePrims(IPCB_Primitive prim1, IPCB_Primitive prim2)
        {
            var value1 = PropValueCallback(prim1);
            var value2 = PropValueCallback(prim2);
            // This uses the runtime Equals of value1, so a boxed or reference type decides what
            // equality means here.
            return value1.Equals(value2);
        }

        public bool Equals(IPCB_Primitive prim1, IPCB_Primitive prim2)
        {
            return ComparePrims(prim1, prim2);
        }

        public int GetHashCode(IPCB_Primitive obj)
        {
            return obj.GetHashCode();
        }
    }
}
