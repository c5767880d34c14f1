using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IModification.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IModification
    {
        string ErrorMessage { get; }
        IDocument TargetDocument { get; }
        IDocument RealTargetDocument { get; }
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ReportString();
    }
}
