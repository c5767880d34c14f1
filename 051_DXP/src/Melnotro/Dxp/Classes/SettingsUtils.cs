/*
 * Builds a list of earlier installed builds from numbered entries in an ini file under the system
 * folder and from per-build subkeys of a builds key in the local-machine registry, read in both
 * the 32-bit and 64-bit views. The list is sorted by release date and served by index: the public
 * getters turn an entry into its settings folders, its registry path and its documents folder. The
 * list is loaded on first indexed access and kept, so an index stays valid for the process
 * lifetime. It also wraps a lazily built table of named folders, used to expand a leading "%Name%"
 * into a path and to contract a path back into "%Name%" form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using System.Text;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Linq;


namespace Melnotro.Dxp.Classes
{
    public static class SettingsUtils
    {
        /// <summary>
        /// Set only after a full load completes; once true, LoadPrevSettings returns at once, so
        /// later changes to the ini file or registry are not seen.
        /// </summary>
        static bool hasPrevSettings = false;
        /// <summary>
        /// Filled with ini entries first, then 32-bit registry entries, then 64-bit ones, and then
        /// sorted ascending by ReleaseDate; List.Sort is not stable, so the order of entries with
        /// equal dates is not fixed.
        /// </summary>
        static List<PrevSettings> prevSettingsList = new();

        /// <summary>
        /// The ini file read both for the numbered build entries and for the current product name.
        /// </summary>
        private const string SettingsFileName = "PrefFolder.ini";

        /// <summary>
        /// In the ini file, each value name below is suffixed with a 1-based index ("Name1",
        /// "Application1", ...); in the registry, the bare name is a value under each build subkey.
        /// </summary>
        private const string PrefSectionPrevLocations = "Previous Locations";
        private const string PrefIdentHeaderPrevName = "Name";
        private const string PrefIdentHeaderPrevAppLoc = "Application";
        private const string PrefIdentHeaderPrevSecLoc = "Security";
        private const string PrefIdentHeaderPrevReleaseDate = "ReleaseDate";
        private const string PrefIdentHeaderPrevBuild = "Build";
        private const string PrefIdentHeaderDocumentsInstallPath = "DocumentsInstallPath";
        private const string PrefIdentHeaderPrevFullBuild = "FullBuild";
        private const string PrefIdentHeaderPrevInstalled = "Installed";
        private const string PrefIdentHeaderPrevBeta = "Beta";
        private const string PrefDefaultPrevName = "Melnotro2004";
        private const string MelnotroSettingsFolderDefault = "Melnotro2004";
        /// <summary>
        /// Used when an ini entry has no readable release date.
        /// </summary>
        private const int PrefDefaultPrevReleaseDate = 0;
        private const string PrefDefaultPrevBuild = "";
        /// <summary>
        /// Relative to the local-machine hive; each subkey under it describes one build.
        /// </summary>
        private const string MelnotroBuildsKey = @"Software\Melnotro\Builds";
        /// <summary>
        /// Section whose "Name" value gives the product that registry entries must match.
        /// </summary>
        private const string PrefLocationSection = "Preference Location";

        /// <summary>
        /// Called once with a null buffer to learn the needed length, then again with a buffer of
        /// that size.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern uint GetShortPathName(string lpszLongPath, [Out] StringBuilder lpszShortPath, uint cchBuffer);

        /// <summary>
        /// Yields null when no client is set.
        /// </summary>
        public static string GetCurrentProductName() => DXP.GlobalVars.Client?.GetProductName();

        private static string GetCurrentProductFullBuild()
        {
            return DXP.GlobalVars.ClientAPI.GetCurrentProductFullBuild();
        }

        private static string GetApplicationFullPath()
        {
            // Element 0 of the command-line arguments is the program path.
            return Environment.GetCommandLineArgs()[0];
        }

        public static string GetApplicationFileName()
        {
            return Path.GetFileName(GetApplicationFullPath());
        }

        /// <summary>
        /// Built on first use, so folder paths and environment variables are captured at that
        /// moment and not refreshed.
        /// </summary>
        static SpecialFoldersList specialFoldersList => fspecialFoldersList ??= new SpecialFoldersList();

        /// <summary>
        /// Only a leading "%Name%" token is handled; other input comes back unchanged.
        /// </summary>
        public static string GetExpandedEnvironmentPath(string path)
        {
            return specialFoldersList.GetExpandedEnvironmentPath(path);
        }

        public static string GetContractedEnvironmentPath(string path, bool includeEnvironmentVars = true)
        {
            return specialFoldersList.GetContractedEnvironmentPath(path, includeEnvironmentVars);
        }

        static SpecialFoldersList fspecialFoldersList = null;

        /// <summary>
        /// One earlier build; ReleaseDate is read as a number from the ini file and decoded from a
        /// hex string of eight bytes in the registry.
        /// </summary>
        class PrevSettings
        {
            public string Name;
            public string AppSettingsFolder;
            public string SecSettingsFolder;
            public double ReleaseDate;
            public string Build;
            public string FullBuild;
            public bool CurrentlyInstalled;
            public string DocInstallFolder;
            public bool IsBeta;
        }

        /// <summary>
        /// Reads entries 1, 2, 3, ... and stops at the first index that lacks any of the five
        /// required values, so a gap at index 3 hides entries 4 and up. An entry whose
        /// application-data folder is missing is dropped, but the index still advances.
        /// </summary>
        private static void LoadPrevSettingsFromFile()
        {
            var options = OptionsManager.Instance.GetOptionsReader_FromIniFile(Path.Combine(DXP.GlobalVars.ClientAPI.SpecialFolder_MelnotroSystem(), SettingsFileName));
            int index = 1;
            while (options.ValueExists(PrefSectionPrevLocations, $"{PrefIdentHeaderPrevName}{index}") &&
                   options.ValueExists(PrefSectionPrevLocations, $"{PrefIdentHeaderPrevAppLoc}{index}") &&
                   options.ValueExists(PrefSectionPrevLocations, $"{PrefIdentHeaderPrevSecLoc}{index}") &&
                   options.ValueExists(PrefSectionPrevLocations, $"{PrefIdentHeaderPrevReleaseDate}{index}") &&
                   options.ValueExists(PrefSectionPrevLocations, $"{PrefIdentHeaderPrevBuild}{index}")
                  )
            {
                PrevSettings settings = new PrevSettings();
                settings.Name = options.ReadString(PrefSectionPrevLocations, $"{PrefIdentHeaderPrevName}{index}", PrefDefaultPrevName);
                settings.AppSettingsFolder = options.ReadString(PrefSectionPrevLocations, $"{PrefIdentHeaderPrevAppLoc}{index}", MelnotroSettingsFolderDefault);
                settings.SecSettingsFolder = options.ReadString(PrefSectionPrevLocations, $"{PrefIdentHeaderPrevSecLoc}{index}", MelnotroSettingsFolderDefault);
                settings.ReleaseDate = options.ReadDouble(PrefSectionPrevLocations, $"{PrefIdentHeaderPrevReleaseDate}{index}", PrefDefaultPrevReleaseDate);
                settings.Build = options.ReadString(PrefSectionPrevLocations, $"{PrefIdentHeaderPrevBuild}{index}", PrefDefaultPrevBuild);
                // The ini file stores no full build, so the short build stands in for comparison
                // in GetPrevSettings_IndexOfMostRecentBuild.
                settings.FullBuild = settings.Build;
                // Optional value: it is not one of the five that the loop condition requires.
                settings.DocInstallFolder = options.ReadString(PrefSectionPrevLocations, $"{PrefIdentHeaderDocumentsInstallPath}{index}", String.Empty);

                // Fallback: derive the documents folder from the default library path stored in
                // the build's workspace preferences under the current user's registry.
                if (String.IsNullOrEmpty(settings.DocInstallFolder) && !String.IsNullOrEmpty(settings.AppSettingsFolder))
                {
                    string keyName = "Software\\" + settings.AppSettingsFolder + "\\DesignExplorer\\Preferences\\WorkspaceManager\\Workspace Preferences";
                    RegistryKey key = Registry.CurrentUser.OpenSubKey(keyName, RegistryRights.ExecuteKey);
                    if(key is not null)
                    {
                        using (key)
                        {
                            // A missing value gives null, which passes through expansion unchanged
                            // and fails the check below.
                            var strValue = GetExpandedEnvironmentPath(key.GetValue("Default Library Path")?.ToString());
                            // The parent of the library folder is accepted only if it holds a file
                            // named like the running executable. For example, library
                            // "D:\Docs\Lib" with "App.exe" checks "D:\Docs\App.exe" and sets the
                            // folder to "D:\Docs".
                            if (!String.IsNullOrEmpty(strValue) && File.Exists(Path.GetFullPath(strValue + @"\..\" + GetApplicationFileName())))
                            {
                                settings.DocInstallFolder = Path.GetFullPath(Path.Combine(strValue, ".."));
                            }
                        }
                    }
                }

                // Keeps only builds whose folder under the user's roaming application data still
                // exists.
                if (Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), settings.AppSettingsFolder)))
                {
                    prevSettingsList.Add(settings);
                }

                index++;
            }
        }

        private static void LoadPrevSettingsFromRegistry()
        {
            // Parses the first 16 hex characters as 8 bytes, in order, and reinterprets them as a
            // double in the machine's byte order. Any failure, such as a string shorter than 16
            // characters or a non-hex digit, yields 0.
            double ConvertHexToDateTime(string strValue)
            {
                try
                {
                    byte[] bytes = new byte[8];
                    for (int index = 0; index < 8; index++)
                    {
                        bytes[index] = Convert.ToByte(strValue.Substring(2 * index, 2), 16);
                    }
                    return BitConverter.ToDouble(bytes, 0);
                }
                catch
                {
                    return 0;
                }
            }

            // Appends every matching build under the builds key for one registry view; the results
            // of both views are added without merging duplicates.
            void DoLoad(RegistryView view)
            {
                RegistryKey software = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, view);
                var buildsKey = software.OpenSubKey(MelnotroBuildsKey, RegistryRights.ExecuteKey);
                string[] subKeys;
                string curProduct;
                string strValue;
                if (buildsKey != null)
                {
                    using (buildsKey)
                    {
                        subKeys = buildsKey.GetSubKeyNames();
                        // Read once per view; the filter below compares each build name against
                        // it.
                        curProduct = GetCurrentProductNameFromSettings();

                        for (int i = 0, l = subKeys.Length; i < l; i++)
                        {
                            string buildKeyName = subKeys[i];
                            var key = buildsKey.OpenSubKey(buildKeyName, RegistryRights.ExecuteKey);
                            using (key)
                            {
                                var valName = key.GetValue(PrefIdentHeaderPrevName, null);
                                var valAppSettingsFolder = key.GetValue(PrefIdentHeaderPrevAppLoc, null);
                                var valSecSettingsFolder = key.GetValue(PrefIdentHeaderPrevSecLoc, null);
                                var valReleaseDate = key.GetValue(PrefIdentHeaderPrevReleaseDate, null);
                                var valBuild = key.GetValue(PrefIdentHeaderPrevBuild, null);
                                // A subkey is used only when all five values exist; a subkey
                                // missing any of them is skipped.
                                if (valName != null && valAppSettingsFolder != null && valSecSettingsFolder != null &&
                                    valReleaseDate != null && valBuild != null)
                                {
                                    // Name
                                    strValue = valName.ToString();
                                    // An empty name is replaced before the product filter, so the
                                    // filter tests the default name.
                                    if (string.IsNullOrEmpty(strValue))
                                    {
                                        strValue = PrefDefaultPrevName;
                                    }


                                    // Only builds of the current product are kept, with one named
                                    // release also accepted when the current product name contains
                                    // "Melnotro Designer".
                                    if (!string.Equals(strValue, curProduct, StringComparison.OrdinalIgnoreCase))
                                    {
                                        // When the ini file has no product name, curProduct is "",
                                        // no non-empty name equals it, and IndexOf returns -1, so
                                        // every build is skipped. The containment test is
                                        // case-sensitive, unlike the equality test.
                                        if (!string.Equals(strValue, "Melnotro Designer Release 10", StringComparison.OrdinalIgnoreCase) ||
                                            curProduct.IndexOf("Melnotro Designer") < 0)
                                        {
                                            continue;
                                        }
                                    }

                                    var settings = new PrevSettings();
                                    settings.Name = strValue;
                                    // Application settings folder
                                    strValue = valAppSettingsFolder.ToString();
                                    if (string.IsNullOrEmpty(strValue))
                                    {
                                        strValue = MelnotroSettingsFolderDefault;
                                    }
                                    settings.AppSettingsFolder = strValue;
                                    // Security settings folder
                                    strValue = valSecSettingsFolder.ToString();
                                    if (string.IsNullOrEmpty(strValue))
                                    {
                                        strValue = MelnotroSettingsFolderDefault;
                                    }
                                    settings.SecSettingsFolder = strValue;
                                    // Build
                                    strValue = valBuild.ToString();
                                    if (string.IsNullOrEmpty(strValue))
                                    {
                                        strValue = PrefDefaultPrevBuild;
                                    }
                                    settings.Build = strValue;
                                    // FullBuild, Installed and Beta are optional: a missing
                                    // FullBuild falls back to Build, and a missing or unparsable
                                    // flag becomes false.
                                    settings.FullBuild = key.GetValue(PrefIdentHeaderPrevFullBuild, settings.Build)?.ToString();
                                    settings.CurrentlyInstalled = DXP.BoolUtils.TryParse(key.GetValue(PrefIdentHeaderPrevInstalled, String.Empty)?.ToString(), out bool tmp) ? tmp : false;
                                    settings.IsBeta = DXP.BoolUtils.TryParse(key.GetValue(PrefIdentHeaderPrevBeta, String.Empty)?.ToString(), out bool tmp2) ? tmp2 : false;
                                    // Release date
                                    strValue = valReleaseDate.ToString();
                                    if (string.IsNullOrEmpty(strValue))
                                    {
                                        // "0" is shorter than 16 characters, so
                                        // ConvertHexToDateTime reaches its catch and returns 0,
                                        // the same as any unreadable date.
                                        strValue = "0";
                                    }
                                    settings.ReleaseDate = ConvertHexToDateTime(strValue);

                                    // This may stay empty: unlike the ini path, there is no
                                    // current-user fallback here, and
                                    // GetPrevSettings_SpecialFolder_MelnotroAllUserDocuments
                                    // supplies a default later.
                                    settings.DocInstallFolder = key.GetValue(PrefIdentHeaderDocumentsInstallPath, string.Empty)?.ToString();

                                    prevSettingsList.Add(settings);
                                }
                            }
                        }
                    }
                }
            }

            // The 32-bit view is read first; the order only matters before sorting and for equal
            // dates.
            DoLoad(RegistryView.Registry32);
            DoLoad(RegistryView.Registry64);
        }

        private static void SortPrevSettings()
        {
            // Ascending, so the newest build ends up last.
            prevSettingsList.Sort((settings1, settings2) => settings1.ReleaseDate.CompareTo(settings2.ReleaseDate));
        }

        /// <summary>
        /// Loads the list once, in order: file entries, registry entries, sort, then the flag. If a
        /// loader throws, the flag stays false, and the next call clears the list and starts again.
        /// </summary>
        private static void LoadPrevSettings()
        {
            if (hasPrevSettings)
            {
                return;
            }

            prevSettingsList.Clear();

            LoadPrevSettingsFromFile();

            LoadPrevSettingsFromRegistry();

            SortPrevSettings();

            hasPrevSettings = true;
        }

        private static int GetPrevSettingsCount()
        {
            LoadPrevSettings();

            return prevSettingsList.Count;
        }

        private static PrevSettings GetPrevSettings(int aIndex)
        {
            LoadPrevSettings();

            // An out-of-range index gives null, which the public getters turn into an empty
            // string.
            if (aIndex < 0 || aIndex >= prevSettingsList.Count)
            {
                return null;
            }

            return prevSettingsList[aIndex];
        }

        private static string GetCurrentProductNameFromSettings()
        {
            // Returns an empty string when the section or value is missing.
            return OptionsManager.Instance.GetOptionsReader_FromIniFile(Path.Combine(DXP.GlobalVars.ClientAPI.SpecialFolder_MelnotroSystem(), SettingsFileName)).ReadString(PrefLocationSection, PrefIdentHeaderPrevName, string.Empty);
        }

        /// <summary>
        /// Returns the index of the entry with the greatest ReleaseDate whose FullBuild differs,
        /// ignoring case, from the running build; it returns -1 when the list is empty or every
        /// entry matches. Because of &lt;=, a tie goes to the later index, and an entry dated 0 can
        /// still win. For dates [5, 9, 9] with the last entry matching the current build: index 0
        /// sets max 5, index 1 sets max 9, index 2 is skipped, so the result is 1.
        /// </summary>
        public static int GetPrevSettings_IndexOfMostRecentBuild()
        {
            int result = -1;
            double maxReleaseDate = 0;

            string currentFullBuild = GetCurrentProductFullBuild();

            int prevSettingsCount = GetPrevSettingsCount();
            for (int i = 0; i < prevSettingsCount; i++)
            {
                // Each call re-enters LoadPrevSettings, which returns at once after the first
                // load.
                PrevSettings settings = GetPrevSettings(i);
                if (settings != null)
                {
                    if (maxReleaseDate <= settings.ReleaseDate && !String.Equals(settings.FullBuild, currentFullBuild, StringComparison.OrdinalIgnoreCase))
                    {
                        maxReleaseDate = settings.ReleaseDate;
                        result = i;
                    }
                }
            }

            return result;
        }

        public static string GetPrevSettings_Name(int aIndex)
        {
            PrevSettings settings = GetPrevSettings(aIndex);
            if (settings == null)
            {
                return String.Empty;
            }

            return settings.Name;
        }

        public static string GetPrevSettings_SpecialFolder_MelnotroSecurityData(int aIndex)
        {
            PrevSettings settings = GetPrevSettings(aIndex);
            if (settings == null)
            {
                return String.Empty;
            }

            // The security folder sits under the machine-wide application data folder, not the
            // per-user one.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), settings.SecSettingsFolder);
        }

        public static string GetPrevSettings_SpecialFolder_MelnotroApplicationData(int aIndex)
        {
            PrevSettings settings = GetPrevSettings(aIndex);
            if (settings == null)
            {
                return String.Empty;
            }

            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), settings.AppSettingsFolder);
        }

        /// <summary>
        /// Gives "Software\&lt;AppSettingsFolder&gt;\DesignExplorer" for a valid index; an invalid
        /// index stays empty instead of becoming just "DesignExplorer".
        /// </summary>
        public static string GetPrevSettings_SpecialKey_SoftwareMelnotroAppDXP(int aIndex)
        {
            string result = GetPrevSettings_SpecialKey_SoftwareMelnotroApp(aIndex);
            if (!String.IsNullOrEmpty(result))
            {
                result = Path.Combine(result, "DesignExplorer");
            }

            return result;
        }

        private static string GetPrevSettings_SpecialKey_SoftwareMelnotroApp(int aIndex)
        {
            PrevSettings settings = GetPrevSettings(aIndex);
            if (settings == null)
            {
                return String.Empty;
            }

            // A path relative to a hive; callers choose the hive.
            return "Software\\" + settings.AppSettingsFolder;
        }

        /// <summary>
        /// Prefers the documents folder stored for the build; otherwise it uses the app settings
        /// folder name under the all-users documents folder.
        /// </summary>
        public static string GetPrevSettings_SpecialFolder_MelnotroAllUserDocuments(int aIndex)
        {
            PrevSettings settings = GetPrevSettings(aIndex);
            if (settings == null)
            {
                return String.Empty;
            }

            string result = settings.DocInstallFolder;
            if (String.IsNullOrEmpty(result))
            {
                result = Path.Combine(DXP.GlobalVars.ClientAPI.SpecialFolder_AllUserDocuments(), settings.AppSettingsFolder);
            }

            return result;
        }

        /// <summary>
        /// Converts a path to its short form and returns the input unchanged if either call fails.
        /// </summary>
        private static string GetShortFileName(string longFilename)
        {
            // The "\\?\" prefix lifts the usual path length limit for the call; it applies only to
            // absolute paths, and the temp path passed in Init is one.
            string path = @"\\?\" + longFilename;

            uint shortPathLength = GetShortPathName(path, null, 0);
            if (shortPathLength == 0)
            {
                return longFilename;
            }

            // The length from the first call includes the terminating null, so the buffer fits the
            // second call.
            StringBuilder shortPath = new((int)shortPathLength);

            if (GetShortPathName(path, shortPath, shortPathLength) > 0)
            {
                // The returned short path keeps the prefix, so it is stripped before returning.
                shortPath.Remove(0, @"\\?\".Length);
                return shortPath.ToString();
            }

            return longFilename;
        }


        /// <summary>
        /// Table of named folders used to turn a leading "%Name%" into a path and a path prefix
        /// back into "%Name%".
        /// </summary>
        class SpecialFoldersList
        {
            private struct PathVariableDescr
            {
                public string Name;
                public string Path;
                public PathVariableKind Kind;

                public PathVariableDescr(string aName, string aPath, PathVariableKind aKind) : this()
                {
                    Name = aName;
                    Path = aPath;
                    Kind = aKind;
                }

                public string GetVarName()
                {
                    return "%" + Name + "%";
                }
            }

            /// <summary>
            /// The declared order is the sort priority: application folders first, then system
            /// folders, then environment variables.
            /// </summary>
            private enum PathVariableKind
            {
                pkMelnotroFolder,
                pkSystemFolder,
                pkEnviromentVariable
            }

            private List<PathVariableDescr> pathVariables;


            public SpecialFoldersList()
            {
                pathVariables = new List<PathVariableDescr>();
                Init();
            }

            /// <summary>
            /// Registers application folders, then system folders, then every environment variable
            /// whose trimmed value is an existing directory. Names are unique regardless of case
            /// and the first one wins, so an environment variable such as TEMP does not replace the
            /// short-form "Temp" entry added before it.
            /// </summary>
            private void Init()
            {
                pathVariables.Clear();
                var clientAPI = DXP.GlobalVars.ClientAPI;
                AddPathVariable("MelnotroAllUserDocuments", clientAPI.SpecialFolder_MelnotroAllUserDocuments(), PathVariableKind.pkMelnotroFolder);
                AddPathVariable("CyleLioublicDocuments", clientAPI.SpecialFolder_PublicDocuments(), PathVariableKind.pkMelnotroFolder);
                AddPathVariable("MelnotroDesignTemplates", clientAPI.SpecialFolder_DesignTemplates(), PathVariableKind.pkMelnotroFolder);
                AddPathVariable("MelnotroDesignExamples", clientAPI.SpecialFolder_DesignExamples(), PathVariableKind.pkMelnotroFolder);
                AddPathVariable("MelnotroLocalApplicationData", clientAPI.SpecialFolder_MelnotroLocalApplicationData(), PathVariableKind.pkMelnotroFolder);
                AddPathVariable("MelnotroAllUserApplicationData", clientAPI.SpecialFolder_MelnotroAllUserApplicationData(), PathVariableKind.pkMelnotroFolder);
                AddPathVariable("MelnotroApplicationData", clientAPI.SpecialFolder_MelnotroApplicationData(), PathVariableKind.pkMelnotroFolder);
                AddPathVariable("MelnotroTaskingApplicationData", clientAPI.SpecialFolder_MelnotroTaskingApplicationData(), PathVariableKind.pkMelnotroFolder);
                AddPathVariable("MelnotroSecurityAllUserApplicationData", clientAPI.SpecialFolder_MelnotroSecurityAllUserApplicationData(), PathVariableKind.pkMelnotroFolder);
                AddPathVariable("MelnotroViewConfigurationsApplicationData", clientAPI.SpecialFolder_MelnotroViewConfigurationsApplicationData(), PathVariableKind.pkMelnotroFolder);
                AddPathVariable("MelnotroMeshApplicationData", clientAPI.SpecialFolder_MelnotroMeshApplicationData(), PathVariableKind.pkMelnotroFolder);
                AddPathVariable("MelnotroDesignExplorer", clientAPI.SpecialFolder_MelnotroDesignExplorer(), PathVariableKind.pkMelnotroFolder);
                AddPathVariable("MelnotroSystem", clientAPI.SpecialFolder_MelnotroSystem(), PathVariableKind.pkMelnotroFolder);
                AddPathVariable("MelnotroExtensions", clientAPI.SpecialFolder_MelnotroExtensions(), PathVariableKind.pkMelnotroFolder);
                AddPathVariable("MelnotroSystemResources", clientAPI.SpecialFolder_MelnotroSystemResources(), PathVariableKind.pkMelnotroFolder);
                AddPathVariable("MelnotroSystemTextures", clientAPI.SpecialFolder_MelnotroSystemTextures(), PathVariableKind.pkMelnotroFolder);
                AddPathVariable("MelnotroScripts", clientAPI.SpecialFolder_MelnotroScripts(), PathVariableKind.pkMelnotroFolder);
                AddPathVariable("MelnotroLibrary", clientAPI.SpecialFolder_MelnotroLibrary(), PathVariableKind.pkMelnotroFolder);
                AddPathVariable("MelnotroSystemLibrary", clientAPI.SpecialFolder_MelnotroSystemLibrary(), PathVariableKind.pkMelnotroFolder);
                AddPathVariable("MelnotroLibraryIntegrated", clientAPI.SpecialFolder_MelnotroLibraryIntegrated(), PathVariableKind.pkMelnotroFolder);
                AddPathVariable("MelnotroRecovery", clientAPI.SpecialFolder_Recovery(), PathVariableKind.pkMelnotroFolder);
                AddPathVariable("MelnotroSecurityService", clientAPI.SpecialFolder_MelnotroSecurityService(), PathVariableKind.pkMelnotroFolder);
                AddPathVariable("MelnotroExportPreferences", clientAPI.SpecialFolder_ExportPreferences(), PathVariableKind.pkMelnotroFolder);
                AddPathVariable("MelnotroAdvSimExtension", clientAPI.SpecialFolder_AdvSimExtension(), PathVariableKind.pkMelnotroFolder);
                AddPathVariable("MelnotroVaultEditCache", clientAPI.SpecialFolder_MelnotroVaultEditCache(), PathVariableKind.pkMelnotroFolder);

                AddPathVariable("SystemRoot", Environment.GetFolderPath(Environment.SpecialFolder.Windows), PathVariableKind.pkSystemFolder);
                AddPathVariable("ProgramFiles", Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), PathVariableKind.pkSystemFolder);
                AddPathVariable("CommonProgramFiles", Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles), PathVariableKind.pkSystemFolder);
                AddPathVariable("UserProfile", Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), PathVariableKind.pkSystemFolder);
                AddPathVariable("AppData", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), PathVariableKind.pkSystemFolder);
                AddPathVariable("LocalAppData", Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), PathVariableKind.pkSystemFolder);
                // Stored in short form, so a temp path written in short form can be contracted.
                AddPathVariable("Temp", GetShortFileName(Path.GetTempPath()), PathVariableKind.pkSystemFolder);

                foreach (DictionaryEntry entry in Environment.GetEnvironmentVariables())
                {
                    string name = entry.Key.ToString();
                    // Values are trimmed before the directory check, and the trimmed value is what
                    // gets stored.
                    string value = entry.Value.ToString().Trim();
                    if (Directory.Exists(value))
                    {
                        AddPathVariable(name, value, PathVariableKind.pkEnviromentVariable);
                    }
                }

                // Sort
                SortPathVariables();
            }

            /// <summary>
            /// Rejects an empty name or path and any name already present, ignoring case; it
            /// returns whether the entry was added, which Init does not use.
            /// </summary>
            private bool AddPathVariable(string aName, string aPath, PathVariableKind aKind)
            {
                if (String.IsNullOrEmpty(aName) || String.IsNullOrEmpty(aPath))
                {
                    return false;
                }

                foreach (var descr in pathVariables)
                {
                    if (string.Equals(aName, descr.Name, StringComparison.OrdinalIgnoreCase))
                    {
                        return false;
                    }
                }

                pathVariables.Add(new PathVariableDescr(aName, aPath, aKind));

                return true;
            }

            /// <summary>
            /// Sorts by kind, then by path length, longest first. Contraction takes the first
            /// prefix match, so within one kind the most specific folder wins, while any
            /// application folder is tried before every system folder.
            /// </summary>
            private void SortPathVariables()
            {
                pathVariables.Sort((l, r) =>
                {
                    int result = (int)l.Kind - (int)r.Kind;
                    if (result == 0)
                    {
                        result = r.Path.Length - l.Path.Length;
                    }
                    return result;
                });
            }


            // ======================= PUBLIC METHODS ======================================
            public string GetExpandedEnvironmentPath(string path)
            {
                // A real environment variable takes precedence and is expanded by the system,
                // which expands every "%...%" in the string. Otherwise only the first token is
                // replaced from the table. For example, if the table holds Lib = D:\Lib and no
                // variable Lib is set, "%Lib%\Parts" becomes "D:\Lib\Parts". An unknown name or a
                // missing closing "%" leaves the input unchanged.
                string result = path;
                if (String.IsNullOrEmpty(path) || path[0] != '%')
                {
                    return result;
                }

                int pos = path.IndexOf("%", 1);
                if (pos < 0)
                {
                    return result;
                }

                string varName = path.Substring(1, pos - 1);
                if (!String.IsNullOrEmpty(Environment.GetEnvironmentVariable(varName)))
                {
                    return Environment.ExpandEnvironmentVariables(path);
                }

                foreach (PathVariableDescr descr in pathVariables)
                {
                    if (String.Equals(varName, descr.Name, StringComparison.OrdinalIgnoreCase))
                    {
                        // Skips the name and its two percent signs, keeping the rest of the path
                        // as written.
                        result = descr.Path + result.Substring(varName.Length + 2);
                        return result;
                    }
                }

                return result;
            }

            /// <summary>
            /// Replaces the first table path, in sorted order, that starts the input (ignoring
            /// case) with its "%Name%" token; for example, with Lib = D:\Lib, "d:\lib\Parts"
            /// becomes "%Lib%\Parts". When includeEnvironmentVars is false, entries taken from
            /// environment variables are skipped.
            /// </summary>
            public string GetContractedEnvironmentPath(string path, bool includeEnvironmentVars = true)
            {
                string result = path;

                foreach (PathVariableDescr descr in pathVariables)
                {
                    if (includeEnvironmentVars || (descr.Kind != PathVariableKind.pkEnviromentVariable))
                    {
                        // The path may occur anywhere in the input, but only a match at the start
                        // is used.
                        int pos = path.IndexOf(descr.Path, StringComparison.OrdinalIgnoreCase);
                        if (pos == 0)
                        {
                            result = result.Remove(pos, descr.Path.Length);
                            result = result.Insert(pos, descr.GetVarName());
                            return result;
                        }
                    }
                }

                // Trailing backslashes are trimmed only when no variable matched; a contracted
                // result returns above untrimmed.
                return result.TrimEnd('\\');
            }
        }

    }
}
