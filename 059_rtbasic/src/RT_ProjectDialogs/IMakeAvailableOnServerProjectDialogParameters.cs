/*
 * Declares a COM-visible property bag for the make-available-on-server project dialog, which
 * exposes each value through a Get and Set method pair instead of properties. The getters and
 * setters cover the same sixteen values in the same order: paths and names as BSTR strings, flags
 * as one-byte booleans, elapsed times as 64-bit integers, and vaults, external files and the ACL
 * list as COM interface pointers. The interface derives from IUnknown, so the declaration order of
 * these methods fixes their vtable slots and is part of the binary contract.
 */
using System;
using System.Runtime.InteropServices;
using RT_ClientServerInterface;
using RT_CommonInterfaces;
using RT_VcsInterfaces;

namespace RT_ProjectDialogs
{
    [ComVisible(true)]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("A1F0463D-34F3-43A2-A9A6-59815836C9AE")]
    public interface IMakeAvailableOnServerProjectDialogParameters
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProjectFullPath();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsExternalRepository();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetExternalRepositoryAddress();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetBaseVaultFolder();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProjectName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProjectRepositoryPath();
        /// <summary>
        /// Int64 keeps this value 64 bits wide on both sides, matching the long elapsed-time values
        /// used by the create-project dialog.
        /// </summary>
        Int64 GetOpenElapsedTime();
        [return: MarshalAs(UnmanagedType.Interface)]
        IVcsDesignVault GetVcsDesignVault();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetVaultFolder();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDescription();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetUseSimpleSync();
        Int64 GetExecuteElapsedTime();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetDoMigrationFromExternalVcs();
        /// <summary>
        /// This is a second vault, separate from the one returned by GetVcsDesignVault, and it sits
        /// next to the migration flag above.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IVcsDesignVault GetVcsDesignVaultForMigrateTo();
        [return: MarshalAs(UnmanagedType.Interface)]
        IExternalFiles GetExternalFiles();
        [return: MarshalAs(UnmanagedType.Interface)]
        IInterfaces GetProjectAclList();

        /// <summary>
        /// The setters mirror the getters in the same order. Their string arguments are marked In,
        /// so any change the callee makes to them is not marshaled back.
        /// </summary>
        void SetProjectFullPath([In] [MarshalAs(UnmanagedType.BStr)] string argProjectFullPath);
        void SetIsExternalRepository([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetExternalRepositoryAddress([In] [MarshalAs(UnmanagedType.BStr)] string argExternalRepositoryAddress);
        void SetBaseVaultFolder([In] [MarshalAs(UnmanagedType.BStr)] string argBaseVaultFolder);
        void SetProjectName([In] [MarshalAs(UnmanagedType.BStr)] string argProjectName);
        void SetProjectRepositoryPath([In] [MarshalAs(UnmanagedType.BStr)] string argProjectRepositoryPath);
        void SetOpenElapsedTime([In] Int64 argOpenElapsedTime);
        void SetVcsDesignVault([In] [MarshalAs(UnmanagedType.Interface)] IVcsDesignVault argVcsDesignVault);
        void SetVaultFolder([In] [MarshalAs(UnmanagedType.BStr)] string argVaultFolder);
        void SetDescription([In] [MarshalAs(UnmanagedType.BStr)] string argDescription);
        void SetUseSimpleSync([MarshalAs(UnmanagedType.I1)] bool argUseSimpleSync);
        void SetExecuteElapsedTime([In] Int64 argExecuteElapsedTime);
        void SetDoMigrationFromExternalVcs([MarshalAs(UnmanagedType.I1)] bool argDoMigrationFromExternalVcs);
        void SetVcsDesignVaultForMigrateTo([In] [MarshalAs(UnmanagedType.Interface)] IVcsDesignVault argVcsDesignVaultForMigrateTo);
        void SetExternalFiles([In] [MarshalAs(UnmanagedType.Interface)] IExternalFiles argExternalFiles);
        void SetProjectAclList([In] [MarshalAs(UnmanagedType.Interface)] IInterfaces argProjectAclList);
    }
}
