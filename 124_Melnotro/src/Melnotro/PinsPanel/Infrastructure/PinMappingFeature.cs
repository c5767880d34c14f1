/*
 * Caches whether pin mapping is available for the connected server, with the value computed on a
 * background task. OnServerConnectionChanged clears the cache and starts the check.
 * TryGetIsAvailable reads the cache and returns false with a retry message while no answer is
 * stored.
 */
using System.Threading.Tasks;
using Melnotro.PinsPanel.Utils;
using DXP;
using EDP;
using Rt_EDMS;
using Rt_ServerInterface;
using Rt_ServerInterfaceEnum;

namespace Melnotro.PinsPanel.Infrastructure
{
    internal static class PinMappingFeature
    {
        private const string PinMappingEnabledServerSettingName = "Components.PinMapping.Enabled";
        private const string PinMappingEnabledSettingPositiveValue = "true";
        private const string PinMappingEnabledSettingNegativeValue = "false";
        private const string PinMappingLicenseName = "Melnotro_AFS_PinMapping";

        /// <summary>
        /// Null means unknown. It is reset on each connection change and stays so until a check
        /// stores a result.
        /// </summary>
        private static bool? isAvailableCache = null;

        public static bool TryGetIsAvailable(out bool value, out string error)
        {
            if (!isAvailableCache.HasValue)
            {
                error = "Pins Panel is checking server settings. Please try again in a few seconds.";
                value = false;
                return false;
            }
            error = null;
            value = isAvailableCache.Value;
            return true;
        }

        public static void OnServerConnectionChanged()
        {
            isAvailableCache = default;
            // A null result means the vault changed during the check. The cache then stays
            // unknown, so callers keep getting the retry message until the next connection change.
            Task.Run(() =>
            {
                var value = RetrieveIsFeatureAvailableForCurrentVault();
                if (value == null)
                {
                    return;
                }

                isAvailableCache = value.Value;
            });
        }

        private static bool? RetrieveIsFeatureAvailableForCurrentVault()
        {
            var serverManager = EDP.Utils.GetDXPServerManager();
            if (serverManager == null || !serverManager.IsConnected() || serverManager.GetEnterpriseVault() == null)
            {
                return false;
            }

            // Captured before the license and settings queries, so a vault switch during them can
            // be detected below.
            var vaultGuid = serverManager.GetEnterpriseVault().GetVaultGUID();

            bool isPinMappingLicenseAllowed = serverManager.GetUserInfo()?.FeatureAllowed(PinMappingLicenseName) == true;
            bool isFeatureAvailable = isPinMappingLicenseAllowed;
            if (!isFeatureAvailable)
            {
                return false;
            }

            var settingsService = serverManager.GetSettingsService();
            if (settingsService == null)
            {
                return false;
            }

            // The setting counts as present only when GetSetting succeeds and returns a non-null
            // value.
            var isPinMappingSettingAvailable = settingsService.GetSetting(PinMappingEnabledServerSettingName, out var pinMappingSetting, out var _) && pinMappingSetting != null;
            if (serverManager.GetEnterpriseVault().GetVaultGUID() != vaultGuid)
            {
                return null;
            }
            // A server without the setting leaves the feature on once the license allows it. A
            // present setting enables it only for "true", ignoring case, and any other value
            // disables it.
            if (!isPinMappingSettingAvailable)
            {
                return true;
            }
            if (pinMappingSetting.Equals(PinMappingEnabledSettingPositiveValue, System.StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            else if (pinMappingSetting.Equals(PinMappingEnabledSettingNegativeValue, System.StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            return false;
        }
    }
}
