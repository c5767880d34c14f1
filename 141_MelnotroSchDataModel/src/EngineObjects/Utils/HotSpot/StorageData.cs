/*
 * A 1-based list wrapper: the indexer grows the list with default values so any positive index can
 * be read or written, while GetAt reads without growing. Example: on empty storage, this[3] = x
 * adds three slots and stores x in the third.
 */
using System.Collections;
using System.Collections.Generic;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.HotSpot;

public class StorageData<T> : IEnumerable<T>
{
    private readonly List<T> storage;

    public StorageData ()
    {
        storage = new List<T>(16);
    }

    public T this[int index]
    {
        get
        {
            EnsureCapacity(index);

            return storage[index - 1];
        }
        set
        {
            EnsureCapacity(index);

            storage[index - 1] = value;
        }
    }

    /// <summary>
    /// Does not grow, so an index below 1 or beyond the current count throws from List&lt;T&gt;.
    /// </summary>
    public T GetAt (int index)
    {
        return storage[index - 1];
    }

    private void EnsureCapacity (int capacity)
    {
        if (capacity > storage.Count)
        {
            storage.AddRange(new T[capacity - storage.Count]);
        }
    }

    public void Clear ()
    {
        storage.Clear();
    }

    public IEnumerator<T> GetEnumerator () => storage.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator () => GetEnumerator();
}
