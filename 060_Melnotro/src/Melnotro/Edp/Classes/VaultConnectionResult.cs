/*
 * Holds a cloud vault connection status and the vault it refers to, both set only by the
 * constructors. IsConnected is true only for the Connected status.
 */
namespace Melnotro.Edp.Classes
{
    public struct VaultConnectionResult
    {
        #region Public Properties

        public Rt_EDMS.IEDMS_Vault Vault { get; private set; }

        public CloundVaultConnectionStatus Status { get; private set; }

        public bool IsConnected => Status == CloundVaultConnectionStatus.Connected;

        #endregion Public Properties

        #region Public Constructors

        public VaultConnectionResult(CloundVaultConnectionStatus status, Rt_EDMS.IEDMS_Vault vault) {
            // Assigning default first makes every auto-property definitely assigned before its
            // setter is used inside the struct constructor.
            this = default(VaultConnectionResult); // Fix initialization warning
            Status = status;
            Vault = vault;
        }

        /// <summary>
        /// Leaves Vault null, for statuses where there is no vault to return.
        /// </summary>
        public VaultConnectionResult(CloundVaultConnectionStatus status) : this(status, null) {
        }

        #endregion Public Constructors
    }
}
