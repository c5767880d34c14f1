/*
 * Declares a COM list of interface pointers addressed by an int index, with get, count, add,
 * delete by index and clear. The items are typed as object and marshalled as interface pointers,
 * so callers cast or query them to the interface they expect.
 */
using System;
using System.Runtime.InteropServices;
namespace RT_Comparison.Interfaces
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("1806E510-CB08-4099-85CF-506B61B4790E")]
    public interface ICMP_InterfaceList
    {
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        object Get(int argIndex);
        int GetCount();
        void Add([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argIntf);
        void Delete(int argIndex);
        void ClearAll();
    }
}
