/*
 * Extends the object class contract with a class identifier returned as a BSTR and a room returned
 * as an interface pointer.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IComponentClass.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IComponentClass : IObjectClass
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string ClassId();
        [return: MarshalAs(UnmanagedType.Interface)]
        IRoom Room();
    }
}
