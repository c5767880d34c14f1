/*
 * Exposes a plain managed array through the IDynamicArray interfaces, reading and writing its
 * elements in place by index.
 */
using System;
using TypeWrapperInterfaces;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    internal class BaseDynamicArrayWrapper<T> : IDynamicArray<T>, IDynamicArray
    {
        private T[] array;

        protected BaseDynamicArrayWrapper(T[] array)
        {
            this.array = array;
        }

        public T GetItems(int index)
        {
            return array[index];
        }

        public int GetLength()
        {
            // A null array reports a length of 0. GetItems and SetItems index the array directly,
            // so they need a non-null array and an index in range.
            return array?.Length ?? 0;
        }

        public void SetItems(int index, T value)
        {
            array[index] = value;
        }

        public IEnumeratorWrapper<T> GetEnumerator()
        {
            return new DynArrayEnumeratorWrapper<T>(this);
        }

        /// <summary>
        /// Returns the stored array itself, not a copy.
        /// </summary>
        public T[] Array => array;
    }
}
