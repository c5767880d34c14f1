using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// Makes the vault client of a vault.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_VaultClientFactory
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_VaultClient CreateVaultClient([In, MarshalAs(UnmanagedType.Interface)] IEDMS_Vault argVault);
    }
}
