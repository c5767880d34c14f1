/*
 * Exports and imports five client transparency preferences, two on/off switches and three integer
 * levels, read and written through DXP.GlobalVars.ClientAPI. The exported file
 * WorkspaceManager_Transparency.ini in the export preferences folder uses the SysPref_Transparency
 * section. The previous-version and pre-R10 loaders instead read the registry key "Client" with
 * the section "Client Preferences". SaveToIniFile and LoadFromIniFile share the Ident constants,
 * and each load falls back to the current value, so a missing key leaves its setting as it is.
 */
using System.IO;

using Melnotro.Dxp.Classes;
using Melnotro.Edp.Classes;

using RT_ClientServerInterface;
using RT_CommonInterfaces;

using static Melnotro.WorkspaceManager.WsmPrefsProvider;

namespace Melnotro.WorkspaceManager.Preferences
{
    /// <summary>
    /// WSMOptionsFormDataManager for transparency settings
    /// </summary>
    internal class OptionsFormDataManager_Transparency : WSMOptionsFormDataManager
    {
        /// <summary>
        /// Export and import file name
        /// </summary>
        private const string FileNameSysPrefTransparency = "WorkspaceManager_Transparency.ini";


        /// <summary>
        /// Ini-file section name
        /// </summary>
        private const string SectionSysPrefTransparency = "SysPref_Transparency";

        /// <summary>
        /// These key names are shared by save and load, and the registry loaders read "Client
        /// Preferences" with the same names. Changing one means values stored under the old name
        /// are no longer found.
        /// </summary>
        private const string IdentAutoTransparency = "Auto Transparent Toolbars";
        private const string IdentDynamicAutoTransparency = "Dynamic Auto Transparency";

        private const string IdentTransparencyHighest = "Highest Transparency";
        private const string IdentTransparencyLowest = "Lowest Transparency";
        private const string IdentTransparencyForce = "Transparency Force";

        /// <summary>
        /// 'Constructor'
        /// </summary>
        public OptionsFormDataManager_Transparency()
        {
        }

        #region Settings file management

        private string GetIniFileName()
        {
            return Path.Combine( DXP.GlobalVars.ClientAPI.SpecialFolder_ExportPreferences(), FileNameSysPrefTransparency );
        }

        private void LoadFromIniFile(IOptionsReader aIniFile, string aSection)
        {
            // Each setter runs right after its read, so the five values are applied one at a time
            // in this order.
            IClientAPI_Interface api = DXP.GlobalVars.ClientAPI;

            api.SetPrefAutoTransparency(aIniFile.ReadBoolean(aSection, IdentAutoTransparency, api.GetPrefAutoTransparency()));
            api.SetPrefDynamicAutoTransparency(aIniFile.ReadBoolean(aSection, IdentDynamicAutoTransparency, api.GetPrefDynamicAutoTransparency()));

            // Levels pass straight from the reader to the setters with no range check here, so
            // whatever integer is stored is applied.
            api.SetPrefTransparencyHighest(aIniFile.ReadInteger(aSection, IdentTransparencyHighest, api.GetPrefTransparencyHighest()));
            api.SetPrefTransparencyLowest(aIniFile.ReadInteger(aSection, IdentTransparencyLowest, api.GetPrefTransparencyLowest()));
            api.SetPrefTransparencyForce(aIniFile.ReadInteger(aSection, IdentTransparencyForce, api.GetPrefTransparencyForce()));            
        }

        private void SaveToIniFile(IOptionsWriter aIniFile, string aSection)
        {
            IClientAPI_Interface api = DXP.GlobalVars.ClientAPI;

            aIniFile.WriteBoolean(aSection, IdentAutoTransparency, api.GetPrefAutoTransparency());
            aIniFile.WriteBoolean(aSection, IdentDynamicAutoTransparency, api.GetPrefDynamicAutoTransparency());

            aIniFile.WriteInteger(aSection, IdentTransparencyHighest, api.GetPrefTransparencyHighest());
            aIniFile.WriteInteger(aSection, IdentTransparencyLowest, api.GetPrefTransparencyLowest());
            aIniFile.WriteInteger(aSection, IdentTransparencyForce, api.GetPrefTransparencyForce());
        }

        #endregion Settings file management

        /// <summary>
        /// Writes the five values and flushes, then lists the file only if it exists on disk.
        /// </summary>
        public override void SaveSettingsToFiles(IStrings aSettingsFiles)
        {
            string fileName = GetIniFileName();

            IOptionsWriter iniFile = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsWriter_ForIniFile( fileName );
            SaveToIniFile( iniFile, SectionSysPrefTransparency );
            iniFile.Flush();

            if (System.IO.File.Exists(fileName))
            {
                aSettingsFiles.Add(fileName);  // only if exists!
            }
        }

        /// -------------------------------------------------------------------------------------------
        public override void LoadSettingsFromFiles(IStrings aSettingsFiles, string aDocumentsInstallPath)
        {
            for (int i = 0, count = aSettingsFiles.GetCount(); i < count; i++)
            {
                string itemName = aSettingsFiles.GetItem(i);
                // Matches by file name alone, ignoring case; a matching entry whose file is
                // missing ends the search without loading anything.
                if (Path.GetFileName(itemName).Equals(FileNameSysPrefTransparency, System.StringComparison.OrdinalIgnoreCase))
                {
                    if ( !File.Exists(itemName) )
                        break;

                    IOptionsReader f = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsReader_FromIniFile( itemName );
                    using( f as Disposable )
                    {
                        LoadFromIniFile( f, SectionSysPrefTransparency );
                    }

                    break; // any import file name should occur only one time in the list --> we can return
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
            if (string.IsNullOrEmpty( registryPath ))
                return;

            // Unlike the export file, these values come from the Client subkey of the previous
            // install and its "Client Preferences" section.
            registryPath = Path.Combine( registryPath, "Client" );

            IOptionsReader f = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsReader_FromRegistry( registryPath );
            using( f as Disposable )
            {
                LoadFromIniFile( f, "Client Preferences" );
            }
        }

        /// <summary>
        /// Same source layout as the previous-version loader, rooted at aRegistryPath.
        /// </summary>
        public override void LoadSettingsFromPreR10DXPPrefs(string aRegistryPath, string aExtractedPath)
        {
            string regSection = Path.Combine(aRegistryPath, "Client");
            IOptionsReader f = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsReader_FromRegistry(regSection);
            using (f as Disposable)
            {
                LoadFromIniFile(f, "Client Preferences");
            }
        }
    }
}
