using System;
using DXP;
using Melnotro.Infrastructure.Settings;
using Melnotro.MaterialLibrary.Module.Settings;
using RT_ClientServerInterface;
using RT_CommonInterfaces;

namespace Melnotro.LayerStackManager.Module.DxpSettings.OptionsPage
{
    /// <summary>
    /// Moves the module's settings sections between the registry, an exported preferences ini file
    /// and a previous version's registry key.
    /// </summary>
    public class LayerStackManagerSettingDxpOptionsFormDataManager : IOptionsFormDataManager
    {
        private readonly string settingsName;
        private readonly SettingsSectionId[] settingsIds;
        private readonly IOptionsManager optionsManager;
        private readonly ISettingsDataSource settingsDataSource;

        public LayerStackManagerSettingDxpOptionsFormDataManager(string settingsName, SettingsSectionId[] settingsIds, IOptionsManager optionsManager, ISettingsDataSource settingsDataSource)
        {
            this.settingsName = settingsName;
            this.settingsIds = settingsIds;
            this.optionsManager = optionsManager;
            this.settingsDataSource = settingsDataSource;
        }

        public void SaveSettingsToFiles(IStrings argSettingsFiles)
        {
            // Pending in-memory settings are committed first, so the export reads current values.
            settingsDataSource.CommitChanges();
            UpdateComponentSettings(argSettingsFiles, DxpSettingsStorage.StorageType.Registry, DxpSettingsStorage.StorageType.PreferencesIniFile);
        }

        public void LoadSettingsFromFiles(IStrings argSettingsFiles, string argDocumentsInstallPath)
        {
            UpdateComponentSettings(argSettingsFiles, DxpSettingsStorage.StorageType.PreferencesIniFile, DxpSettingsStorage.StorageType.Registry);
            // Cached settings are read again rather than overwriting the imported values.
            settingsDataSource.Invalidate();
        }

        public void LoadSettingsFromPreviousVersion(int argPreviousVersionIndex)
        {
            string previousVersionKey = GlobalVars.ClientApi.GetPrevSettings_SpecialKey_SoftwareMelnotroAppDXP(argPreviousVersionIndex);
            UpdateComponentsSettings(new DxpSettingsStorage(optionsManager, settingsName, previousVersionKey,
                DxpSettingsStorage.StorageType.RegistryPreviousVersion, DxpSettingsStorage.StorageType.Registry));
        }

        /// <summary>
        /// The module keeps no settings in DXP.ini.
        /// </summary>
        public void LoadSettingsFromPreR10DXPPrefs(string argRegistryPath, string argExtractedPath)
        {
        }

        public String GetPageName() => settingsName;

        private void UpdateComponentSettings(IStrings argSettingsFiles, DxpSettingsStorage.StorageType readStorageType, DxpSettingsStorage.StorageType writeStorageType)
        {
            // The export file is "<module name>.ini" in the host's export-preferences folder.
            string settingsPath = GlobalVars.ClientApi.SpecialFolder_ExportPreferences() + settingsName + ".ini";
            argSettingsFiles.Add(settingsPath);
            UpdateComponentsSettings(new DxpSettingsStorage(optionsManager, settingsName, settingsPath, readStorageType, writeStorageType));
        }

        /// <summary>
        /// Each listed section is copied, or erased at the destination when the source lacks it.
        /// </summary>
        private void UpdateComponentsSettings(ISettingsStorageService settingsStorage)
        {
            foreach (var id in settingsIds)
            {
                var section = settingsStorage.GetSection(id);
                if (section?.Data == null)
                {
                    settingsStorage.RemoveSection(id);
                }
                else
                {
                    settingsStorage.UpdateSection(section);
                }
            }
        }
    }
}
