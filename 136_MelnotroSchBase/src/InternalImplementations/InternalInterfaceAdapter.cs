/*
 * Implements IInterfaceListAdapter on top of a List<object> with zero-based indexes. Adding,
 * inserting, reading, overwriting, finding and removing items all go straight to the list. Any
 * index outside 0..Count-1 makes Get, Put and Delete throw ArgumentOutOfRangeException. First and
 * Last throw the same exception when the list is empty.
 */
using System;
using System.Collections.Generic;
using RT_InterfaceListAdapter;
using rt_basic;

namespace Melnotro.Sch.Base.InternalImplementations
{
    internal class InternalInterfaceAdapter : IInterfaceListAdapter
    {
        /// <summary>
        /// The only state; every member reads or changes this one list, and duplicates and null
        /// items are allowed.
        /// </summary>
        private List<object> list;

        public InternalInterfaceAdapter()
        {
            list = new List<object>();
        }

        public object Get(int argIndex)
        {
            return list[argIndex];
        }

        /// <summary>
        /// Reports the allocated size of the backing store, which can be larger than GetCount.
        /// </summary>
        public int GetCapacity()
        {
            return list.Capacity;
        }

        public int GetCount()
        {
            return list.Count;
        }

        /// <summary>
        /// Overwrites the item at the index; the count and the other items stay as they are.
        /// </summary>
        public void Put(int argIndex, object item)
        {
            list[argIndex] = item;
        }

        /// <summary>
        /// Setting a capacity below the current count makes List&lt;T&gt; throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void SetCapacity(int argNewCapacity)
        {
            list.Capacity = argNewCapacity;
        }

        public void SetCount(int argNewCount)
        {
            throw new NotImplementedException();
        }

        public void Clear()
        {
            list.Clear();
        }

        public void Delete(int argIndex)
        {
            list.RemoveAt(argIndex);
        }

        public void Exchange(int argIndex1, int argIndex2)
        {
            throw new NotImplementedException();
        }

        public object First()
        {
            return list[0];
        }

        public int IndexOf(object item)
        {
            return list.IndexOf(item);
        }

        /// <summary>
        /// Appends the item and returns its new index, which is the count minus one; the first Add
        /// returns 0.
        /// </summary>
        public int Add(object item)
        {
            list.Add(item);
            return list.Count - 1;
        }

        public void Insert(int argIndex, object item)
        {
            list.Insert(argIndex, item);
        }

        public object Last()
        {
            return list[list.Count - 1];
        }

        /// <summary>
        /// Removes only the first equal occurrence, which is the same one IndexOf located, so the
        /// returned index matches the item that was removed.
        /// </summary>
        public int Remove(object item)
        {
            int index = list.IndexOf(item);
            list.Remove(item);
            // Returns the index the item had, or -1 when it was not in the list.
            return index;
        }

        public void Lock()
        {
            throw new NotImplementedException();
        }

        public void Unlock()
        {
            throw new NotImplementedException();
        }

        public IInterfaceList AsInterfaceList()
        {
            throw new NotImplementedException();
        }
    }
}
