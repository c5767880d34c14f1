using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The vaults installed on this machine.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_VaultManager
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_Vault GetInstalledVaultByGUID([In, MarshalAs(UnmanagedType.BStr)] string argVaultGUID);
        [return: MarshalAs(UnmanagedType.Interface)]
        rt_basic.IInterfaceList GetInstalledVaults();
        void ConfigureInstalledVaults();
        /// <summary>The number of installed vaults and the vault at an index of them.</summary>
        int GetInstalledVaultCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_Vault GetInstalledVault([In] int argIndex);
    }
}
