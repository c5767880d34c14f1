using System;
using System.Runtime.InteropServices;

namespace RT_LocalHistory
{
    /// <summary>
    /// The workspace's local history of saved documents: after how many days copies are purged,
    /// whether autosaves are kept and the global repository the copies go to (empty: beside each
    /// project).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILocalHistoryManager
    {
        int GetStartPurgingAfter();
        void SetStartPurgingAfter([In] int argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGlobalRepositoryPath();
        void SetGlobalRepositoryPath([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetAddAutoSaves();
        void SetAddAutoSaves([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        int Add([In, MarshalAs(UnmanagedType.BStr)] string argFileName, [In, MarshalAs(UnmanagedType.BStr)] string argLabel);
    }
}
