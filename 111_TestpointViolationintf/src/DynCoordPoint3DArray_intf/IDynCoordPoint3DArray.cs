/*
 * Declares a COM-visible interface over an indexed collection of RT_PCB.TCoordPoint3D items, with
 * a count, indexed get and set, and an enumerator; as an IUnknown-based interface, native callers
 * reach each method by its position in this list.
 */
namespace DynCoordPoint3DArray_intf
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("464510EB-9CED-4629-A798-8ADE36E2AF1F")]
    
    public interface IDynCoordPoint3DArray : TypeWrapperInterfaces.IDynamicArray<RT_PCB.TCoordPoint3D>, TypeWrapperInterfaces.IDynamicArray
    {
        int GetLength();
        RT_PCB.TCoordPoint3D GetItems(int argIndex);
        void SetItems(int argIndex, [System.Runtime.InteropServices.In] RT_PCB.TCoordPoint3D argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CoordPoint3DEnumerator_intf.ICoordPoint3DEnumerator GetEnumerator();
    }
}
