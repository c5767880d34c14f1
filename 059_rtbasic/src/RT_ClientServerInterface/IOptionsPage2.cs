/*
 * COM interface pairing a getter and a setter for an options status checker, passed as a COM
 * interface pointer both ways.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("F4358718-EAA5-4768-8327-A6A1265E43A0")]
    public interface IOptionsPage2 
    {

        [return: MarshalAs(UnmanagedType.Interface)]
        IOptionsStatusChecker GetStatusChecker();

        void SetStatusChecker([In][MarshalAs(UnmanagedType.Interface)] IOptionsStatusChecker argValue);
    }
}
