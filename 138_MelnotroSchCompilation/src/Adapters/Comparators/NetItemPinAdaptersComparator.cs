/*
 * Singleton comparer that lets NetItemPinAdapter.Compare order collections typed as BaseAdapter.
 * The `as` casts turn arguments that are not NetItemPinAdapter into null before delegating, so
 * NetItemPinAdapter.Compare decides how those sort.
 */
using System.Collections.Generic;

namespace Melnotro.Sch.Compilation.Adapters.Comparators
{
    public class NetItemPinAdaptersComparator : IComparer<BaseAdapter>
    {
        public static NetItemPinAdaptersComparator Instance { get; } = new();
        

        private NetItemPinAdaptersComparator()
        {
        }


        public int Compare(BaseAdapter obj1, BaseAdapter obj2)
        {
            return Compare(obj1 as NetItemPinAdapter, obj2 as NetItemPinAdapter);
        }


        public int Compare(NetItemPinAdapter pin1, NetItemPinAdapter pin2)
        {
            return NetItemPinAdapter.Compare(pin1, pin2);
        }
    }
}
