/*
 * Declares a COM-visible, IUnknown-based contract for a 32-bit integer array: callers read its
 * length, get and set items by index, and obtain an integer enumerator to walk it.
 */
using System;
using System.Runtime.InteropServices;
using Global0_intf;// Subclass Global types
using TYPE = System.Int32;
using System.Generics.Collections;

namespace StdTypesArray_intf
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("88800E00-B161-40AE-AAAF-5A9323C45EFF")]
    public interface IDynIntegerArray : TypeWrapperInterfaces.IDynamicArray<TYPE>, TypeWrapperInterfaces.IDynamicArray
    {
        int GetLength();
        TYPE GetItems(Int32 argIndex);
        void SetItems(Int32 argIndex, [In] TYPE argValue);
        [return: MarshalAs(UnmanagedType.Interface)]StdTypesEnumerator_intf.IIntegerEnumerator GetEnumerator();
    }
}
