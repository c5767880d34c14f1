/*
 * Adds a name getter and setter to the workspace data model object, passing the name both ways as
 * a COM BSTR.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IBaseConfiguration.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBaseConfiguration : IDMObject
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Name();
        void DM_SetName([MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
