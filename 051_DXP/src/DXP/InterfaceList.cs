/*
 * Exposes a generic List<T> through the untyped IInterfaceListAdapter, so code written against
 * that adapter can work with an ordinary list. Most adapter members are explicit interface
 * implementations that cast object arguments to T and forward to the matching List<T> member.
 * Because they are explicit, the typed List<T> API stays as it is for other callers.
 */
using System;
using System.Collections.Generic;

namespace DXP
{
    public class InterfaceList<T> : List<T>, RT_InterfaceListAdapter.IInterfaceListAdapter
    {
        #region IInterfaceListAdapter methods
        /// <summary>
        /// Appends the item and returns its new position, which is always the last index; for
        /// example, adding to a list of two items returns 2. An argument that is not a T fails at
        /// the cast.
        /// </summary>
        int RT_InterfaceListAdapter.IInterfaceListAdapter.Add(object argItem)
        {
            Add((T)argItem);
            return Count - 1;
        }

        rt_basic.IInterfaceList RT_InterfaceListAdapter.IInterfaceListAdapter.AsInterfaceList()
        {
            throw new System.NotImplementedException("Not supported");
        }

        void RT_InterfaceListAdapter.IInterfaceListAdapter.Clear()
        {
            Clear();
        }

        void RT_InterfaceListAdapter.IInterfaceListAdapter.Delete(int argIndex)
        {
            RemoveAt(argIndex);
        }

        void RT_InterfaceListAdapter.IInterfaceListAdapter.Exchange(int argIndex1, int argIndex2)
        {
            // Swaps through a temporary, so the two indexes may be equal. Each index must be
            // inside the list, as the List<T> indexer requires.
            T tmp = this[argIndex1];
            this[argIndex1] = this[argIndex2];
            this[argIndex2] = tmp;
        }

        object RT_InterfaceListAdapter.IInterfaceListAdapter.First()
        {
            // Reads slot 0, so on an empty list this throws the List<T>
            // ArgumentOutOfRangeException instead of returning null.
            return this[0];
        }

        object RT_InterfaceListAdapter.IInterfaceListAdapter.Get(int argIndex)
        {
            return this[argIndex];
        }

        int RT_InterfaceListAdapter.IInterfaceListAdapter.GetCapacity()
        {
            return Capacity;
        }

        int RT_InterfaceListAdapter.IInterfaceListAdapter.GetCount()
        {
            return Count;
        }

        int RT_InterfaceListAdapter.IInterfaceListAdapter.IndexOf(object argItem)
        {
            return IndexOf((T)argItem);
        }

        void RT_InterfaceListAdapter.IInterfaceListAdapter.Insert(int argIndex, object argItem)
        {
            Insert(argIndex, (T)argItem);
        }

        object RT_InterfaceListAdapter.IInterfaceListAdapter.Last()
        {
            // Reads slot Count - 1, which fails the same way as First when the list is empty.
            return this[Count - 1];
        }

        void RT_InterfaceListAdapter.IInterfaceListAdapter.Lock()
        {
            throw new System.NotImplementedException("Not supported");
        }

        void RT_InterfaceListAdapter.IInterfaceListAdapter.Put(int argIndex, object argItem)
        {
            this[argIndex] = (T)argItem;
        }

        int RT_InterfaceListAdapter.IInterfaceListAdapter.Remove(object argItem)
        {
            // Takes the index before removing, because List<T>.Remove returns only a bool. With
            // duplicates, both calls find the first equal item, so the index matches the item that
            // is removed.
            int tmpIndex = IndexOf((T)argItem);
            if (Remove((T)argItem))
                return tmpIndex;

            return -1;
        }

        void RT_InterfaceListAdapter.IInterfaceListAdapter.SetCapacity(int argNewCapacity)
        {
            // Follows the List<T>.Capacity rule: a value below Count throws
            // ArgumentOutOfRangeException.
            Capacity = argNewCapacity;
        }

        void RT_InterfaceListAdapter.IInterfaceListAdapter.SetCount(int argNewCount)
        {
            throw new System.NotImplementedException("Not supported");
        }

        void RT_InterfaceListAdapter.IInterfaceListAdapter.Unlock()
        {
            throw new System.NotImplementedException("Not supported");
        }
        #endregion
    }
}
