/*
 * Declares a COM-visible interface over an indexed collection of TCoordRectWrapper items, giving
 * its length, indexed read and write, and an enumerator. Methods are bound by vtable position,
 * since the interface derives only from IUnknown.
 */
namespace DynCoordRectArray_intf
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("2D5E0AB3-106E-4941-9AF7-28D4806CC048")]
    
    public interface IDynCoordRectArray : TypeWrapperInterfaces.IDynamicArray<RT_PCB.TCoordRectWrapper>, TypeWrapperInterfaces.IDynamicArray
    {
        int GetLength();
        RT_PCB.TCoordRectWrapper GetItems(int argIndex);
        void SetItems(int argIndex, [System.Runtime.InteropServices.In] RT_PCB.TCoordRectWrapper argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CoordRectEnumerator_intf.ICoordRectEnumerator GetEnumerator();
    }
}
