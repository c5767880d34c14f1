/*
 * Exposes per-user CoDesigner settings to MEF consumers as ILocalSettings. Most properties forward
 * to LocalSettingsUtils, and the writable ones write straight through to it, so this class holds
 * no state of its own. The last two properties read HKEY_CURRENT_USER directly on every access.
 */
using System.ComponentModel.Composition;

using Melnotro.Designer.Mechatronic.Interfaces;
using Melnotro.Designer.Mechatronic.Utils;

using Microsoft.Win32;

namespace Melnotro.Designer.Mechatronic.Core.Windows.Services
{
    [Export(typeof(ILocalSettings))]
    public class LocalSettings : ILocalSettings
    {
        /// <summary>
        /// Same key that RegistryPortalEndpointProvider reads and writes.
        /// </summary>
        private const string ConfigRoot = "Software\\Melnotro\\CoDesigner";

        public int LoggingLevel
        {
            get => LocalSettingsUtils.LoggingLevel;
        }

        public bool DisableAdvancedHistory
        {
            get => LocalSettingsUtils.DisableAdvancedHistory;
        }

        public bool SmartSketchUpdate
        {
            get => LocalSettingsUtils.SmartSketchUpdate;
            set => LocalSettingsUtils.SmartSketchUpdate = value;
        }

        /// <remarks>
        /// Build router tool path if they are specified in the Design
        /// </remarks>
        public bool BuildRTP
        {
            get => LocalSettingsUtils.BuildRTP;
            set => LocalSettingsUtils.BuildRTP = value;
        }

        public string PropertyGeneratorExpression => LocalSettingsUtils.PropertyGeneratorExpression;
        public bool ForceDemoMode => LocalSettingsUtils.ForceDemoMode;

        public int ParallelDownloads
        {
            get => LocalSettingsUtils.ParallelDownloads;
        }

        public string EnvironmentOverride
        {
            get
            {
                using var key = Registry.CurrentUser.OpenSubKey(ConfigRoot);
                // Gives null when the key is missing or the value is not a string, and an empty
                // string when the value is absent.
                return key?.GetValue("Environment", string.Empty) as string;
            }
        }

        public bool UseLocalCollaborationService
        {
            get
            {
                using var key = Registry.CurrentUser.OpenSubKey(ConfigRoot);
                var value = key?.GetValue("UseLocalCollaborationService", string.Empty) as string;
                // Any non-empty string turns the flag on, even "0" or "false"; a missing value, a
                // missing key or a non-string value such as a DWORD leaves it off.
                return !string.IsNullOrEmpty(value);
            }
        }
    }
}
