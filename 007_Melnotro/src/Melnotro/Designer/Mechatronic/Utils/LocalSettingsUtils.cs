/*
 * Reads per-user overrides from one registry key under HKEY_CURRENT_USER and falls back to
 * built-in defaults. Each property opens the key afresh on every read and disposes it, so nothing
 * is cached and registry edits take effect on the next access. Flags are DWORDs where any non-zero
 * value means true. Template paths are strings that stay null when absent.
 */
using Microsoft.Win32;

namespace Melnotro.Designer.Mechatronic.Utils
{
    // debugging options for Vault (ignores global settings configurable in UI dialog)
    public static class LocalSettingsUtils
    {
        /// <summary>
        /// Relative to HKEY_CURRENT_USER; when this key is missing, every property returns its
        /// default.
        /// </summary>
        private const string ConfigRoot = @"Software\Melnotro\CoDesigner";

        private const string LegacyPersonalUXKey = "LegacyPersonalUX";
        /// <summary>
        /// Any non-zero DWORD counts as true, so 1 and 5 both enable it.
        /// </summary>
        public static bool LegacyPersonalUX
        {
            get
            {
                // GetValue's default covers a missing value; a value that is not a DWORD makes the
                // int cast throw InvalidCastException.
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(ConfigRoot))
                    return key is null
                        ? false
                        : (int)key.GetValue(LegacyPersonalUXKey, 0) != 0;
            }
        }

        // Support concurrent file transfer
        private const string ParallelDownloadsKey = "ParallelDownloads";
        private const int DefaultParallelDownloads = 4;
        /// <summary>
        /// Defaults to 4 when the key or value is absent; otherwise the stored integer is returned
        /// as is, with no range check.
        /// </summary>
        public static int ParallelDownloads
        {
            get
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(ConfigRoot))
                    return key is null
                        ? DefaultParallelDownloads
                        : (int)key.GetValue(ParallelDownloadsKey, DefaultParallelDownloads);
            }
        }

        private const string LoggingLevelKey = "LoggingLevel";
        private const int LoggingDefaultLevel = 1; //Normal logging level

        /// <summary>
        /// Returns 1 when unset; any other level is whatever integer the registry holds.
        /// </summary>
        public static int LoggingLevel
        {
            get
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(ConfigRoot))
                {
                    return key is null
                        ? LoggingDefaultLevel
                        : (int)key.GetValue(LoggingLevelKey, LoggingDefaultLevel);
                }
            }
        }

        // Export of 3D rigid-flex adds a "Sketch" to the Solidworks part tree
        private const string SWFixRigidFlexSketchesKey = "SWFixRigidFlexSketches";
        /// <summary>
        /// Same pattern as LegacyPersonalUX: false unless a non-zero DWORD is stored.
        /// </summary>
        public static bool SWFixRigidFlexSketches
        {
            get
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(ConfigRoot))
                    return key is null
                        ? false
                        : (int)key.GetValue(SWFixRigidFlexSketchesKey, 0) != 0;
            }
        }

        // Import 3D template into TeamCenter upon Vault item creation
        private const string ImportLocalTemplateToTeamCenterKey = "NXTeamCenterImportLocalTemplate";
        /// <summary>
        /// Reads the value named NXTeamCenterImportLocalTemplate rather than the property name;
        /// true only for a non-zero DWORD.
        /// </summary>
        public static bool IsImportLocalTemplateToTeamCenter
        {
            get
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(ConfigRoot))
                    return key is null
                        ? false
                        : (int)key.GetValue(ImportLocalTemplateToTeamCenterKey, 0) != 0;
            }
        }

        private const string NXTeamCenterAssemblyTemplateKey = "NXTeamCenterAssemblyTemplate";
        /// <summary>
        /// Null-conditional access returns null when the key is missing; the string cast throws if
        /// the value is stored as a non-string type.
        /// </summary>
        public static string NXTeamCenterAssemblyTemplate
        {
            get
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(ConfigRoot))
                    return (string)key?.GetValue(NXTeamCenterAssemblyTemplateKey, null);
            }
        }

        private const string NXTeamCenterModelTemplateKey = "NXTeamCenterModelTemplate";
        public static string NXTeamCenterModelTemplate
        {
            get
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(ConfigRoot))
                    return (string)key?.GetValue(NXTeamCenterModelTemplateKey, null);
            }
        }

        // Expose options to import PLM component (NX or Creo) templates
        private const string CreoAssemblyTemplateKey = "CreoAssemblyTemplate";
        /// <summary>
        /// As with the NX templates, null is returned when no Creo assembly template value is
        /// stored.
        /// </summary>
        public static string CreoAssemblyTemplate
        {
            get
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(ConfigRoot))
                    return (string)key?.GetValue(CreoAssemblyTemplateKey, null);
            }
        }

        private const string CreoModelTemplateKey = "CreoModelTemplate";
        /// <summary>
        /// Returns the stored string unchanged, with no check that the path exists.
        /// </summary>
        public static string CreoModelTemplate
        {
            get
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(ConfigRoot))
                    return (string)key?.GetValue(CreoModelTemplateKey, null);
            }
        }

        private const string CreoSheetmetalTemplateKey = "CreoSheetmetalTemplate";
        public static string CreoSheetmetalTemplate
        {
            get
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(ConfigRoot))
                    return (string)key?.GetValue(CreoSheetmetalTemplateKey, null);
            }
        }

        // Optionally provide advanced history in preliminary export
        private const string DisableAdvancedHistoryKey = "DisableAdvancedHistory";
        /// <summary>
        /// True only for a non-zero DWORD under DisableAdvancedHistory; a missing key or value
        /// gives false.
        /// </summary>
        public static bool DisableAdvancedHistory
        {
            get
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(ConfigRoot))
                    return key is null
                        ? false
                        : (int)key.GetValue(DisableAdvancedHistoryKey, 0) != 0;
            }
        }

        // fine tuning Creo curve microsegmentation
        private const string CreoLineMicrosegmentKey = "CreoLineMicrosegment";
        /// <summary>
        /// Both Creo microsegment settings default to 1200 when unset.
        /// </summary>
        private const int DefaultCreoLineMicrosegment = 1200;
        public static int CreoLineMicrosegment
        {
            get
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(ConfigRoot))
                    return key is null
                        ? DefaultCreoLineMicrosegment
                        : (int)key.GetValue(CreoLineMicrosegmentKey, DefaultCreoLineMicrosegment);
            }
        }

        private const string CreoArcMicrosegmentKey = "CreoArcMicrosegment";
        private const int DefaultCreoArcMicrosegment = 1200;
        /// <summary>
        /// Reads its own value independently of CreoLineMicrosegment, so setting one leaves the
        /// other at 1200 unless it is stored too.
        /// </summary>
        public static int CreoArcMicrosegment
        {
            get
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(ConfigRoot))
                    return key is null
                        ? DefaultCreoArcMicrosegment
                        : (int)key.GetValue(CreoArcMicrosegmentKey, DefaultCreoArcMicrosegment);
            }
        }
    }
}
