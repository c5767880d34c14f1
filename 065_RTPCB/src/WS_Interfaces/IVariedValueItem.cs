/*
 * IUnknown-based COM interface for one varied value: one getter returns a variant's name and the
 * other its value, both as BSTR.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace WS_Interfaces
{
    /// <summary>
    /// Host interface IVariedValueItem.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVariedValueItem
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_VariantName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_VariedValue();
    }
}
