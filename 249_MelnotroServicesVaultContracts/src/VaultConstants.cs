/*
 * Groups string constants used for feature checks: one license feature name and two vault feature
 * strings.
 */
namespace Melnotro.Services.Vault.Contracts
{
    public static class VaultConstants
    {
        public static class LicenseFeatures
        {
            public const string KillSwitchServerHridGeneration = "KillSwitch_AFS_Server_Hrid_Generation";
        }

        public static class VaultFeatures
        {
            /// <summary>
            ///     Component certification feature.
            /// </summary>
            public const string ComponentCertificationSupport = "ComponentCertificationSupport=True";

            /// <summary>
            ///     Component acquisition feature.
            /// </summary>
            public const string ComponentAcquisitionSupport = "ComponentAcquisitionSupport=True";
        }
    }
}
