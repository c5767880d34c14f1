/*
 * Keeps primitives in insertion order and can produce a flattened copy in which every group is
 * replaced, recursively and depth first, by the primitives it holds.
 */
using RT_Comparison.Interfaces;
using System;
using System.Collections.Generic;
using TeldeZa.Helpers;
using TeldeZa.Infrastructure.Factories;

namespace Melnotro.Implementation.PcbObjectModel.Lists
{
    public class CMP_PrimitiveList : ICMP_PrimitiveList
    {
        public void Add(ICMP_Primitive argPrim)
        {
            list.Add(argPrim);
        }

        public void ClearAll()
        {
            list.Clear();
        }

        public void Delete(int argIndex)
        {
            CommonHelper.CheckRange(0, list.Count, argIndex);
            list.RemoveAt(argIndex);
        }

        public ICMP_Primitive Get(int argIndex)
        {
            CommonHelper.CheckRange(0, list.Count, argIndex);
            return list[argIndex];
        }

        public int GetCount()
        {
            return list.Count;
        }

        /// <summary>
        /// A group yields its members in order, each expanded in turn, so nested groups are
        /// flattened at every depth and an empty group yields nothing. Any other primitive yields
        /// itself.
        /// </summary>
        private IEnumerable<ICMP_Primitive> ExpandPrimitive(ICMP_Primitive prim)
        {
            if (prim is ICMP_Group grp)
            {
                var cmpPrimList = grp.GetPrimitives();
                for (int i = 0; i < cmpPrimList.GetCount(); i++)
                {
                    var expanded = cmpPrimList.Get(i);
                    foreach (ICMP_Primitive inner in this.ExpandPrimitive(expanded))
                        yield return inner;
                }
            }
            else
            {
                yield return prim;
            }
        }

        private IEnumerable<ICMP_Primitive> ExpandPrimitives()
        {
            foreach (ICMP_Primitive prim in list)
            foreach (ICMP_Primitive expanded in this.ExpandPrimitive(prim))
                yield return expanded;
        }

        /// <summary>
        /// Builds a new list and leaves this one unchanged. For [A, G{B, H{C}}, D] the result holds
        /// A, B, C, D and no group.
        /// </summary>
        public ICMP_PrimitiveList GetExpandedList()
        {
            CMP_PrimitiveList expanded = new CMP_PrimitiveList();
            // AddRange runs the lazy iterator to its end here, so the result is fixed at the
            // moment of the call.
            expanded.list.AddRange(this.ExpandPrimitives());
            return expanded;
        }

        private System.Collections.Generic.List<ICMP_Primitive> list = new System.Collections.Generic.List<ICMP_Primitive>();
    }
}
