using System.Collections.Generic;
using Melnotro.Sch.DataModel.Objects;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.Iterator.Filters;

/// <summary>
/// </summary>
public class SchDataIteratorFilterList
{
    /// <summary>
    /// Kept apart from the list and checked only through ObjectPassCustomFilter, not
    /// ObjectPassFilters.
    /// </summary>
    private ISchDataIteratorFilter? customFilter;
    private List<SchDataIteratorFilterAbstract> filterList;

    /// <summary>
    /// </summary>
    public SchDataIteratorFilterList()
    {
        customFilter = null;
        filterList = [];
    }

    /// <summary>
    /// </summary>
    public void Add(SchDataIteratorFilterAbstract argFilter)
    {
        filterList.Add(argFilter);
    }

    /// <summary>
    /// </summary>
    public void Clear()
    {
        filterList.Clear();
    }

    /// <summary>
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public bool ObjectPassCustomFilter(SchDataObject obj)
    {
        // With no custom filter set, every object passes.
        return customFilter == null || customFilter.ObjectPassFilter(obj);
    }

    /// <summary>
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public bool ObjectPassFilters(SchDataObject obj)
    {
        // Filters combine with AND: the first failing filter rejects the object, and an empty list
        // passes everything.
        foreach (SchDataIteratorFilterAbstract filter in filterList)
        {
            if (!filter.ObjectPassFilter(obj))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// </summary>
    /// <param name="argFilter"></param>
    public void SetCustom(ISchDataIteratorFilter argFilter)
    {
        // Replaces any earlier custom filter; only one is held at a time.
        customFilter = argFilter;
    }

    /// <summary>
    /// Returns true if this filter list contains a CURRENT PART PRIMITIVES filter
    /// </summary>
    public bool ContainsCurrentPartPrimitivesFilter()
    {
        foreach (SchDataIteratorFilterAbstract filter in filterList)
        {
            if (filter is SchDataIteratorFilterCurrentPartPrimitives)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns true if this filter list contains a PART PRIMITIVES filter
    /// </summary>
    /// <param name="partId"></param>
    /// <returns></returns>
    public bool ContainsPartPrimitivesFilter(out int partId)
    {
        foreach (SchDataIteratorFilterAbstract filter in filterList)
        {
            // The first part-primitives filter with a part ID other than -1 wins; ones with -1 are
            // skipped.
            if (filter is SchDataIteratorFilterPartPrimitives part)
            {
                partId = part.GetPartId();
                if (partId != -1)
                {
                    return true;
                }
            }
        }

        // -1 signals that no part-specific filter was found.
        partId = -1;
        return false;
    }
}
