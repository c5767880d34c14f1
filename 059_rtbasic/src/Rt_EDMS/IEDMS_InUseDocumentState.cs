using System.Runtime.InteropServices;
using RT_CommonInterfaces;

namespace Rt_EDMS
{
    /// <summary>
    /// One document's users (IEDMS_InUseUserState items) and whether their edits conflict.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_InUseDocumentState
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPath();
        [return: MarshalAs(UnmanagedType.Interface)]
        IInterfaces GetUserStates();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasConflict();
    }
}
