using Rt_EDMS;

namespace DXP
{
    /// <summary>Calls on the vault manager given as an argument.</summary>
    public static class IEDMS_VaultManagerHelper
    {
        public static IEDMS_Vault GetInstalledVault(IEDMS_VaultManager manager, int index) => manager.GetInstalledVault(index);
    }
}
