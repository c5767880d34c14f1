/*
 * Declares the workspace preferences as getter and setter methods over COM. Strings cross as
 * BSTRs, switches as one-byte bools, and warning levels as the integer values of
 * TFileOwnershipWarningLevel. All getters come first and all setters after, so the vtable holds
 * them in two blocks.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// Workspace preferences the client gives through IDXPWorkSpace.DM_Preferences: default
    /// document and template paths, file ownership and release temporary folders.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDXPWorkspacePreferences
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDefaultDocumentPath();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetFileOwnership_Enabled();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetFileOwnership_EnabledOutputDirectory();
        /// <summary>
        /// Warning levels cross as the enum's underlying integer, so the managed
        /// TFileOwnershipWarningLevel numbering must match the host's.
        /// </summary>
        TFileOwnershipWarningLevel GetFileOwnership_WarningLevelOpen();
        TFileOwnershipWarningLevel GetFileOwnership_WarningLevelSave();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetReleasesTemporaryFolder();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetReleasesTemporaryFolderCleanUp();
        /// <summary>
        /// A second string form of the releases temporary folder, kept alongside
        /// GetReleasesTemporaryFolder; each has its own setter below.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetReleasesTemporaryFolderNotExpanded();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTemplatePath();
        /// <summary>
        /// There is no setter for the default document path or the template path, so those two are
        /// read-only through this interface.
        /// </summary>
        void SetFileOwnership_Enabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetFileOwnership_EnabledOutputDirectory([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetFileOwnership_WarningLevelOpen([In] TFileOwnershipWarningLevel argValue);
        void SetFileOwnership_WarningLevelSave([In] TFileOwnershipWarningLevel argValue);
        void SetReleasesTemporaryFolder([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetReleasesTemporaryFolderCleanUp([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetReleasesTemporaryFolderNotExpanded([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
