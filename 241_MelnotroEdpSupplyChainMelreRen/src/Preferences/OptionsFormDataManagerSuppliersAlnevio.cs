/*
 * Moves the Alnevio preference JSON between the supplier preferences and the IntLib_Suppliers.ini
 * file in the settings file list. It can also import from the settings location of a previous
 * version. Load and save both find the file through GetSettingsFileName and do nothing when it is
 * absent. The JSON is stored as the PartsOptions key of the SuppliersPreferences section.
 */
using System;
using System.IO;
using DXP;
using IniParser;
using IniParser.Model;
using RT_ClientServerInterface;
using RT_CommonInterfaces;

namespace Melnotro.Edp.SupplyChain.MelreRen.Preferences
{
    internal class OptionsFormDataManagerSuppliersAlnevio : OptionsFormDataManager
    {
        private const string SuppliersPreferencesSectionName = "SuppliersPreferences";
        private const string PartsOptionsPreferencesName = "PartsOptions";
        private const string SettingsFileName = "IntLib_Suppliers.ini";
        private readonly AlnevioSupplierPreferences supplierPreferences;
        private readonly IClient client;

        public OptionsFormDataManagerSuppliersAlnevio(AlnevioSupplierPreferences supplierPreferences, IClient client)
        {
            this.supplierPreferences = supplierPreferences;
            this.client = client;
        }

        public override void LoadSettingsFromFiles(IStrings settingsFiles, string documentsInstallPath)
        {
            // When no file in the list is named IntLib_Suppliers.ini, the current preferences stay
            // as they are.
            var settingsFileName = GetSettingsFileName(settingsFiles);
            if (string.IsNullOrEmpty(settingsFileName))
                return;
            var parser = new FileIniDataParser();
            IniData iniData = parser.ReadFile(settingsFileName);
            // A missing section, a missing key or an empty value leaves the preferences unchanged.
            if (!iniData.Sections.ContainsSection(SuppliersPreferencesSectionName))
                return;
            var key = iniData.Sections[SuppliersPreferencesSectionName].GetKeyData(PartsOptionsPreferencesName);
            if ((key != null) && (!String.IsNullOrEmpty(key.Value)))
            {
                supplierPreferences.LoadFromString(key.Value);
            }
        }

        public override void SaveSettingsToFiles(IStrings settingsFiles)
        {
            var settingsFileName = GetSettingsFileName(settingsFiles);
            if (string.IsNullOrEmpty(settingsFileName))
                return;
            // Reads the existing file before writing, so the sections the file already held are
            // written back along with the updated key.
            var parser = new FileIniDataParser();
            IniData iniData = parser.ReadFile(settingsFileName);
            // Adds the section before the key inside it is assigned.
            iniData.Sections.AddSection(SuppliersPreferencesSectionName);
            iniData.Sections[SuppliersPreferencesSectionName][PartsOptionsPreferencesName] =
                supplierPreferences.Settings;
            parser.WriteFile(settingsFileName, iniData);
        }

        public override void LoadSettingsFromPreviousVersion(int previousVersionIndex)
        {
            // When the client API is missing, or it gives no path for that version, nothing is
            // imported.
            var api = client.GetClientAPI();
            if (api == null)
            {
                return;
            }
            var path = api.GetPrevSettings_SpecialKey_SoftwareMelnotroAppDXP(previousVersionIndex);
            if (String.IsNullOrEmpty(path))
            {
                return;
            }
            // Appends the Alnevio preferences subpath to the previous version's root. Load then
            // reads the "Settings" property from that location instead of the current one.
            path = path + "\\Preferences\\IntegratedLibrary\\Alnevio";
            supplierPreferences.Load(path);
        }

        /// <summary>
        /// Compares only the file name part of each entry, case-insensitively, so a path ending in
        /// "intlib_SUPPLIERS.INI" matches. Returns the full path of the first match, or null when
        /// the list is empty or nothing matches.
        /// </summary>
        private string GetSettingsFileName(IStrings settingsFiles)
        {
            if (settingsFiles.GetCount() == 0)
            {
                return null;
            }
            for (var i = 0; i < settingsFiles.GetCount(); i++)
            {
                var fullName = settingsFiles.GetItem(i);
                if (string.IsNullOrEmpty(fullName))
                {
                    continue;
                }
                var fileName = Path.GetFileName(fullName);
                if (fileName != null && fileName.Equals(SettingsFileName, StringComparison.InvariantCultureIgnoreCase))
                {
                    return fullName;
                }
            }
            return null;
        }
    }
}
