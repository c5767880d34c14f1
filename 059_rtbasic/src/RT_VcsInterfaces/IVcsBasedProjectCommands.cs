/*
 * Declares the COM slots that the host calls on the version-control module. Their order must stay
 * as declared because the interface is IUnknown-based, and booleans cross as one-byte I1 values.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_VcsInterfaces
{
    /// <summary>
    /// The version-control server module's commands on design repositories: its providers (by
    /// index, with whether each is active), repositories by GUID or path, registering one, picking
    /// a repository path, and checking out or adding a project without asking the user.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVcsBasedProjectCommands
    {
        /// <summary>
        /// Gives the upper bound for the index passed to GetVcsProvider.
        /// </summary>
        int GetVcsProvidersCount();
        /// <summary>
        /// argIsActive is an out one-byte bool that the callee sets alongside the provider it
        /// returns.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IVcsProvider GetVcsProvider(int argIndex, [MarshalAs(UnmanagedType.I1)] out bool argIsActive);
        [return: MarshalAs(UnmanagedType.Interface)]
        IVcsDesignVault GetDesignVaultByGUID([In, MarshalAs(UnmanagedType.BStr)] string argGUID);
        [return: MarshalAs(UnmanagedType.Interface)]
        IVcsDesignVault GetDesignVaultByPath([In, MarshalAs(UnmanagedType.BStr)] string argPath);
        /// <summary>
        /// Registers a repository from its name, path, GUID, working copy folder and the three enum
        /// values, and the bool reports the outcome.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool AddVCSRepository([In, MarshalAs(UnmanagedType.BStr)] string argName, [In, MarshalAs(UnmanagedType.BStr)] string argPath, [In, MarshalAs(UnmanagedType.BStr)] string argGUID, [In, MarshalAs(UnmanagedType.BStr)] string argWorkingCopyDir, TProviderType argProviderType, TCreateKind argCreateKind, TRepositoryType argRepositoryType);
        /// <summary>
        /// Because argPath is ref, the callee can return a chosen path in it, and the bool is the
        /// call's result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SelectRepositoryPath([In, MarshalAs(UnmanagedType.Interface)] IVcsDesignVault argDesignVault, [MarshalAs(UnmanagedType.BStr)] ref string argPath);
        [return: MarshalAs(UnmanagedType.I1)]
        bool SelectNewRepositoryPath([In, MarshalAs(UnmanagedType.Interface)] IVcsDesignVault argDesignVault, [MarshalAs(UnmanagedType.BStr)] ref string argPath);
        /// <summary>
        /// Takes credentials, a local path, a repository path, a relative path and a revision
        /// number, and reports the outcome as a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryCheckoutProjectNoUI([In, MarshalAs(UnmanagedType.Interface)] IVcsDesignVault argDesignVault, [In, MarshalAs(UnmanagedType.BStr)] string argUserName, [In, MarshalAs(UnmanagedType.BStr)] string argPassword, [In, MarshalAs(UnmanagedType.BStr)] string argLocalPath, [In, MarshalAs(UnmanagedType.BStr)] string argVcsPath, [In, MarshalAs(UnmanagedType.BStr)] string argRelativePath, int argRevision);
        void AddProjectFolderToVCSNoUI([In, MarshalAs(UnmanagedType.Interface)] IVcsProject argVcsProject, [In, MarshalAs(UnmanagedType.Interface)] IVcsDesignVault argDesignVault, [In, MarshalAs(UnmanagedType.BStr)] string argProjectFileName, [In, MarshalAs(UnmanagedType.BStr)] string argProjectVcsPath, [In, MarshalAs(UnmanagedType.BStr)] string argComment);
    }
}
