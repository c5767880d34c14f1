/*
 * Turns an IDynamicArray<T> back into a T[].
 */
using System;
using TypeWrapperInterfaces;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    internal class IDynamicArrayConvertor
    {
        public static T[] ToDynamicArray<T>(IDynamicArray<T> array)
        {
            if (array == null)
            {
                return null;
            }
            // Returns the same array object that the BaseDynamicArrayWrapper holds, so later
            // writes through either one are shared.
            BaseDynamicArrayWrapper<T> w = array as BaseDynamicArrayWrapper<T>;
            if (w != null)
            {
                return w.Array;
            }
            else
            {
                // Any other implementation is copied element by element into a new array.
                return ToDynamicArraySlow(array);
            }
        }

        private static T[] ToDynamicArraySlow<T>(IDynamicArray<T> array)
        {
            // A length of 0 gives an empty array, not null.
            int length = array.GetLength();
            T[] localarray = new T[length];
            for (int i = 0; i < length; i++)
            {
                localarray[i] = array.GetItems(i);
            }

            return localarray;
        }
    }
}
