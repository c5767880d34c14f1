using System;
using System.Runtime.InteropServices;
using rt_basic;
using RT_Workspace;
namespace Changes.Interfaces
{
    /// <summary>
    /// Host interface IChangeService.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IChangeService
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IChangeManager CreateChangeManager([MarshalAs(UnmanagedType.Interface)] IProject argProject1, [MarshalAs(UnmanagedType.Interface)] IProject argProject2, [MarshalAs(UnmanagedType.Interface)] IUpdateParameterOptions argUpdateParamOptions, [MarshalAs(UnmanagedType.I1)] bool argDisplayCompilationErrors);
    }
}
