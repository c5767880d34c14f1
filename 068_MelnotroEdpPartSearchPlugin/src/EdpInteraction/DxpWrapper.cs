/*
 * Reports whether a vault with the given GUID can be resolved, discarding the values the lookup
 * returns.
 */
using Melnotro.Edp.Classes.Vault;
using Basic;
using Rt_EDMS;

namespace Melnotro.Edp.PartSearch.Plugin.EdpInteraction
{
    public static class DxpWrapper
    {
        public static bool CheckVaultAvailability(string vaultGuid)
        {
            return VaultUtils.TryGetVaultByGuid(vaultGuid, out _, out _);
        }
    }
}
