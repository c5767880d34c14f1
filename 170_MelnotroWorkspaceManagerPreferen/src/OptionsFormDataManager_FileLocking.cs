/*
 * Moves four file-ownership preferences between the stored preferences and an exported ini file,
 * and imports them from earlier registry settings. All load routes end in LoadFromIniFile, which
 * reads each key with the current preference as its fallback; SaveToIniFile writes the same keys.
 * The two warning levels are stored as integers and cast back to TFileOwnershipWarningLevel on
 * load.
 */
using System;
using System.IO;
using Melnotro.Dxp.Classes;
using Melnotro.Com;
using RT_ClientServerInterface;
using RT_CommonInterfaces;


namespace Melnotro.WorkspaceManager.Preferences
{
    class OptionsFormDataManager_FileLocking : WSMOptionsFormDataManager
    {
        #region "-----Constants and variables -----"

        /// <summary>
        /// LoadSettingsFromFiles finds its input by comparing list entries with this name only,
        /// ignoring case.
        /// </summary>
        private const string FileNameSysPrefFileLocking = "WorkspaceManager_FileLocking.ini";
        private const string SectionSysPrefFileLocking = "SysPref_FileLocking";

        #endregion

        public OptionsFormDataManager_FileLocking()
        {
        }

        private string GetIniFileName()
        {
            return Path.Combine(DXP.GlobalVars.ClientAPI.SpecialFolder_ExportPreferences(), FileNameSysPrefFileLocking);
        }

        #region "-----Load Save implementation methods -----"

        /// <summary>
        /// A missing key falls back to the stored preference, so that preference keeps its value.
        /// The integer read for each warning level is cast back to TFileOwnershipWarningLevel, and
        /// C# accepts any int in that cast without checking it against the enum's members.
        /// </summary>
        private void LoadFromIniFile(IOptionsReader aIniFile, string aSection)
        {
            WsmPrefs.SetFileOwnership_Enabled(aIniFile.ReadBoolean(aSection, "FileOwnership_Enabled", WsmPrefs.GetFileOwnership_Enabled()));
            WsmPrefs.SetFileOwnership_EnabledOutputDirectory(aIniFile.ReadBoolean(aSection, "FileOwnership_EnabledOutputDirectory", WsmPrefs.GetFileOwnership_EnabledOutputDirectory()));
            WsmPrefs.SetFileOwnership_WarningLevelOpen((TFileOwnershipWarningLevel)(aIniFile.ReadInteger(aSection, "FileOwnership_WarningLevelOpen", (int)(WsmPrefs.GetFileOwnership_WarningLevelOpen()))));
            WsmPrefs.SetFileOwnership_WarningLevelSave((TFileOwnershipWarningLevel)(aIniFile.ReadInteger(aSection, "FileOwnership_WarningLevelSave", (int)(WsmPrefs.GetFileOwnership_WarningLevelSave()))));
        }

        /// <summary>
        /// Writes the two switches as booleans and the two warning levels as their integer values,
        /// the same keys and types LoadFromIniFile reads.
        /// </summary>
        private void SaveToIniFile(IOptionsWriter aIniFile, string aSection)
        {
            aIniFile.WriteBoolean(aSection, "FileOwnership_Enabled", WsmPrefs.GetFileOwnership_Enabled());
            aIniFile.WriteBoolean(aSection, "FileOwnership_EnabledOutputDirectory", WsmPrefs.GetFileOwnership_EnabledOutputDirectory());
            aIniFile.WriteInteger(aSection, "FileOwnership_WarningLevelOpen", (int)(WsmPrefs.GetFileOwnership_WarningLevelOpen()));
            aIniFile.WriteInteger(aSection, "FileOwnership_WarningLevelSave", (int)(WsmPrefs.GetFileOwnership_WarningLevelSave()));
        }


        #endregion

        #region "-----Save Load methods -----"

        /// <summary>
        /// Flush comes before the existence test. The file is listed only when it exists
        /// afterwards.
        /// </summary>
        public override void SaveSettingsToFiles(IStrings aSettingsFiles)
        {
            string lINIFile = this.GetIniFileName();
            IOptionsWriter iniFile = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsWriter_ForIniFile(lINIFile);
            SaveToIniFile(iniFile, SectionSysPrefFileLocking);
            iniFile.Flush();
            //  returning Settings file
            if (File.Exists(lINIFile))
            {
                aSettingsFiles.Add(lINIFile);
            }
        }

        /// <summary>
        /// Uses the first matching entry and stops there even when the file is missing.
        /// aDocumentsInstallPath is not used.
        /// </summary>
        public override void LoadSettingsFromFiles(IStrings aSettingsFiles, string aDocumentsInstallPath)
        {
            int count = aSettingsFiles.GetCount();
            for (int lLoop = 0; lLoop < count; lLoop++)
            {
                string lFileName = aSettingsFiles.GetItem(lLoop);
                if (string.Equals(Path.GetFileName(lFileName), FileNameSysPrefFileLocking, StringComparison.OrdinalIgnoreCase))
                {
                    if (!File.Exists(lFileName))
                    {
                        break;
                    }

                    IOptionsReader reader = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsReader_FromIniFile(lFileName);
                    using ((reader as Disposable))
                    {
                        LoadFromIniFile(reader, SectionSysPrefFileLocking);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// A null or empty registry path leaves the preferences unchanged. Values come from the
        /// WorkspaceManager subkey under "Workspace Preferences".
        /// </summary>
        public override void LoadSettingsFromPreviousVersion(int aPreviousVersionIndex)
        {
            string regPath = OptionsManagerUtils.GetPrevSettings_PrefKeyRegRelPath(aPreviousVersionIndex);
            if (string.IsNullOrEmpty(regPath))
            {
                return;
            }

            regPath = Path.Combine(regPath, "WorkspaceManager");
            IOptionsReader reader = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsReader_FromRegistry(regPath);
            using ((reader as Disposable))
            {
                LoadFromIniFile(reader, "Workspace Preferences");        
            }
        }

        /// <summary>
        /// Reads section "WorkspaceManager", not the "Workspace Preferences" section used by the
        /// previous-version import. aExtractedPath is not used.
        /// </summary>
        public override void LoadSettingsFromPreR10DXPPrefs(string aRegistryPath, string aExtractedPath)
        {
            IOptionsReader reader = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsReader_FromRegistry(Path.Combine(aRegistryPath, "WorkspaceManager"));
            using ((reader as Disposable))
            {
                LoadFromIniFile(reader, "WorkspaceManager");
            }
        }


        #endregion
    }
}
