/*
 * Presents a TCoordPoint3D array as IDynCoordPoint3DArray, with indexed reads and writes inherited
 * from BaseDynamicArrayWrapper. The explicit GetEnumerator returns the nested Enumerator, which
 * walks the array by index and also satisfies ICoordPoint3DEnumerator.
 */
using RT_PCB;
using TypeWrapperInterfaces;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    internal class DynCoordPoint3DArrayWrapper : BaseDynamicArrayWrapper<TCoordPoint3D>, DynCoordPoint3DArray_intf.IDynCoordPoint3DArray
    {
        public DynCoordPoint3DArrayWrapper(TCoordPoint3D[] array) : base(array)
        {
        }

        public static DynCoordPoint3DArrayWrapper Create(TCoordPoint3D[] array)
        {
            // Create gives null for a null array. The public constructor accepts null, and the
            // resulting wrapper then reports a length of 0.
            if (array == null)
            {
                return null;
            }
            return new DynCoordPoint3DArrayWrapper(array);
        }

        CoordPoint3DEnumerator_intf.ICoordPoint3DEnumerator DynCoordPoint3DArray_intf.IDynCoordPoint3DArray.GetEnumerator()
        {
            return new Enumerator(this);
        }

        private class Enumerator : DynArrayEnumeratorWrapper<TCoordPoint3D>, CoordPoint3DEnumerator_intf.ICoordPoint3DEnumerator
        {
            public Enumerator(IDynamicArray<TCoordPoint3D> arr):base(arr)
            {
            }
        }
    }
}
