/*
 * Pools iterators as a stack: EnterIterator hands out the iterator at the current depth, creating
 * it and registering its filters only the first time, and LeaveIterator steps back one level. A
 * reused iterator keeps its filters; only its container changes.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.Sch.DataModel.Iterator;

public abstract class SchDataIteratorCacheBase
{
    private readonly List<SchDataIterator> iteratorList = new List<SchDataIterator>();
    private int nextIteratorIndex = 0;

    protected abstract void RegisterFilters(SchDataIterator iterator);

    public SchDataIterator EnterIterator(RT_SchDataModel.ISchDataObject? obj)
    {
        SchDataIterator iterator;
        if (nextIteratorIndex == iteratorList.Count)
        {
            iterator = CreateIterator(obj);
            iteratorList.Add(iterator);
        }
        else
        {
            iterator = iteratorList[nextIteratorIndex];
            iterator.SetContainer(obj);
        }

        nextIteratorIndex++;
        return iterator;
    }

    /// <summary>
    /// The argument is not checked, so calls must pair with EnterIterator in reverse order: enter
    /// A, enter B, leave B, leave A.
    /// </summary>
    public void LeaveIterator(SchDataIterator iterator)
    {
        nextIteratorIndex--;
    }

    private SchDataIterator CreateIterator(RT_SchDataModel.ISchDataObject? obj)
    {
        SchDataIterator iterator = new SchDataIterator(obj);
        RegisterFilters(iterator);
        return iterator;
    }
}
