/*
 * Handles the host's settings export, import and previous-version upgrade for the sections listed
 * in settingsIds. Each operation builds a DxpSettingsStorage whose read store differs from its
 * write store. UpdateComponentsSettings then reads each listed section and writes it back, which
 * copies it across, and it erases a section from the target when the section has no data. Export
 * commits the settings source before copying, and import invalidates it afterwards. Upgrade first
 * imports the previous version's user library database, then copies the UI sections.
 */
using System;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Settings;
using Melnotro.MaterialLibrary.Component;
using DXP;
using RT_ClientServerInterface;
using RT_CommonInterfaces;

namespace Melnotro.MaterialLibrary.Module.Settings.OptionsPage
{
    public class MaterialLibraryDxpOptionsFormDataManager : IOptionsFormDataManager
    {
        readonly string settingsName;
        readonly SettingsSectionId[] settingsIds;
        readonly IOptionsManager optionsManager;
        private readonly ISettingsDataSource settingsDataSource;
        readonly IMaterialLibraryComponent materialLibraryComponent;

        public MaterialLibraryDxpOptionsFormDataManager(string settingsName, SettingsSectionId[] settingsIds, IOptionsManager optionsManager, ISettingsDataSource settingsDataSource, IMaterialLibraryComponent materialLibraryComponent)
        {
            this.settingsName = settingsName;
            this.settingsIds = settingsIds;
            this.optionsManager = optionsManager;
            this.settingsDataSource = settingsDataSource;
            this.materialLibraryComponent = materialLibraryComponent;
        }

        /// <summary>
        /// Copies from the registry to the ini file. CommitChanges runs first so that pending
        /// changes reach storage before they are read.
        /// </summary>
        public void SaveSettingsToFiles(IStrings argSettingsFiles)
        {
            settingsDataSource.CommitChanges();
            // Also adds the ini path to argSettingsFiles for the host.
            UpdateComponentSettings(argSettingsFiles, DxpSettingsStorage.StorageType.Registry, DxpSettingsStorage.StorageType.PreferencesIniFile);
        }

        /// <summary>
        /// Copies from the ini file to the registry. Invalidate runs after the copy, so the data
        /// source does not keep values from before the import.
        /// </summary>
        public void LoadSettingsFromFiles(IStrings argSettingsFiles, string argDocumentsInstallPath)
        {
            UpdateComponentSettings(argSettingsFiles, DxpSettingsStorage.StorageType.PreferencesIniFile, DxpSettingsStorage.StorageType.Registry);
            settingsDataSource.Invalidate();
        }

        /// <summary>
        /// The database import runs first. Its failures are swallowed, so the settings copy still
        /// runs.
        /// </summary>
        public void LoadSettingsFromPreviousVersion(int argPreviousVersionIndex)
        {
            CopyMaterialLibraryDatabaseFromPreviousVersion(argPreviousVersionIndex);

            CopyMaterialLibraryUiSettingsFromPreviousVersion(argPreviousVersionIndex);
        }

        private void CopyMaterialLibraryUiSettingsFromPreviousVersion(int argPreviousVersionIndex)
        {
            // Host-supplied registry key of the previous version at the given index.
            string specialKeyForPreviousVersionUIsettings = GlobalVars.ClientApi.GetPrevSettings_SpecialKey_SoftwareMelnotroAppDXP(argPreviousVersionIndex);

            // Reads from that key under the module name and writes to the current module's
            // registry.
            DxpSettingsStorage previousSettingsStorage = new DxpSettingsStorage(this.optionsManager, this.settingsName , specialKeyForPreviousVersionUIsettings, DxpSettingsStorage.StorageType.RegistryPreviousVersion, DxpSettingsStorage.StorageType.Registry);
            UpdateComponentsSettings(previousSettingsStorage);
        }

        private void CopyMaterialLibraryDatabaseFromPreviousVersion(int argPreviousVersionIndex)
        {
            try
            {
                string materialLibraryDbDir = GlobalVars.ClientApi.GetPrevSettings_SpecialFolder_MelnotroApplicationData(argPreviousVersionIndex);
                materialLibraryComponent.ImportUserLibraryFromDirectory(materialLibraryDbDir);
            }
            catch (Exception)
            {
                //the upgrade of the material library database shouldn't block the settings upgrade
            }
        }

        public void LoadSettingsFromPreR10DXPPrefs(string argRegistryPath, string argExtractedPath)
        {
            // new component - no settings in DXP.ini
        }

        /// <summary>
        /// The module name passed in serves as the page name and as the ini file's base name.
        /// </summary>
        public String GetPageName()
        {
            return settingsName;
        }

        private void UpdateComponentSettings(IStrings argSettingsFiles, DxpSettingsStorage.StorageType readStorageType, DxpSettingsStorage.StorageType writeStorageType)
        {
            // With the settings name "MaterialLibrary", the path is the export folder followed
            // directly by "MaterialLibrary.ini". No separator is inserted between the folder and
            // the file name.
            string settingsPath = GlobalVars.ClientApi.SpecialFolder_ExportPreferences() + settingsName + ".ini";
            argSettingsFiles.Add(settingsPath);

            DxpSettingsStorage settingsStorage = new DxpSettingsStorage(this.optionsManager, this.settingsName, settingsPath, readStorageType, writeStorageType);
            UpdateComponentsSettings(settingsStorage);
        }

        /// <summary>
        /// For each id, the section is read from the source store and the same object is written to
        /// the target. GetSection, UpdateSection and RemoveSection all swallow errors, so a failure
        /// on one id does not stop the rest.
        /// </summary>
        void UpdateComponentsSettings(ISettingsStorageService settingsStorage)
        {
            foreach (var id in settingsIds)
            {
                var section = settingsStorage.GetSection(id);
                // GetSection gives null both for missing data and for any read error, and both
                // cases erase the section.
                if (section?.Data == null)
                {
                    //remove the section if we are exporting a previous version in which the settings were not present
                    settingsStorage.RemoveSection(id);
                }
                else
                {
                    //if section is loaded from a previous version this call will migrate it to the latest version
                    settingsStorage.UpdateSection(section);
                }
            }
        }
    }
}
