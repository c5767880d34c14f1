using Rt_EDMS;

namespace VaultExplorer.Common.Utils
{
    /// <summary>Whether a vault's server supports a feature (none for no vault).</summary>
    public static class FeatureHelper
    {
        public static bool FeatureIsSupported(IEDMS_Vault vault, string featureName) => vault != null && vault.IsFeatureSupported(featureName);
    }
}
