/*
 * Keeps one iterator pool per thread. Its iterators look only at the first level of a container
 * and keep only objects in SchDataConsts.SpatialObjectSet.
 */
using RT_SchDataModel;
using rt_basic;
using Rt_Schematic;
using static Melnotro.Sch.DataModel.Iterator.Filters.SchDataIteratorFilterAbstract;

namespace Melnotro.Sch.DataModel.Iterator;

public class SchDataIteratorCacheSpatial : SchDataIteratorCacheBase
{
    [System.ThreadStatic] private static SchDataIteratorCacheSpatial? cache = null;

    protected override void RegisterFilters(SchDataIterator iterator)
    {
        iterator.SetDepth(TLookupDepth.eLookupFirstLevel);
        iterator.AddObjectIdFilter(SchDataConsts.SpatialObjectSet);
    }

    public static SchDataIterator AcquireIterator(ISchDataObject? obj)
    {
        return GetCache().EnterIterator(obj);
    }

    public static void ReleaseIterator(SchDataIterator iterator)
    {
        // Expects AcquireIterator to have run on this thread already; until then the thread's
        // cache is null.
        cache!.LeaveIterator(iterator);
    }

    private static SchDataIteratorCacheSpatial GetCache()
    {
        return cache ??= new SchDataIteratorCacheSpatial();
    }
}
