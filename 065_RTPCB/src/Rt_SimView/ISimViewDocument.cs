/*
 * Exposes a document's chart collection as a bare interface pointer typed object, which callers
 * have to cast to the interface they use.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_SimView
{
    [Guid("764EFD59-1836-41F6-BFC3-20272B71B1D1")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISimViewDocument
    {

        // Properties Get

        // Chart collection
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetProperty_ChartCollection();

    }

}
