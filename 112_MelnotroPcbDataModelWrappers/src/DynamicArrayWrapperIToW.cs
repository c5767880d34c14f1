/*
 * Views an IDynamicArray of interface implementations as an IDynamicArray of managed wrappers,
 * without copying. Reads convert each element with GetManagedWrapper when it is fetched. Writes
 * store the wrapper's Implementation back into the underlying array, so both views stay in step.
 */
using TypeWrapperInterfaces;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    internal class DynamicArrayWrapperIToW<TInterface, TWrapper> : IDynamicArray<TWrapper>, IDynamicArray where TInterface : BaseImplementation_intf.IBaseImplementation where TWrapper : BaseWrapper
    {
        private IDynamicArray<TInterface> arr;

        private DynamicArrayWrapperIToW(IDynamicArray<TInterface> arr)
        {
            this.arr = arr;
        }

        public TWrapper GetItems(int index)
        {
            return BaseWrapper.GetManagedWrapper<TWrapper>(arr.GetItems(index));
        }

        public int GetLength()
        {
            // Guards against a null array, which Create and the private constructor otherwise
            // prevent.
            return arr?.GetLength() ?? 0;
        }

        public void SetItems(int index, TWrapper value)
        {
            // A null wrapper stores null. A wrapper whose Implementation is not a TInterface makes
            // the cast throw InvalidCastException.
            arr.SetItems(index, (TInterface)(value?.Implementation));
        }

        public static DynamicArrayWrapperIToW<TInterface, TWrapper> Create(IDynamicArray<TInterface> arr)
        {
            if (arr == null)
            {
                return null;
            }
            return new DynamicArrayWrapperIToW<TInterface, TWrapper>(arr);
        }

        public IEnumeratorWrapper<TWrapper> GetEnumerator()
        {
            // The enumerator walks this object rather than the inner array, so each item is
            // converted through GetItems.
            return new DynArrayEnumeratorWrapper<TWrapper>(this);
        }
    }
}
