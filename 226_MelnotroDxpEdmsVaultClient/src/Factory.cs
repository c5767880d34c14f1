/*
 * COM-visible factory that runs EdmsExtensions.Initialize when constructed and wraps each vault
 * passed to it in a new EdmsVaultClient.
 */
using Rt_EDMS;
using System.Runtime.InteropServices;

namespace Melnotro.Dxp.Edms.VaultClient
{
    /// <summary>
    /// Factory for creating <see cref="IEDMS_VaultClient"/> objects.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class Factory : IEDMS_VaultClientFactory
    {
        public Factory()
        {
            EdmsExtensions.Initialize();
        }

        /// <summary>
        /// With ClassInterfaceType.None, COM callers reach this only through
        /// IEDMS_VaultClientFactory, and the client goes back as an interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        public IEDMS_VaultClient CreateVaultClient(IEDMS_Vault argVault)
        {
            return new EdmsVaultClient(argVault);
        }
    }
}
