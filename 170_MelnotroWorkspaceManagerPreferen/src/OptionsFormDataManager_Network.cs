/*
 * Moves the user's allowed network areas between the system preferences and an options reader or
 * writer. NetworkUtils converts the areas to and from a single string. Export writes one INI file
 * under SysPref_Network. Import reads that string back either from the file or from the Client key
 * of a previous version's registry, and accepts either of two key names.
 */
using Melnotro;
using Melnotro.Dxp.Classes;
using Melnotro.Workspace.Core;
using DXP;
using RT_ClientServerInterface;
using RT_CommonInterfaces;
using RT_NetworkActivityMonitor.Common;

using System;
using System.IO;

namespace Melnotro.WorkspaceManager.Preferences
{
    internal class OptionsFormDataManager_Network : WSMOptionsFormDataManager
    {
        #region Constants

        private const string FileNameSysPrefNetwork = "WorkspaceManager_Network.ini";
        private const string SectionSysPrefNetwork  = "SysPref_Network";

        /// <summary>
        /// The only key SaveToIniFile writes; loading also accepts AllowedNetworkActivity.
        /// </summary>
        private const string IdentAllowedNetworkActivities = "Allowed Network Activities";

        #endregion

        #region Constructor

        public OptionsFormDataManager_Network() { }

        #endregion

        #region Details

        private static string GetIniFileName()
        {
            return Path.Combine(GlobalVars.ClientAPI.SpecialFolder_ExportPreferences(), FileNameSysPrefNetwork);
        }

        /// <summary>
        /// String form of the current areas, used both as the exported value and as the read
        /// fallback.
        /// </summary>
        private static string GetCurrentNetworkAreasString()
        {
            return NetworkUtils.AllowedNetworkAreasToString(GlobalVars.ClientAPI.GetSystemPreferences().GetUserAllowedNetworkAreas());
        }

        private static void LoadFromIniFile(IOptionsReader aIniFile, string aSection)
        {
            // Checks that the key exists first, so a missing key leaves the system preferences
            // untouched. It reports whether the key was found so the caller can try the other
            // name.
            bool TryToLoadFromSection(string aIdent)
            {
                bool ident_exists = aIniFile.ValueExists(aSection, aIdent);
                if (ident_exists)
                {
                    // ValueExists has already confirmed the key, so the read string is parsed and
                    // applied to the system preferences at once.
                    TAllowedNetworkAreas areasData = NetworkUtils.StringToAllowedNetworkAreas(aIniFile.ReadString(aSection, aIdent, OptionsFormDataManager_Network.GetCurrentNetworkAreasString()));
                    GlobalVars.ClientAPI.GetSystemPreferences().SetUserAllowedNetworkAreas(areasData);
                }
                return ident_exists;
            };

            // AllowedNetworkActivity is tried first and wins when both keys exist. The spaced name
            // is read only when that key is absent, and if neither exists nothing changes.
            if (!TryToLoadFromSection("AllowedNetworkActivity"))
                TryToLoadFromSection(OptionsFormDataManager_Network.IdentAllowedNetworkActivities);
        }

        private static void SaveToIniFile(IOptionsWriter aIniFile, string aSection)
        {
            aIniFile.WriteString(aSection, Preferences.OptionsFormDataManager_Network.IdentAllowedNetworkActivities, GetCurrentNetworkAreasString());
        }

        #endregion

        #region IOptionsFormDataManager implementation

        public override void SaveSettingsToFiles(IStrings aSettingsFiles)
        {
            // Save to the [Export Preferences]/WorkspaceManager_Network.ini
            string wkFName = GetIniFileName();
            IOptionsWriter rfNetwork = GlobalVars.Client.GetOptionsManager().GetOptionsWriter_ForIniFile(wkFName);

            SaveToIniFile(rfNetwork, SectionSysPrefNetwork);
            rfNetwork.Flush();
            // The file is listed only when it exists after flushing.
            if (File.Exists(wkFName))
            {
                aSettingsFiles.Add(wkFName);
            }

        }

        public override void LoadSettingsFromFiles(IStrings aSettingsFiles, string aDocumentsInstallPath)
        {
            int count = aSettingsFiles.GetCount();

            for (int i = 0; i < count; i++)
            {
                string fileName = aSettingsFiles.GetItem(i);

                if (string.Equals(Path.GetFileName(fileName), FileNameSysPrefNetwork, StringComparison.OrdinalIgnoreCase))
                {
                    // Stops at the first entry with the matching file name; if that file is
                    // missing, nothing is loaded.
                    if (!File.Exists(fileName))
                        break; //Ini file doesn't exist in the exported package

                    //Load the imported ini file
                    IOptionsReader iniFile = GlobalVars.Client
                        .GetOptionsManager()
                        .GetOptionsReader_FromIniFile(fileName);
                    using (iniFile as Disposable)
                    {
                        //Network preferences
                        OptionsFormDataManager_Network.LoadFromIniFile(iniFile, SectionSysPrefNetwork);
                    }

                    break;
                }
            }

        }

        public override void LoadSettingsFromPreviousVersion(int aPreviousVersionIndex)
        {
            string network_keyRegRelPath = OptionsManagerUtils.GetPrevSettings_PrefKeyRegRelPath(aPreviousVersionIndex);
            // An empty registry path means the previous version has nothing to import.
            if (string.IsNullOrEmpty(network_keyRegRelPath))
                return;
            network_keyRegRelPath = Path.Combine(network_keyRegRelPath, "Client");

            // Previous versions store the value in the Client key under Client Preferences, and it
            // is read with the same two-name fallback.
            const string sectionSysPrefNetwork = "Client Preferences";
            IOptionsReader regFile = GlobalVars.Client.GetOptionsManager().GetOptionsReader_FromRegistry(network_keyRegRelPath);
            using (regFile as Disposable)
            {
                OptionsFormDataManager_Network.LoadFromIniFile(regFile, sectionSysPrefNetwork);
            }

        }

        #endregion
    }
}
