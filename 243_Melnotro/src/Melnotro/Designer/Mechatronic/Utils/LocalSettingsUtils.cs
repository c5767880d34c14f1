/*
 * Reads, and for two flags writes, per-user settings under one registry key, with each property
 * opening and disposing the key itself. Boolean flags are DWORDs where any nonzero value means
 * true. Integer settings fall back to their declared defaults. The remaining settings are strings.
 * ForceModelsUpdate is a one-shot flag that reading clears, and SmartSketchUpdate and BuildRTP
 * have setters that create the key when it is missing.
 */
using Microsoft.Win32;

namespace Melnotro.Designer.Mechatronic.Utils
{
    /// <summary>
    /// Each property reads HKCU\Software\Melnotro\CoDesigner on every access. A missing key or
    /// value returns the default. A value stored with a different registry type makes the cast
    /// throw.
    /// </summary>
    public static class LocalSettingsUtils
    {
        /// <summary>
        /// Every property uses this path under HKEY_CURRENT_USER, so changing it makes all existing
        /// stored values unreachable.
        /// </summary>
        const string ConfigRoot = @"Software\Melnotro\CoDesigner";

        const string LegacyPersonalUXKey = "LegacyPersonalUX";
        /// <summary>
        /// A missing value reads as 0, so false; any nonzero DWORD, such as 1 or 5, reads as true.
        /// </summary>
        public static bool LegacyPersonalUX
        {
            get
            {
                using (RegistryKey RegKeyELMLoc = Registry.CurrentUser.OpenSubKey(ConfigRoot))
                {
                    if (RegKeyELMLoc == null)
                        return false;
                    return (int)RegKeyELMLoc.GetValue(LegacyPersonalUXKey, 0) != 0;
                }
            }
        }

        const string ParallelDownloadsKey = "ParallelDownloads";
        const int DefaultParallelDownloads = 4;
        /// <summary>
        /// The stored number is returned with no range check, so 0 or a negative value comes back
        /// unchanged.
        /// </summary>
        public static int ParallelDownloads
        {
            get
            {
                using (RegistryKey RegKeyELMLoc = Registry.CurrentUser.OpenSubKey(ConfigRoot))
                {
                    if (RegKeyELMLoc == null)
                        return DefaultParallelDownloads;
                    return (int)RegKeyELMLoc.GetValue(ParallelDownloadsKey, DefaultParallelDownloads);
                }
            }
        }

        const string LoggingLevelKey = "LoggingLevel";
        const int LoggingDefaultLevel = 1;
        /// <summary>
        /// Default 1 applies when either the key or the value is missing; otherwise the stored
        /// DWORD is returned.
        /// </summary>
        public static int LoggingLevel
        {
            get
            {
                using (RegistryKey RegKeyELMLoc = Registry.CurrentUser.OpenSubKey(ConfigRoot))
                {
                    if (RegKeyELMLoc == null)
                        return LoggingDefaultLevel;
                    return (int)RegKeyELMLoc.GetValue(LoggingLevelKey, LoggingDefaultLevel);
                }

            }
        }

        const string SWFixRigidFlexSketchesKey = "SWFixRigidFlexSketches";
        public static bool SWFixRigidFlexSketches
        {
            get
            {
                using (RegistryKey RegKeyELMLoc = Registry.CurrentUser.OpenSubKey(ConfigRoot))
                {
                    if (RegKeyELMLoc == null)
                        return false;
                    return (int)RegKeyELMLoc.GetValue(SWFixRigidFlexSketchesKey, 0) != 0;
                }

            }
        }


        const string ForceDemoModeKey = "ForceDemoMode";
        public static bool ForceDemoMode
        {
            get
            {
                using (RegistryKey RegKeyELMLoc = Registry.CurrentUser.OpenSubKey(ConfigRoot))
                {
                    if (RegKeyELMLoc == null)
                        return false;
                    return (int)RegKeyELMLoc.GetValue(ForceDemoModeKey, 0) != 0;
                }

            }
        }


        const string ImportLocalTemplateToTeamCenterKey = "NXTeamCenterImportLocalTemplate";
        /// <summary>
        /// The stored value name, NXTeamCenterImportLocalTemplate, differs from the property name.
        /// </summary>
        public static bool IsImportLocalTemplateToTeamCenter
        {
            get
            {
                using (RegistryKey RegKeyELMLoc = Registry.CurrentUser.OpenSubKey(ConfigRoot))
                {
                    if (RegKeyELMLoc == null)
                        return false;
                    return (int)RegKeyELMLoc.GetValue(ImportLocalTemplateToTeamCenterKey, 0) != 0;
                }

            }
        }

        const string NXTeamCenterAssemblyTemplateKey = "NXTeamCenterAssemblyTemplate";
        /// <summary>
        /// Like the other template strings below, this returns null for a missing key or value, so
        /// callers must handle null.
        /// </summary>
        public static string NXTeamCenterAssemblyTemplate
        {
            get
            {
                using (RegistryKey RegKeyELMLoc = Registry.CurrentUser.OpenSubKey(ConfigRoot))
                {
                    if (RegKeyELMLoc == null)
                        return null;
                    return (string)RegKeyELMLoc.GetValue(NXTeamCenterAssemblyTemplateKey, null);
                }
            }
        }

        const string NXTeamCenterModelTemplateKey = "NXTeamCenterModelTemplate";
        public static string NXTeamCenterModelTemplate
        {
            get
            {
                using (RegistryKey RegKeyELMLoc = Registry.CurrentUser.OpenSubKey(ConfigRoot))
                {
                    if (RegKeyELMLoc == null)
                        return null;
                    return (string)RegKeyELMLoc.GetValue(NXTeamCenterModelTemplateKey, null);
                }
            }
        }

        const string CreoAssemblyTemplateKey = "CreoAssemblyTemplate";
        public static string CreoAssemblyTemplate
        {
            get
            {
                using (RegistryKey RegKeyELMLoc = Registry.CurrentUser.OpenSubKey(ConfigRoot))
                {
                    if (RegKeyELMLoc == null)
                        return null;
                    return (string)RegKeyELMLoc.GetValue(CreoAssemblyTemplateKey, null);
                }
            }
        }

        const string CreoModelTemplateKey = "CreoModelTemplate";
        public static string CreoModelTemplate
        {
            get
            {
                using (RegistryKey RegKeyELMLoc = Registry.CurrentUser.OpenSubKey(ConfigRoot))
                {
                    if (RegKeyELMLoc == null)
                        return null;
                    return (string)RegKeyELMLoc.GetValue(CreoModelTemplateKey, null);
                }
            }
        }

        const string CreoSheetmetalTemplateKey = "CreoSheetmetalTemplate";
        public static string CreoSheetmetalTemplate
        {
            get
            {
                using (RegistryKey RegKeyELMLoc = Registry.CurrentUser.OpenSubKey(ConfigRoot))
                {
                    if (RegKeyELMLoc == null)
                        return null;
                    return (string)RegKeyELMLoc.GetValue(CreoSheetmetalTemplateKey, null);
                }
            }
        }


        const string DisableAdvancedHistoryKey = "DisableAdvancedHistory";
        public static bool DisableAdvancedHistory
        {
            get
            {
                using (RegistryKey RegKeyELMLoc = Registry.CurrentUser.OpenSubKey(ConfigRoot))
                {
                    if (RegKeyELMLoc == null)
                        return false;
                    return (int)RegKeyELMLoc.GetValue(DisableAdvancedHistoryKey, 0) != 0;
                }
            }
        }

        const string CreoLineMicrosegmentKey = "CreoLineMicrosegment";
        const int DefaultCreoLineMicrosegment = 1200;
        /// <summary>
        /// Default 1200, the same as CreoArcMicrosegment; the two are read independently.
        /// </summary>
        public static int CreoLineMicrosegment
        {
            get
            {
                using (RegistryKey RegKeyELMLoc = Registry.CurrentUser.OpenSubKey(ConfigRoot))
                {
                    if (RegKeyELMLoc == null)
                        return DefaultCreoLineMicrosegment;
                    return (int)RegKeyELMLoc.GetValue(CreoLineMicrosegmentKey, (int)DefaultCreoLineMicrosegment);
                }
            }
        }

        const string CreoArcMicrosegmentKey = "CreoArcMicrosegment";
        const int DefaultCreoArcMicrosegment = 1200;
        public static int CreoArcMicrosegment
        {
            get
            {
                using (RegistryKey RegKeyELMLoc = Registry.CurrentUser.OpenSubKey(ConfigRoot))
                {
                    if (RegKeyELMLoc == null)
                        return DefaultCreoArcMicrosegment;
                    return (int)RegKeyELMLoc.GetValue(CreoArcMicrosegmentKey, (int)DefaultCreoArcMicrosegment);
                }
            }
        }

        const string ForceModelsUpdateKey = "ForceModelsUpdate";
        /// <summary>
        /// The key is opened writable because reading this flag also resets it.
        /// </summary>
        public static bool ForceModelsUpdate
        {
            get
            {
                using (RegistryKey RegKeyELMLoc = Registry.CurrentUser.OpenSubKey(ConfigRoot, true))
                {
                    if (RegKeyELMLoc == null)
                        return false;

                    bool forceModelsUpdate = (int)RegKeyELMLoc.GetValue(ForceModelsUpdateKey, 0) != 0;
                    // Resetting to 0 after the read means only the first read after a nonzero
                    // value is stored returns true; later reads return false until something sets
                    // it again. This also creates the value as DWORD 0 if it was missing.
                    RegKeyELMLoc.SetValue(ForceModelsUpdateKey, 0);
                    return forceModelsUpdate;
                }
            }
        }

        const string PropertyGeneratorKey = "PropertyGenerator";
        /// <summary>
        /// Unlike the template strings, a missing key gives an empty string here, while a missing
        /// value still gives null.
        /// </summary>
        public static string PropertyGeneratorExpression
        {
            get
            {
                using (RegistryKey RegKeyELMLoc = Registry.CurrentUser.OpenSubKey(ConfigRoot, false))
                {
                    if (RegKeyELMLoc == null)
                        return "";

                    return (string)RegKeyELMLoc.GetValue(PropertyGeneratorKey, null);
                }

            }
        }

        const string SmartSketchUpdateKey = "SmartSketchUpdate";
        /// <summary>
        /// The getter treats a missing value as true (default 1) but a missing key as false, so the
        /// result depends on whether the key exists at all.
        /// </summary>
        public static bool SmartSketchUpdate
        {
            get
            {
                using (RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(ConfigRoot))
                {
                    if (registryKey == null)
                        return false;
                    return (int)registryKey.GetValue(SmartSketchUpdateKey, 1) != 0;
                }
            }

            set
            {
                // The key is opened writable, or created when absent, so the setter works on a
                // fresh profile. The int overload of SetValue stores a DWORD of 1 or 0, which the
                // getter's int cast reads back.
                RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(ConfigRoot, true);
                if (registryKey == null)
                    registryKey = Registry.CurrentUser.CreateSubKey(ConfigRoot);
                if (registryKey == null)
                    return;
                registryKey.SetValue(SmartSketchUpdateKey, value ? 1 : 0);
                registryKey.Dispose();
            }
        }

        /// <summary>
        /// The value is stored under the name BuildRTPKey, the constant's text, not BuildRTP.
        /// </summary>
        const string BuildRTPKey = "BuildRTPKey";
        public static bool BuildRTP
        {
            get
            {
                using (RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(ConfigRoot))
                {
                    if (registryKey == null)
                        return false;
                    // As with SmartSketchUpdate, this is true when the key exists but the value
                    // doesn't, and false when the key is missing.
                    return (int)registryKey.GetValue(BuildRTPKey, 1) != 0;
                }
            }

            // Uses the same create-if-missing write path as the SmartSketchUpdate setter.
            set
            {
                RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(ConfigRoot, true);
                if (registryKey == null)
                    registryKey = Registry.CurrentUser.CreateSubKey(ConfigRoot);
                if (registryKey == null)
                    return;
                registryKey.SetValue(BuildRTPKey, value ? 1 : 0);
                registryKey.Dispose();
            }
        }

        const string DoNotDeleteOrigFilesKey = "DoNotDeleteOrigFiles";
        /// <summary>
        /// Returned as a raw int rather than a bool; RegistryUtils.NotDeleteCachedDecals treats
        /// only exactly 1 as true.
        /// </summary>
        public static int DoNotDeleteOrigFiles
        {
            get
            {
                using (RegistryKey RegKeyELMLoc = Registry.CurrentUser.OpenSubKey(ConfigRoot, false))
                {
                    if (RegKeyELMLoc == null)
                        return 0;

                    return (int)RegKeyELMLoc.GetValue(DoNotDeleteOrigFilesKey, 0);
                }
            }
        }
    }
}
