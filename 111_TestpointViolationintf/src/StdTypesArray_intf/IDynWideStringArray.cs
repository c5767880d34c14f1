using System;
using System.Runtime.InteropServices;
using TYPE = System.String;

namespace StdTypesArray_intf
{
    /// <summary>
    /// The host's dynamic array of wide strings (a drill pair substack map's keys), in the member
    /// order of IDynIntegerArray.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDynWideStringArray : TypeWrapperInterfaces.IDynamicArray<TYPE>, TypeWrapperInterfaces.IDynamicArray
    {
        int GetLength();
        [return: MarshalAs(UnmanagedType.BStr)] TYPE GetItems(Int32 argIndex);
        void SetItems(Int32 argIndex, [In, MarshalAs(UnmanagedType.BStr)] TYPE argValue);
        [return: MarshalAs(UnmanagedType.Interface)] StdTypesEnumerator_intf.IWideStringEnumerator GetEnumerator();
    }
}
