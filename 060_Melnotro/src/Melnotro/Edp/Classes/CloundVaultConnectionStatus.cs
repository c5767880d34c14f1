/*
 * Connection states of a cloud vault, from portal missing to connected.
 */
namespace Melnotro.Edp.Classes
{
    public enum CloundVaultConnectionStatus
    {
        PortalNotAdded,
        NotLoggedIn,
        SessionNotFound,
        VaultNotFound,
        VaultDisabled,
        Connected
    }
}
