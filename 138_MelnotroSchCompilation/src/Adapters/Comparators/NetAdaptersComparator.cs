/*
 * Singleton comparer that lets NetAdapter.Compare order collections typed as BaseAdapter. The `as`
 * casts turn any argument that is not a NetAdapter into null, which is then passed on to
 * NetAdapter.Compare.
 */
using System.Collections.Generic;

namespace Melnotro.Sch.Compilation.Adapters.Comparators
{
    public class NetAdaptersComparator : IComparer<BaseAdapter>, IComparer<NetAdapter>
    {
        public static NetAdaptersComparator Instance { get; } = new();
        

        private NetAdaptersComparator()
        {
        }


        public int Compare(BaseAdapter obj1, BaseAdapter obj2)
        {
            return Compare(obj1 as NetAdapter, obj2 as NetAdapter);
        }


        public int Compare(NetAdapter net1, NetAdapter net2)
        {
            return NetAdapter.Compare(net1, net2);
        }
    }
}
