/*
 * Moves the document, library and output-job default folder preferences between the stored
 * preferences and an exported ini file, and imports them from registry settings of earlier
 * installs. Every load route ends in LoadFromIniFile, which expands environment references and
 * then asks CheckAndFixupPath, folder by folder, whether to use the built-in default, keep the
 * value or leave the preference untouched. Saving writes the same three keys, so an exported file
 * can be read back by LoadSettingsFromFiles.
 */
using System;
using System.IO;
using Melnotro.Dxp.Classes;
using Melnotro.Com;
using RT_ClientServerInterface;
using RT_CommonInterfaces;

namespace Melnotro.WorkspaceManager.Preferences
{
    class OptionsFormDataManager_DefaultLocations : WSMOptionsFormDataManager
    {

        #region "-----Constants and variables -----"
        /// <summary>
        /// This name is also the only thing LoadSettingsFromFiles compares, case-insensitively,
        /// when it picks this manager's file out of a list.
        /// </summary>
        private const string FileNameSysPrefDefaultLocations = "WorkspaceManager_DefaultLocations.ini";
        private const string SectionSysPrefDefaultLocations = "SysPref_DefaultLocations";
        #endregion

        public OptionsFormDataManager_DefaultLocations()
        {
        }

        private string GetIniFileName()
        {
            return Path.Combine(DXP.GlobalVars.ClientAPI.SpecialFolder_ExportPreferences(), FileNameSysPrefDefaultLocations);
        }


        #region "-----Load Save implementation methods -----"


        /// <summary>
        /// Each read falls back to the stored unexpanded preference, so a missing key re-checks the
        /// current folder. A folder that fails the check is never set, so the preference keeps its
        /// old value.
        /// </summary>
        private void LoadFromIniFile(IOptionsReader aIniFile, string aSection, string defaultDocInstallPath)
        {
            // passing directory string Default Paths, default not supported for directories, guessing required
            string lnewPath = string.Empty;
            if (CheckAndFixupPath(SettingsUtils.GetExpandedEnvironmentPath(aIniFile.ReadString(aSection, "Default Open Path", WsmPrefs.GetDefaultDocumentPathNotExpanded())), WorkspacePreferencesUtils.DefaultDefaultDocumentPath(), out lnewPath, defaultDocInstallPath))
            {
                WsmPrefs.SetDefaultDocumentPath(lnewPath);
            }

            if (CheckAndFixupPath(SettingsUtils.GetExpandedEnvironmentPath(aIniFile.ReadString(aSection, "Default Library Path", WsmPrefs.GetDefaultLibraryPathNotExpanded())), WorkspacePreferencesUtils.DefaultDefaultLibraryPath(), out lnewPath, defaultDocInstallPath))
            {
                WsmPrefs.SetDefaultLibraryPath(lnewPath);
            }

            if (CheckAndFixupPath(SettingsUtils.GetExpandedEnvironmentPath(aIniFile.ReadString(aSection, "Default OutputJob Path", WsmPrefs.GetDefaultOutputJobPathNotExpanded())), WorkspacePreferencesUtils.DefaultDefaultOutputJobPath(), out lnewPath, defaultDocInstallPath))
            {
                WsmPrefs.SetDefaultOutputJobPath(lnewPath);
            }
        }

        /// <summary>
        /// Returns true with the built-in default when the path starts with the install path (case
        /// ignored), true with the path itself when that directory exists, otherwise false with an
        /// empty string. Example: install path C:\Docs and value c:\docs\Lib give the default back.
        /// An empty or null install path skips the first test.
        /// </summary>
        private static bool CheckAndFixupPath(string aPath, string aDefaultPath, out string aNewPath, string aDefaultDocInstallPath)
        {
            if (!string.IsNullOrEmpty(aDefaultDocInstallPath) && aPath.StartsWith(aDefaultDocInstallPath, StringComparison.OrdinalIgnoreCase))
            {
                aNewPath = aDefaultPath;
                return true;
            }

            if (Directory.Exists(aPath))
            {
                aNewPath = aPath;
                return true;
            }

            aNewPath = string.Empty;
            return false;
        }

        /// <summary>
        /// Writes the keys LoadFromIniFile reads, passing each stored unexpanded path through
        /// GetContractedEnvironmentPath first.
        /// </summary>
        private void SaveToIniFile(IOptionsWriter aIniFile, string aSection)
        {
            aIniFile.WriteString(aSection, "Default Open Path", SettingsUtils.GetContractedEnvironmentPath(WsmPrefs.GetDefaultDocumentPathNotExpanded(), true));
            aIniFile.WriteString(aSection, "Default Library Path", SettingsUtils.GetContractedEnvironmentPath(WsmPrefs.GetDefaultLibraryPathNotExpanded(), true));
            aIniFile.WriteString(aSection, "Default OutputJob Path", SettingsUtils.GetContractedEnvironmentPath(WsmPrefs.GetDefaultOutputJobPathNotExpanded(), true));
        }


        #endregion

        #region "-----Save Load methods -----"

        /// <summary>
        /// Flush runs before the existence test so the check sees the written file; if no file is
        /// on disk afterwards, nothing is added to the list.
        /// </summary>
        public override void SaveSettingsToFiles(IStrings aSettingsFiles)
        {
            string lINIFile = this.GetIniFileName();
            IOptionsWriter iniFile = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsWriter_ForIniFile(lINIFile);
            SaveToIniFile(iniFile, SectionSysPrefDefaultLocations);
            iniFile.Flush();
            //  returning Settings file
            if (File.Exists(lINIFile))
            {
                aSettingsFiles.Add(lINIFile);
            }
        }

        /// <summary>
        /// Stops at the first entry whose file name matches, whether or not that file exists, so a
        /// later entry with the same name is never tried. When the reader is not a Disposable the
        /// cast yields null and the using block disposes nothing.
        /// </summary>
        public override void LoadSettingsFromFiles(IStrings aSettingsFiles, string aDocumentsInstallPath)
        {
            int count = aSettingsFiles.GetCount();
            for (int lLoop = 0; lLoop < count; lLoop++)
            {
                string lFileName = aSettingsFiles.GetItem(lLoop);
                if (string.Equals(Path.GetFileName(lFileName), FileNameSysPrefDefaultLocations, StringComparison.OrdinalIgnoreCase))
                {
                    if (!File.Exists(lFileName))
                    {
                        break;
                    }

                    IOptionsReader reader = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsReader_FromIniFile(lFileName);
                    using ((reader as Disposable))
                    {
                        LoadFromIniFile(reader, SectionSysPrefDefaultLocations, aDocumentsInstallPath);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// A null or empty registry path means there is nothing to import. Otherwise the
        /// WorkspaceManager subkey is read under "Workspace Preferences", with that version's
        /// all-users documents folder as the install path to replace.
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
                LoadFromIniFile(reader, "Workspace Preferences", SettingsUtils.GetPrevSettings_SpecialFolder_MelnotroAllUserDocuments(aPreviousVersionIndex));        
            }
        }

        /// <summary>
        /// The empty install path means CheckAndFixupPath keeps only folders that exist;
        /// aExtractedPath is not used.
        /// </summary>
        public override void LoadSettingsFromPreR10DXPPrefs(string aRegistryPath, string aExtractedPath)
        {
            IOptionsReader reader = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsReader_FromRegistry(Path.Combine(aRegistryPath, "WorkspaceManager"));
            using ((reader as Disposable))
            {
                LoadFromIniFile(reader, "Workspace Preferences", string.Empty);
            }
        }


        #endregion


    }
}
