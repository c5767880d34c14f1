/*
 * Carries the template folder and the template source preference of WsmPrefs between the
 * preference store and an export ini file or, for earlier installs, a registry key. SaveToIniFile
 * writes both values under "Workspace Preferences", and all three loaders run LoadFromIniFile with
 * that section. On load, a stored folder under the passed documents install path is replaced by
 * the default template path. An existing folder is kept, and anything else leaves the current
 * folder unchanged. Each loader supplies its own install path: the caller's for exported files,
 * the previous install's documents folder for migration, and an empty one for pre-R10 settings,
 * which turns the replacement off.
 */
using System.IO;

using Melnotro.Dxp.Classes;
using Melnotro.Edp.Classes;

using RT_ClientServerInterface;
using RT_CommonInterfaces;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Preferences
{
    /// <summary>
    /// WSMOptionsFormDataManager for the templates preferences
    /// </summary>
    internal class OptionsFormDataManager_Templates : WSMOptionsFormDataManager
    {
        /// <summary>
        /// Export and import file name
        /// </summary>
        private const string FileNameDataManagementTemplates = "DataManagement_Templates.ini";


        /// <summary>
        /// 'Constructor'
        /// </summary>
        public OptionsFormDataManager_Templates()
        {
        }

        #region Settings file management

        private string GetIniFileName()
        {
            return Path.Combine( DXP.GlobalVars.ClientAPI.SpecialFolder_ExportPreferences(), FileNameDataManagementTemplates );
        }

        private void LoadFromIniFile(IOptionsReader aIniFile, string aSection, string defaultDocInstallPath)
        {
            {
                // The key is "Template Path" when present and "Template Path Sch" otherwise, while
                // SaveToIniFile always writes "Template Path".
                string section = "Workspace Preferences";
                string ident = "Template Path";

                // from 9.0 this identifier is renamed and incompatible with previous settings
                if (!aIniFile.ValueExists(section, ident))
                {
                    ident = "Template Path Sch";
                }

                string path;
                // The read falls back to the current unexpanded path, so a missing key feeds that
                // value through GetPathForTemplates; the result is stored only when the helper
                // returns true.
                if (GetPathForTemplates( aIniFile.ReadString( section, ident,
                        WsmPrefsProvider.WsmPrefs.GetTemplatePath_NotExpanded() ),
                    WorkspacePreferencesUtils.DefaultTemplatePath(),
                    out path ))
                {
                    WsmPrefsProvider.WsmPrefs.SetTemplatePath_NotExpanded( path );
                }
            }
            // Read with default 0, so a missing key sets the source to the enum's zero value
            // rather than keeping the current one.
            WsmPrefsProvider.WsmPrefs.SetTemplateSource( (TTemplateSource)aIniFile.ReadInteger( "Workspace Preferences", "Template Source", 0 ));

            bool GetPathForTemplates(string aPath, string defaultPath, out string outPath)
            {
                // The prefix match ignores case: with defaultDocInstallPath C:\Docs, a stored
                // C:\docs\Templates becomes defaultPath. An empty install path skips this step, so
                // only the existence test applies.
                if (!string.IsNullOrEmpty(defaultDocInstallPath) && aPath.StartsWith(defaultDocInstallPath, System.StringComparison.OrdinalIgnoreCase))
                {
                    outPath = defaultPath;
                    return true;
                }

                if (Directory.Exists(aPath))
                {
                    outPath = aPath;
                    return true;
                }

                // Returning false makes the caller keep its current template path.
                outPath = string.Empty;
                return false;
            }
        }

        private void SaveToIniFile(IOptionsWriter aIniFile, string aSection)
        {
            aIniFile.WriteString( "Workspace Preferences", "Template Path", WsmPrefsProvider.WsmPrefs.GetTemplatePath_NotExpanded() );
            aIniFile.WriteInteger( "Workspace Preferences", "Template Source", (int)WsmPrefsProvider.WsmPrefs.GetTemplateSource() );
        }

        #endregion Settings file management

        public override void SaveSettingsToFiles(IStrings aSettingsFiles)
        {
            string fileName = GetIniFileName();

            IOptionsWriter iniFile = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsWriter_ForIniFile( fileName );
            SaveToIniFile( iniFile, "Workspace Preferences" );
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
                if (Path.GetFileName(itemName).Equals(FileNameDataManagementTemplates, System.StringComparison.OrdinalIgnoreCase))
                {
                    if (!File.Exists( itemName ))
                        break;

                    IOptionsReader f = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsReader_FromIniFile( itemName );
                    using( f as Disposable )
                    {
                        // The install path goes through DXP.StringUtils.Unnull before it becomes
                        // the prefix for the remapping.
                        LoadFromIniFile( f, "Workspace Preferences", DXP.StringUtils.Unnull(aDocumentsInstallPath) );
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

            registryPath = Path.Combine( registryPath, "WorkspaceManager" );

            IOptionsReader f = DXP.GlobalVars.Client.GetOptionsManager()
                .GetOptionsReader_FromRegistry( registryPath );
            using( f as Disposable )
            {
                // Migration compares the stored path against the previous install's all-users
                // documents folder, so templates kept there map onto the default path.
                string prevPath = SettingsUtils.GetPrevSettings_SpecialFolder_MelnotroAllUserDocuments(aPreviousVersionIndex);

                LoadFromIniFile( f, "Workspace Preferences", prevPath);
            }
        }

        public override void LoadSettingsFromPreR10DXPPrefs(string aRegistryPath, string aExtractedPath)
        {
            string regSection = Path.Combine(aRegistryPath, "WorkspaceManager");
            IOptionsReader f = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsReader_FromRegistry(regSection);
            using (f as Disposable)
            {
                LoadFromIniFile(f, "Workspace Preferences", string.Empty);
            }
        }
    }
}
