/*
 * Declares a COM-visible interface over an indexed collection of TObjectClearanceId values,
 * providing the length, indexed get and set, and a typed enumerator; it is IUnknown-based, so each
 * method is reached through its slot in declaration order.
 */
namespace DynObjectClearanceIdArray_intf
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("46268D6E-8E2B-4D84-AE22-A4FB485F882E")]
    
    public interface IDynObjectClearanceIdArray : TypeWrapperInterfaces.IDynamicArray<RT_PCB.TObjectClearanceId>, TypeWrapperInterfaces.IDynamicArray
    {
        int GetLength();
        RT_PCB.TObjectClearanceId GetItems(int argIndex);
        void SetItems(int argIndex, [System.Runtime.InteropServices.In] RT_PCB.TObjectClearanceId argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ObjectClearanceIdEnumerator_intf.IObjectClearanceIdEnumerator GetEnumerator();
    }
}
