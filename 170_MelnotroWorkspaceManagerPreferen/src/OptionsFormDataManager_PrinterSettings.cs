using System.IO;

using Melnotro.Dxp.Classes;
using Melnotro.Edp.Classes;

using RT_ClientServerInterface;
using RT_CommonInterfaces;

using static Melnotro.WorkspaceManager.WsmPrefsProvider;

namespace Melnotro.WorkspaceManager.Preferences
{
    /// <summary>
    /// WSMOptionsFormDataManager for printer settings
    /// </summary>
    internal class OptionsFormDataManager_PrinterSettings : WSMOptionsFormDataManager
    {
        /// <summary>
        /// Export and import file name
        /// </summary>
        private const string FileNameDataManagementPrinterSettings = "DataManagement_PrinterSettings.ini";

        /// <summary>
        /// Ini-file section name
        /// </summary>
        private const string SectionSysPrefPrinterSettings = "SysPref_PrinterSettings";

        /// <summary>
        /// 'Constructor'
        /// </summary>
        public OptionsFormDataManager_PrinterSettings()
        {
        }

        #region Settings file management

        private void LoadSettingsByPath(string aPath)
        {
            // The reader is opened on the printer section at the given path, which may be an ini
            // file or a '#'-prefixed registry path.
            IOptionsReader iniFile = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsReader( SectionSysPrefPrinterSettings, aPath );
            // The reader is disposed only if it is a Disposable; otherwise the using block
            // receives null and does nothing.
            using (iniFile as Disposable)
            {
                // Custom printer pages import themselves from the section, so the page format
                // lives with the page collection.
                WsmPrefs.GetCustomPages().ImportFromOptions(iniFile, SectionSysPrefPrinterSettings);
            }
        }

        #endregion Settings file management

        public override void SaveSettingsToFiles(IStrings aSettingsFiles)
        {
            // The export always goes to the fixed export-preferences folder under a fixed name, so
            // each export overwrites the previous one.
            string strFile = Path.Combine(DXP.GlobalVars.ClientAPI.SpecialFolder_ExportPreferences(), FileNameDataManagementPrinterSettings);

            IOptionsWriter iniFile = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsWriter_ForIniFile( strFile );
            WsmPrefs.GetCustomPages().ExportToOptions( iniFile, SectionSysPrefPrinterSettings );
            iniFile.Flush();

            // Unlike the other managers, the path is added even if no file was written, so a later
            // clean sees every name this manager could produce.
            aSettingsFiles.Add(strFile);  // always add it (needed for complete clean)
        }

        /// -------------------------------------------------------------------------------------------
        public override void LoadSettingsFromFiles(IStrings aSettingsFiles, string aDocumentsInstallPath)
        {
            for (int i = 0, count = aSettingsFiles.GetCount(); i < count; i++)
            {
                string itemName = aSettingsFiles.GetItem(i);
                // Only the file name is compared, case-insensitively, so the same file is found in
                // any folder.
                if (Path.GetFileName(itemName).Equals(FileNameDataManagementPrinterSettings, System.StringComparison.OrdinalIgnoreCase))
                {
                    LoadSettingsByPath( itemName );

                    return; // any import file name should occur only one time in the list --> we can return
                }
            }
        }

        /// <summary>
        /// Initializes the object in case of very first start after installation of new version from previous one.
        /// </summary>
        /// <param name="aPreviousVersionIndex">Previous version index.</param>
        public override void LoadSettingsFromPreviousVersion(int aPreviousVersionIndex)
        {
            string registryPath = OptionsManagerUtils.GetPrevSettings_PrefKeyRegRelPath( aPreviousVersionIndex );

            if (!string.IsNullOrEmpty( registryPath ))
            {
                // prepend '#' ( for detecting not file but RegPath )
                registryPath = Path.Combine( "#" + registryPath, "WorkspaceManager" );

                // No existence check is made here; an absent key simply leaves the current pages
                // unchanged.
                LoadSettingsByPath( registryPath );
            }
        }

        public override void LoadSettingsFromPreR10DXPPrefs(string aRegistryPath, string aExtractedPath)
        {
            // The '#' prefix tells the reader this is a registry path rather than a file.
            string regSection = Path.Combine("#" + aRegistryPath, SectionSysPrefPrinterSettings);
            LoadSettingsByPath(regSection);
        }
    }
}
