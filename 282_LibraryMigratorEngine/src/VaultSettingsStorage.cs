/*
 * Keeps numeric indexes for migrated libraries and three release target paths, backed by the
 * server settings service of an enterprise vault. Initialize must run first: it fetches the
 * settings service, reads the three paths and the last stored library index. LoadSettings pulls
 * the stored indexes for given library names into an in-memory list. GetLibraryIndex returns a
 * known index or allocates the next free one in memory, and SaveSettings writes the new entries
 * for the listed libraries, plus a raised last index. Without a settings service, loading and
 * saving do nothing, but indexes are still allocated in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DXP;
using Rt_EDMS;
using Melnotro.Dxp.Classes;
using LibraryMigrator.Contracts.Interfaces;
using LibraryMigrator.Engine.Helpers;
using RT_CommonInterfaces;
using LibraryMigrator.Contracts;


namespace LibraryMigrator.Engine
{
    public class VaultSettingsStorage : IVaultSettingsStorage
    {
        /// <summary>
        /// Names up to this length go into the setting key as they are; longer names are replaced
        /// by a hash so the key stays bounded.
        /// </summary>
        private const int MaxLibraryNameLength = 40;

        private const string ParamNameLastLibraryIndex = "LibraryMigratorService.LastLibraryIndex";
        /// <summary>
        /// The placeholder is filled with the library name, or with its hash, by
        /// FormatParamNameLibraryIndex.
        /// </summary>
        private const string ParamNameLibraryIndex = "LibraryMigratorService.LibraryIndex.{0}";

        private const string ComponentsSymbolReleaseTargetPath = "Components.Symbol.ReleaseTargetPath";
        private const string ComponentsFootprintReleaseTargetPath = "Components.Footprint.ReleaseTargetPath";
        private const string ComponentsSimulationReleaseTargetPath = "Components.Simulation.ReleaseTargetPath";

        /// <summary>
        /// Highest index known to be stored on the server. It stays 0 when the server has none, so
        /// the first allocated index is then 1.
        /// </summary>
        private int baseLastLibraryIndex;
        private IEDMS_SettingsService settingsService;
        /// <summary>
        /// Holds both entries loaded from the server (IsNew false) and entries allocated here
        /// (IsNew true); only the new ones are ever written back.
        /// </summary>
        private List<SettingInfo> settingInfoList = new List<SettingInfo>();

        public string ComponentsSymbolReleaseVaultPath { get; private set; }
        public string ComponentsFootprintReleaseVaultPath { get; private set; }
        public string ComponentsSimulationReleaseVaultPath { get; private set; }

        public void Initialize()
        {
            // The settings service is only fetched for an enterprise vault. There a missing
            // service is an error; elsewhere it simply stays null.
            if (ServerHelper.IsEnterpriseVault())
            {
                settingsService = ServerHelper.GetCurrentSettingsService();
                if (settingsService == null)
                {
                    throw new Exception("Settings service not available");
                }
            }

            // Without a service the paths stay null and the base index stays 0.
            if (settingsService == null)
            {
                return;
            }

            if (GetSettingValueFromServer(ComponentsSymbolReleaseTargetPath, out string componentsSymbolReleasePath))
            {
                // Forward slashes become backslashes; a result with invalid path characters is
                // dropped and the property keeps its old value.
                string tmp = componentsSymbolReleasePath.Replace("/", "\\");
                if (!CommonHelper.IsInvalidPathChars(tmp))
                    ComponentsSymbolReleaseVaultPath = tmp;
            }

            if (GetSettingValueFromServer(ComponentsFootprintReleaseTargetPath, out string componentsFootprintReleasePath))
            {
                string tmp = componentsFootprintReleasePath.Replace("/", "\\");
                if (!CommonHelper.IsInvalidPathChars(tmp))
                    ComponentsFootprintReleaseVaultPath = tmp;

            }

            if (GetSettingValueFromServer(ComponentsSimulationReleaseTargetPath, out string componentsSimulationReleasePath))
            {
                string tmp = componentsSimulationReleasePath.Replace("/", "\\");
                if (!CommonHelper.IsInvalidPathChars(tmp))
                    ComponentsSimulationReleaseVaultPath = tmp;
            }

            // A missing or non-numeric value leaves the base index at 0.
            if (GetSettingValueFromServer(ParamNameLastLibraryIndex, out string lastLibraryIndex))
            {
                if (int.TryParse(lastLibraryIndex, out int value))
                {
                    baseLastLibraryIndex = value;
                }
            }
        }

        /// <summary>
        /// Returns -1 for a null or empty name, otherwise the index already held for the name's
        /// setting key, matched with IsSameText.
        /// </summary>
        public int GetLibraryIndex(string libraryName)
        {
            if (string.IsNullOrEmpty(libraryName))
            {
                return -1;
            }
            var settingInfo = FindSettingInfo(libraryName);
            if (settingInfo != null)
            {
                return settingInfo.Index;
            }

            // The new index is one above the larger of the server's last index and the largest
            // index in the list. With a base of 7 and a list maximum of 9, it returns 10; with a
            // base of 12, it returns 13.
            int lastLibraryIndex = baseLastLibraryIndex;

            // If there is already a corresponding index in the save settings list, then we will try to use this index
            if (settingInfoList.Any())
            {
                int maxValue = settingInfoList.Select(i => i.Index).Max();
                if (maxValue > lastLibraryIndex)
                {
                    lastLibraryIndex = maxValue;
                }
            }

            lastLibraryIndex++;

            string settingName = FormatParamNameLibraryIndex(libraryName);
            // The allocation only lives in memory until SaveSettings writes it.
            settingInfoList.Add(new SettingInfo(settingName, lastLibraryIndex, isNew: true));

            return lastLibraryIndex;
        }

        /// <summary>
        /// Forgets the in-memory entry only; nothing is removed from the server.
        /// </summary>
        public void RemoveLibraryIndex(string libraryName)
        {
            if (string.IsNullOrEmpty(libraryName))
            {
                return;
            }

            var settingInfo = FindSettingInfo(libraryName);
            if (settingInfo != null)
            {
                settingInfoList.Remove(settingInfo);
            }
        }

        public void SaveSettings(List<string> libraryNameList)
        {
            if (settingsService == null || !libraryNameList.Any())
            {
                return;
            }

            List<string> settingNameList = libraryNameList.Select(i => FormatParamNameLibraryIndex(i)).ToList();

            // Only entries allocated here whose key matches one of the given libraries are
            // written; loaded entries are never sent back.
            List<SettingInfo> saveSettingInfoList = settingInfoList.Where(i => i.IsNew && settingNameList.Exists(
                j => LibraryMigrator.Contracts.Utils.IsSameText(j, i.Name))).ToList();
            if (!saveSettingInfoList.Any())
            {
                return;
            }

            IEDMS_DictionaryWideString nameValueCollection = ServerHelper.GetEDesignDataServer().CreateDictionaryWideString();
            foreach (SettingInfo settingInfo in saveSettingInfoList)
            {
                nameValueCollection.NewPair(settingInfo.Name, settingInfo.Index.ToString(), out _);
            }

            // The last index is sent only when it rises above the known base, so the stored value
            // never goes down.
            int lastLibraryIndex = saveSettingInfoList.Select(i => i.Index).Max();
            bool saveLastLibraryIndex = (lastLibraryIndex > this.baseLastLibraryIndex);
            if (saveLastLibraryIndex)
            {
                nameValueCollection.NewPair(ParamNameLastLibraryIndex, lastLibraryIndex.ToString(), out _);
            }

            // The base is raised only after the server accepts the write. Entries keep IsNew, so a
            // later save for the same libraries sends them again.
            if (this.settingsService.SetSettings(nameValueCollection, out string _))
            {
                if (saveLastLibraryIndex)
                {
                    this.baseLastLibraryIndex = lastLibraryIndex;
                }
            }
        }

        public void LoadSettings(List<string> libraryNameList)
        {
            if (settingsService == null)
            {
                return;
            }

            // Names that are empty or already in the list are skipped, which keeps the list free
            // of duplicate keys.
            ADWideStrings settingNames = new ADWideStrings();
            foreach (string libraryName in libraryNameList)
            {
                if (!string.IsNullOrEmpty(libraryName) && FindSettingInfo(libraryName) == null)
                {
                    string settingName = FormatParamNameLibraryIndex(libraryName);
                    settingNames.Add(settingName);
                }
            }

            if (settingNames.GetCount() == 0)
            {
                return;
            }

            if (this.settingsService.GetSettings(settingNames, out IEDMS_DictionaryWideString nameValuePairs, out _))
            {
                foreach (IEDMS_PairWideString libraryNameValue in nameValuePairs.GetEnumerable<IEDMS_PairWideString>().ToList())
                {
                    // Values that do not parse as integers are ignored, and the key is kept
                    // exactly as the server returned it.
                    if (int.TryParse(libraryNameValue.GetValue(), out int libraryIndex))
                    {
                        settingInfoList.Add(new SettingInfo(libraryNameValue.GetKey(), libraryIndex, isNew: false));
                    }
                }
            }
        }

        private SettingInfo FindSettingInfo(string libraryName)
        {
            string settingName = FormatParamNameLibraryIndex(libraryName);
            return settingInfoList.FirstOrDefault(i => LibraryMigrator.Contracts.Utils.IsSameText(i.Name, settingName));
        }

        /// <summary>
        /// Empty names give an empty key. A name longer than 40 characters is upper-cased and
        /// hashed, so its key is the prefix followed by the hash.
        /// </summary>
        private string FormatParamNameLibraryIndex(string libraryName)
        {
            if (string.IsNullOrEmpty(libraryName))
            {
                return string.Empty;
            }

            string normalizedLibraryName = libraryName.Length <= MaxLibraryNameLength ? libraryName : DXP.Utils.GetStringMD5Hash(libraryName.ToUpper());
            return string.Format(ParamNameLibraryIndex, normalizedLibraryName);
        }

        /// <summary>
        /// An empty value counts as not found, just as a failed read does.
        /// </summary>
        private bool GetSettingValueFromServer(string name, out string value)
        {
            return settingsService.GetSetting(name, out value, out string error) && !string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// One setting key with its index; IsNew marks entries allocated in memory and not loaded
        /// from the server.
        /// </summary>
        class SettingInfo
        {
            public string Name { get; }
            public int Index { get; }
            public bool IsNew { get; }

            public SettingInfo(string name, int index, bool isNew)
            {
                this.Name = name;
                this.Index = index;
                this.IsNew = isNew;
            }
        }
    }
}
