using System;
using System.Runtime.InteropServices;

namespace RT_VcsInterfaces
{
    /// <summary>
    /// A version-controlled project that keeps the data of its files in local conflict.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVcsProject6 : IVcsProject
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IVcsConflictDataList GetLocalConflictsData();
        /// <summary>Marks the file merged at the revision; a null revision clears the mark.</summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetIsMerged([In, MarshalAs(UnmanagedType.BStr)] string argFullPath, [In, MarshalAs(UnmanagedType.BStr)] string argMergedRevision);
        void SetConflictResolverCallback([In, MarshalAs(UnmanagedType.Interface)] IVCSResolveConflictCallback argConflictResolver);
        int ResolveLocalConflicts([In, MarshalAs(UnmanagedType.Interface)] RT_VCSFileNames.IVcsFileNames argFileNames);
        /// <summary>The files of the project in local conflict.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_VCSFileNames.IVcsFileNames GetLocalConflicts();
    }
}
