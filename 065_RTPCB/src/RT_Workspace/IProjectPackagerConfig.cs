using System;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// The settings of a project package (archive) the workspace's DM_CreateProjectPackage makes:
    /// the archive's file name, absolute paths, what goes in (generated files, the output folder,
    /// history, EDIF, the whole project tree, files on other drives) and unlinking from the server.
    /// The caller implements it; the host reads it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IProjectPackagerConfig
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetArchiveFileName();
        void SetArchiveFileName([MarshalAs(UnmanagedType.BStr)][In] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetUseAbsolutePaths();
        void SetUseAbsolutePaths([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetArchiveGenerated();
        void SetArchiveGenerated([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetArchiveOutputFolder();
        void SetArchiveOutputFolder([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetArchiveHistory();
        void SetArchiveHistory([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetArchiveEDIF();
        void SetArchiveEDIF([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetArchiveEntireProjectTree();
        void SetArchiveEntireProjectTree([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetCopyFilesInDiffDrive();
        void SetCopyFilesInDiffDrive([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetUnlinkFromServer();
        void SetUnlinkFromServer([MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
