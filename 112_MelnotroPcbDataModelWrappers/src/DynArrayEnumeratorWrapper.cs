/*
 * Walks an IDynamicArray by index, starting just before the first element.
 */
using TypeWrapperInterfaces;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    internal class DynArrayEnumeratorWrapper<T> : IEnumeratorWrapper<T>
    {
        private readonly IDynamicArray<T> arr;
        private int index;

        public DynArrayEnumeratorWrapper(IDynamicArray<T> arr)
        {
            this.arr = arr;
            // Starting at -1 makes the first MoveNext land on index 0. Calling GetCurrent before
            // that passes -1 to GetItems.
            this.index = -1;
        }

        public T GetCurrent()
        {
            return arr.GetItems(index);
        }

        public T Current => GetCurrent();

        public bool MoveNext()
        {
            index++;
            // The index keeps growing past the end. For a three-item array, MoveNext returns true,
            // true, true and then false. A null array returns false at once.
            return arr != null && index < arr.GetLength();
        }
    }
}
