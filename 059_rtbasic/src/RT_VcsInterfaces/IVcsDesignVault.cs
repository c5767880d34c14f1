using System;
using System.Runtime.InteropServices;

namespace RT_VcsInterfaces
{
    /// <summary>
    /// A design repository of version control.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVcsDesignVault
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();
        TCreateKind GetCreateKindKind();
        TProviderType GetProviderType();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDefaultWorkingCopy();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetManagedRepositoryGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetRepositoryAddress();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUserName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPassword();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetActivated();
        TRepositoryType GetRepositoryType();
        /// <summary>Empty when the repository can be used, else the message why not.</summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string Status();
        int Internal_GetRepositoryType();
        void SetName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>Shows the vault's properties; true when they were confirmed.</summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool RunPropertiesForm([In, MarshalAs(UnmanagedType.Interface)] RT_VCSFileNames.IVcsFileNames argExistingNames, [In, MarshalAs(UnmanagedType.I1)] bool argCreateNew);
        /// <summary>The provider the vault belongs to.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IVcsProvider GetProvider();
        /// <summary>Copies the vault's settings onto another vault of its provider.</summary>
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] IVcsDesignVault argTarget);
        /// <summary>Creates a new repository where the vault points; empty when done, else the errors.</summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string CommitCreation();

        void SetDefaultWorkingCopy([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>The repository's address alone, without the project's path in it.</summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetRepositoryAddressOnly();
    }
}
