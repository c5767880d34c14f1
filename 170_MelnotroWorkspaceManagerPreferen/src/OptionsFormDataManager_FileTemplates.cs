/*
 * Exports and imports the default template file settings. The reading and writing of keys is
 * handed to WsmPrefs, and this class only chooses the file, the section and the reader. Unlike its
 * sibling managers, it builds every reader through GetOptionsReader, with "#" as the first
 * argument. The registry routes also prefix their path with "#".
 */
using System;
using System.IO;
using Melnotro.Dxp.Classes;
using Melnotro.Com;
using RT_ClientServerInterface;
using RT_CommonInterfaces;

namespace Melnotro.WorkspaceManager.Preferences
{
    class OptionsFormDataManager_FileTemplates : WSMOptionsFormDataManager
    {
        #region "-----Constants and variables -----"

        private const string FileNameSysPrefFileTemplates = "WorkspaceManager_FileTemplates.ini";
        /// <summary>
        /// The constant name says General, but its value is the file-templates section. Save and
        /// ini load both use it.
        /// </summary>
        private const string SectionSysPrefGeneral = "SysPref_FileTemplates";

        #endregion

        public OptionsFormDataManager_FileTemplates()
        {
        }

        private string GetIniFileName()
        {
            return Path.Combine(DXP.GlobalVars.ClientAPI.SpecialFolder_ExportPreferences(), FileNameSysPrefFileTemplates);
        }

        #region "-----Load Save implementation methods -----"

        /// <summary>
        /// Hands the writer and section to WsmPrefs, which decides which keys are written.
        /// LoadFromIniFile below must read them back from the same section.
        /// </summary>
        private void SaveToIniFile(IOptionsWriter aOptionsWriter, string aSection)
        {
            WsmPrefs.SaveDefaultTemplateFiles_ToIni(aOptionsWriter, aSection);
        }

        private void LoadFromIniFile(IOptionsReader aOptionsReader, string aSection)
        {
            WsmPrefs.LoadDefaultTemplateFiles_FromIni(aOptionsReader, aSection);
        }

        #endregion

        #region "-----Save Load methods -----"

        public override void SaveSettingsToFiles(IStrings aSettingsFiles)
        {
            string lINIFile = this.GetIniFileName();
            IOptionsWriter iniFile = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsWriter_ForIniFile(lINIFile);
            SaveToIniFile(iniFile, SectionSysPrefGeneral);
            iniFile.Flush();
            //  returning Settings file
            if (File.Exists(lINIFile))
            {
                aSettingsFiles.Add(lINIFile);
            }
        }

        public override void LoadSettingsFromFiles(IStrings aSettingsFiles, string aDocumentsInstallPath)
        {
            int count = aSettingsFiles.GetCount();
            for (int lLoop = 0; lLoop < count; lLoop++)
            {
                string lFileName = aSettingsFiles.GetItem(lLoop);
                if (string.Equals(Path.GetFileName(lFileName), FileNameSysPrefFileTemplates, StringComparison.OrdinalIgnoreCase))
                {
                    if (!File.Exists(lFileName))
                    {
                        break;
                    }

                    // The file path is passed to GetOptionsReader unprefixed, with "#" as the
                    // first argument. The loop stops here even if loading adds nothing.
                    IOptionsReader reader = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsReader("#", lFileName);
                    using ((reader as Disposable))
                    {
                        LoadFromIniFile(reader, SectionSysPrefGeneral);
                    }
                    break;
                }
            }
        }

        public override void LoadSettingsFromPreviousVersion(int aPreviousVersionIndex)
        {
            string regPath = OptionsManagerUtils.GetPrevSettings_PrefKeyRegRelPath(aPreviousVersionIndex);
            if (string.IsNullOrEmpty(regPath))
            {
                return;
            }

            regPath = Path.Combine(regPath, "WorkspaceManager");
            // A null or empty registry path ends the import early. Otherwise the WorkspaceManager
            // subkey path gets a "#" prefix before it goes to the reader.
            IOptionsReader reader = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsReader("#", "#" + regPath);
            using ((reader as Disposable))
            {
                LoadFromIniFile(reader, "Workspace Preferences");        
            }
        }

        public override void LoadSettingsFromPreR10DXPPrefs(string aRegistryPath, string aExtractedPath)
        {
            // The "#" is added to aRegistryPath before the subkey is joined. This route reads the
            // same section as the previous-version import. aExtractedPath is not used.
            IOptionsReader reader = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsReader("#", Path.Combine("#" + aRegistryPath, "WorkspaceManager"));
            using ((reader as Disposable))
            {
                LoadFromIniFile(reader, "Workspace Preferences");
            }
        }


        #endregion
    }
}
