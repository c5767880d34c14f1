/*
 * Presents an int array as IDynIntegerArray, with element access inherited from
 * BaseDynamicArrayWrapper. The explicit GetEnumerator returns the nested Enumerator, which is the
 * generic index walker typed as IIntegerEnumerator.
 */
using TypeWrapperInterfaces;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    internal class DynIntegerArrayWrapper : BaseDynamicArrayWrapper<int>, StdTypesArray_intf.IDynIntegerArray
    {
        public DynIntegerArrayWrapper(int[] array) : base(array)
        {
        }

        public static DynIntegerArrayWrapper Create(int[] array)
        {
            // A null array gives a null wrapper through Create. The public constructor does no
            // such check.
            if (array == null)
            {
                return null;
            }
            return new DynIntegerArrayWrapper(array);
        }

        StdTypesEnumerator_intf.IIntegerEnumerator StdTypesArray_intf.IDynIntegerArray.GetEnumerator()
        {
            return new Enumerator(this);
        }

        private class Enumerator : DynArrayEnumeratorWrapper<int>, StdTypesEnumerator_intf.IIntegerEnumerator
        {
            public Enumerator(IDynamicArray<int> arr):base(arr)
            {
            }
        }
    }
}
