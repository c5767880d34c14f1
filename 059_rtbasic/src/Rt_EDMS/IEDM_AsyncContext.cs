using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// Named string parameters a caller attaches to an asynchronous vault request and reads back with its result.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDM_AsyncContext
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParameter([In, MarshalAs(UnmanagedType.BStr)] string argName, [In, MarshalAs(UnmanagedType.BStr)] string argDefault);
        void SetParameter([In, MarshalAs(UnmanagedType.BStr)] string argName, [In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void RemoveParameter([In, MarshalAs(UnmanagedType.BStr)] string argName);
        int GetParameterCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParameterNameAtIndex(int argIndex);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParameterValueAtIndex(int argIndex);
        // An object a request's caller keeps with the request (a list, a result) for its callback.
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetParameterIntf([In, MarshalAs(UnmanagedType.BStr)] string argName);
        void SetParameterIntf([In, MarshalAs(UnmanagedType.BStr)] string argName, [In, MarshalAs(UnmanagedType.IUnknown)] object argValue);
    }
}
