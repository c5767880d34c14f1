using System;
using System.Runtime.InteropServices;
using RT_Workspace;

namespace Changes.Interfaces
{
    /// <summary>
    /// The workspace manager's change service: change managers that compare two projects, and the
    /// text of a modification kind.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IChangeService
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IChangeManager CreateChangeManager([MarshalAs(UnmanagedType.Interface)] IProject argProject1, [MarshalAs(UnmanagedType.Interface)] IProject argProject2, [MarshalAs(UnmanagedType.Interface)] IUpdateParameterOptions argUpdateParamOptions, [MarshalAs(UnmanagedType.I1)] bool argDisplayCompilationErrors);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetModificationTypeDescription(TModificationKind argModificationKind);
    }
}
