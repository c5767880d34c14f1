/*
 * Declares an IUnknown COM interface that reads and sets a Used flag for a given IDMObject,
 * passing the object as an interface pointer and the flag as one byte.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;
using RT_Workspace;
namespace DialogManager.Interfaces
{
    /// <summary>
    /// Host interface IECOObjectStateManager.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IECOObjectStateManager
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetUsed([MarshalAs(UnmanagedType.Interface)] IDMObject argnObject);
        void SetUsed([MarshalAs(UnmanagedType.Interface)] IDMObject argnObject, [MarshalAs(UnmanagedType.I1)] bool used);
    }
}
