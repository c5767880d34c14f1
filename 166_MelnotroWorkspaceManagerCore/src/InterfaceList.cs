/*
 * Lets a generic List<T> serve as an IInterfaceListAdapter, with each adapter member implemented
 * explicitly over the list's own storage. Items that arrive as object are cast to T, so a value of
 * another type throws InvalidCastException. AsInterfaceList, Lock, Unlock and SetCount throw
 * NotSupportedException.
 */
using System.Collections.Generic;

using RT_InterfaceListAdapter;

using rt_basic;

namespace Melnotro.WorkspaceManager.Core
{
	public class InterfaceList<T> : List<T>, IInterfaceListAdapter
	{
		public InterfaceList() : base() { }

		int IInterfaceListAdapter.Add(object argItem)
		{
			base.Add((T)argItem);
            // Returns the new item's index: adding to a list of 3 items stores it at index 3 and
            // returns 3.
            return Count - 1;
		}

        rt_basic.IInterfaceList IInterfaceListAdapter.AsInterfaceList()
        {
            throw new System.NotSupportedException();
        }

        void IInterfaceListAdapter.Clear()
        {
            Clear();
        }

        void IInterfaceListAdapter.Delete(int argIndex)
        {
            RemoveAt(argIndex);
        }

        void IInterfaceListAdapter.Exchange(int argIndex1, int argIndex2)
        {
            T swap = base[argIndex1];
            base[argIndex1] = base[argIndex2];
            base[argIndex2] = swap;
        }

        object IInterfaceListAdapter.First()
        {
            // Indexing throws ArgumentOutOfRangeException on an empty list, and so does Last,
            // where Count - 1 is -1.
            return base[0];
        }

        object IInterfaceListAdapter.Get(int argIndex)
        {
            return base[argIndex];
        }

        int IInterfaceListAdapter.GetCapacity()
        {
            return Capacity;
        }

        int IInterfaceListAdapter.GetCount()
        {
            return Count;
        }

        int IInterfaceListAdapter.IndexOf(object argItem)
        {
            return base.IndexOf((T)argItem);
        }

        void IInterfaceListAdapter.Insert(int argIndex, object argItem)
        {
            Insert(argIndex, (T)argItem);
        }

        object IInterfaceListAdapter.Last()
        {
            return this[Count - 1];
        }

        void IInterfaceListAdapter.Lock()
        {
            throw new System.NotSupportedException();
        }

        void IInterfaceListAdapter.Put(int argIndex, object argItem)
        {
            base[argIndex] = (T)argItem;
        }

        int IInterfaceListAdapter.Remove(object argItem)
        {
            // The index is taken before removal because the item is gone afterwards, and a missing
            // item returns -1. IndexOf and Remove both find the first equal item, so with
            // duplicates the returned index matches the removed item.
            int index = this.IndexOf((T)argItem);
            if (base.Remove((T)argItem))
            {
                return index;
            }
            else
            {
                return -1;
            }            
        }

        void IInterfaceListAdapter.SetCapacity(int argNewCapacity)
        {
            Capacity = argNewCapacity;
        }

        void IInterfaceListAdapter.SetCount(int argNewCount)
        {
            throw new System.NotSupportedException();
        }

        void IInterfaceListAdapter.Unlock()
        {
            throw new System.NotSupportedException();
        }
    }
}
