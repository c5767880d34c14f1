/*
 * Creates host helper objects: an IInterfaceListAdapter, either new or over an existing
 * rt_basic.IInterfaceList, and an IScreenAdapter. The two CreateInterfaceListAdapter overloads
 * take separate, consecutive vtable slots.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_DotNetHelperFactory
{
    /// <summary>
    /// Factory of the host's .NET helpers, got through DxpImports.GetDotNetHelperFactory.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDotNetHelperFactory
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_InterfaceListAdapter.IInterfaceListAdapter CreateInterfaceListAdapter();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_InterfaceListAdapter.IInterfaceListAdapter CreateInterfaceListAdapter([In, MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argList);
        [return: MarshalAs(UnmanagedType.Interface)]
        IScreenAdapter CreateScreenAdapter();
    }
}
