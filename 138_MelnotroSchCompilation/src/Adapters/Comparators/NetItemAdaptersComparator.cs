/*
 * Singleton comparer that lets NetItemAdapter.Compare order collections typed as BaseAdapter. The
 * `as` casts pass null for any argument that is not a NetItemAdapter, and the result is left to
 * NetItemAdapter.Compare.
 */
using System.Collections.Generic;

namespace Melnotro.Sch.Compilation.Adapters.Comparators
{
    public class NetItemAdaptersComparator : IComparer<BaseAdapter>
    {
        public static NetItemAdaptersComparator Instance { get; } = new();
        

        private NetItemAdaptersComparator()
        {
        }


        public int Compare(BaseAdapter obj1, BaseAdapter obj2)
        {
            return Compare(obj1 as NetItemAdapter, obj2 as NetItemAdapter);
        }


        public int Compare(NetItemAdapter netItem1, NetItemAdapter netItem2)
        {
            return NetItemAdapter.Compare(netItem1, netItem2);
        }
    }
}
