using System;
using System.Runtime.InteropServices;

namespace RT_VcsInterfaces
{
    /// <summary>
    /// A file of a version-controlled project in local conflict.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVcsConflictData
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFilePath();
        void SetOurFilePath([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetTheirFilePath([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetAncestorFilePath([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>How our side changed the file.</summary>
        TFileModificationKind GetOurFileModification();
        /// <summary>How their side changed the file.</summary>
        TFileModificationKind GetTheirFileModification();
    }
}
