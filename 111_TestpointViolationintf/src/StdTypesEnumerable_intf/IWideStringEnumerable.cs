/*
 * Declares a COM-visible, IUnknown-based enumerable of strings whose single declared method hands
 * back a wide-string enumerator as a COM interface pointer.
 */
using System;
using System.Runtime.InteropServices;
using Global0_intf;// Subclass Global types
using TYPE = System.String;

namespace StdTypesEnumerable_intf
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("D0DFE302-BDF0-4CAB-B7A1-569D47AB7942")]
    public interface IWideStringEnumerable : TypeWrapperInterfaces.IEnumerableWrapper<TYPE>
    {
        [return: MarshalAs(UnmanagedType.Interface)]StdTypesEnumerator_intf.IWideStringEnumerator GetEnumerator();
    }
}
