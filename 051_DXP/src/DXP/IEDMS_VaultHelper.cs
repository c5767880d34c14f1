using Rt_EDMS;

namespace DXP
{
    /// <summary>
    /// Calls on a vault given as an argument.
    /// </summary>
    public static class IEDMS_VaultHelper
    {
        public static IEDMS_UserDetails GetUserDetails(IEDMS_Vault vault) => vault.GetUserDetails();
    }
}
