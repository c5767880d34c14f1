/*
 * Moves the project panel preferences held by WsmPrefs between the preference store and an options
 * reader or writer. The store is an ini file in the export preferences folder, or a registry key
 * for earlier installs. SaveToIniFile and LoadFromIniFile mirror each other key by key, and all
 * four public entry points run them with the section "Workspace Preferences". Each single-choice
 * setting is stored as one boolean per option, and each flag set as one boolean per flag. Every
 * read passes the current value as its default, so a source holding none of the keys leaves the
 * preferences as they were.
 */
using System.IO;

using Melnotro.Dxp.Classes;
using Melnotro.Edp.Classes;

using RT_ClientServerInterface;
using RT_CommonInterfaces;
using RT_Workspace;

using static Melnotro.WorkspaceManager.WsmPrefsProvider;

namespace Melnotro.WorkspaceManager.Preferences
{
    /// <summary>
    /// WSMOptionsFormDataManager for the project panel preferences
    /// </summary>
    internal class OptionsFormDataManager_ProjectPanel : WSMOptionsFormDataManager
    {
        /// <summary>
        /// Export and import file name
        /// </summary>
        private const string FileNameSysPrefProjectPanel = "System_ProjectPanel.ini";

        public OptionsFormDataManager_ProjectPanel()
        {
        }

        #region Settings file management

        /// <summary>
        /// Joins the export preferences folder with System_ProjectPanel.ini; SaveSettingsToFiles
        /// writes there, while LoadSettingsFromFiles takes its path from the list it is given.
        /// </summary>
        private string GetIniFileName()
        {
            return Path.Combine( DXP.GlobalVars.ClientAPI.SpecialFolder_ExportPreferences(), FileNameSysPrefProjectPanel );
        }

        /// <summary>
        /// Reads each key of aSection into WsmPrefs, falling back to the value already in force.
        /// The grouping, sorting and expanding blocks use independent ifs rather than else-if, so
        /// when several of their keys read true, the last one checked wins.
        /// </summary>
        private void LoadFromIniFile(IOptionsReader aIniFile, string aSection)
        {
            // Path Information is a WsmPrefs flag outside IProjectPanelPreferences, but it travels
            // in the same section.
            WsmPrefs.SetPathInformation(aIniFile.ReadBoolean(aSection, "Path Information", WsmPrefs.GetPathInformation()));

            IProjectPanelPreferences projectPanelPreferences = WsmPrefs.GetProjectPanelPreferences();

            TProjectPanelGrouping grouping = projectPanelPreferences.GetGrouping();
            // Defaults compare against grouping as captured before any set, so an absent key reads
            // true only for the original choice. Example: with the original ppgByType and a file
            // holding only "PRP Group None"=true, the first check sets ppgNone. The absent "PRP
            // Group By Type" key then defaults to true and sets ppgByType back.
            if ( aIniFile.ReadBoolean(aSection, "PRP Group None", grouping == TProjectPanelGrouping.ppgNone))
            projectPanelPreferences.SetGrouping(TProjectPanelGrouping.ppgNone);
            if ( aIniFile.ReadBoolean(aSection, "PRP Group By Type", grouping == TProjectPanelGrouping.ppgByType))
            projectPanelPreferences.SetGrouping(TProjectPanelGrouping.ppgByType);
            if ( aIniFile.ReadBoolean(aSection, "PRP Group By Class", grouping == TProjectPanelGrouping.ppgByClass))
            projectPanelPreferences.SetGrouping(TProjectPanelGrouping.ppgByClass);

            // Sorting follows the grouping pattern: the last key that reads true wins, and if all
            // four read false the sorting is left unchanged.
            TProjectPanelSorting sorting = projectPanelPreferences.GetSorting();
            if ( aIniFile.ReadBoolean(aSection, "PRP Sort By Name", sorting == TProjectPanelSorting.ppsByName))
            projectPanelPreferences.SetSorting(TProjectPanelSorting.ppsByName);
            if ( aIniFile.ReadBoolean(aSection, "PRP Sort By Order", sorting == TProjectPanelSorting.ppsByOrder))
            projectPanelPreferences.SetSorting(TProjectPanelSorting.ppsByOrder);
            if ( aIniFile.ReadBoolean(aSection, "PRP Sort By Status", sorting == TProjectPanelSorting.ppsByStatus))
            projectPanelPreferences.SetSorting(TProjectPanelSorting.ppsByStatus);
            if ( aIniFile.ReadBoolean(aSection, "PRP Sort By VCS Status", sorting == TProjectPanelSorting.ppsByVCSStatus))
            projectPanelPreferences.SetSorting(TProjectPanelSorting.ppsByVCSStatus);

            projectPanelPreferences.SetSortAscending(aIniFile.ReadBoolean(aSection, "PRP Sort Ascending", projectPanelPreferences.GetSortAscending()));

            // Each display flag is set or cleared explicitly from its key, so a false in the file
            // removes a flag that is currently on. The edited showFlags value is handed back once,
            // through SetShowFlags after the last flag.
            TProjectPanelShowFlags showFlags = projectPanelPreferences.GetShowFlags();
            if (aIniFile.ReadBoolean(aSection, "PRP Show Status", showFlags.ContainsValue(TProjectPanelShowFlagsValues.ppsfStatus)))
                showFlags.Set(TProjectPanelShowFlagsValues.ppsfStatus);
            else
                showFlags.Unset(TProjectPanelShowFlagsValues.ppsfStatus);

            if (aIniFile.ReadBoolean(aSection, "PRP Show Position", showFlags.ContainsValue(TProjectPanelShowFlagsValues.ppsfPosition)))
                showFlags.Set(TProjectPanelShowFlagsValues.ppsfPosition);
            else
                showFlags.Unset(TProjectPanelShowFlagsValues.ppsfPosition);

            if (aIniFile.ReadBoolean(aSection, "PRP Show Grid", showFlags.ContainsValue(TProjectPanelShowFlagsValues.ppsfGrid)))
                showFlags.Set(TProjectPanelShowFlagsValues.ppsfGrid);
            else
                showFlags.Unset(TProjectPanelShowFlagsValues.ppsfGrid);

            if (aIniFile.ReadBoolean(aSection, "PRP Show VCS Status", showFlags.ContainsValue(TProjectPanelShowFlagsValues.ppsfVCSStatus)))
                showFlags.Set(TProjectPanelShowFlagsValues.ppsfVCSStatus);
            else
                showFlags.Unset(TProjectPanelShowFlagsValues.ppsfVCSStatus);

            if (aIniFile.ReadBoolean(aSection, "PRP Show Automatic Sheet Numbering", showFlags.ContainsValue(TProjectPanelShowFlagsValues.ppsfSheetNumbers)))
                showFlags.Set(TProjectPanelShowFlagsValues.ppsfSheetNumbers);
            else
                showFlags.Unset(TProjectPanelShowFlagsValues.ppsfSheetNumbers);

            if (aIniFile.ReadBoolean(aSection, "PRP Show Components And Nets", showFlags.ContainsValue(TProjectPanelShowFlagsValues.ppsfComponentsAndNets)))
                showFlags.Set(TProjectPanelShowFlagsValues.ppsfComponentsAndNets);
            else
                showFlags.Unset(TProjectPanelShowFlagsValues.ppsfComponentsAndNets);

            projectPanelPreferences.SetShowFlags(showFlags);

            TProjectPanelClickAction action = projectPanelPreferences.GetClickAction();
            // Unlike the other choices, this is an else-if chain, so "PRP One Click Open" wins
            // over Activate. When both read false, the action becomes ppcaNone, which is how
            // SaveToIniFile encodes None, since it writes no key for it.
            if ( aIniFile.ReadBoolean(aSection, "PRP One Click Open", action == TProjectPanelClickAction.ppcaOpen ))
            projectPanelPreferences.SetClickAction(TProjectPanelClickAction.ppcaOpen);
            else if ( aIniFile.ReadBoolean(aSection, "PRP One Click Activate", action == TProjectPanelClickAction.ppcaActivate))
                projectPanelPreferences.SetClickAction(TProjectPanelClickAction.ppcaActivate);
            else
                projectPanelPreferences.SetClickAction(TProjectPanelClickAction.ppcaNone);

            // Expanding uses the grouping pattern; with all four keys false, expanding stays as it
            // was.
            TProjectPanelExpanding expanding = projectPanelPreferences.GetExpanding();
            if ( aIniFile.ReadBoolean(aSection, "PRP Expand None", expanding == TProjectPanelExpanding.ppxNone))
            projectPanelPreferences.SetExpanding(TProjectPanelExpanding.ppxNone);
            if ( aIniFile.ReadBoolean(aSection, "PRP Expand One Level", expanding == TProjectPanelExpanding.ppxOneLevel))
            projectPanelPreferences.SetExpanding(TProjectPanelExpanding.ppxOneLevel);
            if ( aIniFile.ReadBoolean(aSection, "PRP Expand Source", expanding == TProjectPanelExpanding.ppxSource))
            projectPanelPreferences.SetExpanding(TProjectPanelExpanding.ppxSource);
            if ( aIniFile.ReadBoolean(aSection, "PRP Expand All", expanding == TProjectPanelExpanding.ppxAll))
            projectPanelPreferences.SetExpanding(TProjectPanelExpanding.ppxAll);

            // Structure flags work like the show flags: each is set or cleared from its key, and
            // the whole set is applied once by SetShowStructure.
            TProjectPanelShowStructure showStructure = projectPanelPreferences.GetShowStructure();
            if (aIniFile.ReadBoolean(aSection, "PRP Show Project Structure", showStructure.ContainsValue(TProjectPanelShowStructureValues.ppssProject)))
                showStructure.Set(TProjectPanelShowStructureValues.ppssProject);
            else
                showStructure.Unset(TProjectPanelShowStructureValues.ppssProject);

            if (aIniFile.ReadBoolean(aSection, "PRP Show Document Structure", showStructure.ContainsValue(TProjectPanelShowStructureValues.ppssDocument)))
                showStructure.Set(TProjectPanelShowStructureValues.ppssDocument);
            else
                showStructure.Unset(TProjectPanelShowStructureValues.ppssDocument);

            if (aIniFile.ReadBoolean(aSection, "PRP Show Schematic Documents", showStructure.ContainsValue(TProjectPanelShowStructureValues.ppssSchDocument)))
                showStructure.Set(TProjectPanelShowStructureValues.ppssSchDocument);
            else
                showStructure.Unset(TProjectPanelShowStructureValues.ppssSchDocument);

            if (aIniFile.ReadBoolean(aSection, "PRP Show Sheet Symbols", showStructure.ContainsValue(TProjectPanelShowStructureValues.ppssSymbol)))
                showStructure.Set(TProjectPanelShowStructureValues.ppssSymbol);
            else
                showStructure.Unset(TProjectPanelShowStructureValues.ppssSymbol);

            if (aIniFile.ReadBoolean(aSection, "PRP Show Components", showStructure.ContainsValue(TProjectPanelShowStructureValues.ppssComponent)))
                showStructure.Set(TProjectPanelShowStructureValues.ppssComponent);
            else
                showStructure.Unset(TProjectPanelShowStructureValues.ppssComponent);
            projectPanelPreferences.SetShowStructure(showStructure);

            // decode from string
            if(WorkspacePreferencesUtils.StringToProjectPanelComponentsGrouping(
                aIniFile.ReadString("Workspace Preferences", "Components Group By", WorkspacePreferencesUtils.ProjectPanelComponentsGroupByStrings[(int)projectPanelPreferences.GetComponentsGrouping()]),
                out TProjectPanelComponentsGrouping componentsGrouping))
            {                
                // The grouping is applied only when the stored text converts; otherwise the
                // current grouping stays. The default text is ProjectPanelComponentsGroupByStrings
                // indexed by the enum's integer value, so that array needs one entry per enum
                // value in enum order. The key is read from the fixed "Workspace Preferences"
                // section, which is the aSection every caller in this file passes.
                projectPanelPreferences.SetComponentsGrouping(componentsGrouping);
            }
        }

        /// <summary>
        /// Writes the mirror image of LoadFromIniFile: for each single-choice setting exactly one
        /// of its booleans is true. The exception is the click action, where ppcaNone leaves both
        /// of its booleans false.
        /// </summary>
        private void SaveToIniFile(IOptionsWriter aIniFile, string aSection)
        {
            aIniFile.WriteBoolean(aSection, "Path Information", WsmPrefs.GetPathInformation());

            IProjectPanelPreferences projectPanelPreferences = WsmPrefs.GetProjectPanelPreferences();

            TProjectPanelGrouping grouping = projectPanelPreferences.GetGrouping();
            aIniFile.WriteBoolean( aSection, "PRP Group None", grouping == TProjectPanelGrouping.ppgNone);
            aIniFile.WriteBoolean( aSection, "PRP Group By Type", grouping == TProjectPanelGrouping.ppgByType);
            aIniFile.WriteBoolean( aSection, "PRP Group By Class", grouping == TProjectPanelGrouping.ppgByClass);

            TProjectPanelSorting sorting = projectPanelPreferences.GetSorting();
            aIniFile.WriteBoolean( aSection, "PRP Sort By Name", sorting == TProjectPanelSorting.ppsByName);
            aIniFile.WriteBoolean( aSection, "PRP Sort By Order", sorting == TProjectPanelSorting.ppsByOrder);
            aIniFile.WriteBoolean( aSection, "PRP Sort By Status", sorting == TProjectPanelSorting.ppsByStatus);
            aIniFile.WriteBoolean( aSection, "PRP Sort By VCS Status", sorting == TProjectPanelSorting.ppsByVCSStatus);

            aIniFile.WriteBoolean( aSection, "PRP Sort Ascending", projectPanelPreferences.GetSortAscending());

            TProjectPanelShowFlags showFlags = projectPanelPreferences.GetShowFlags();
            aIniFile.WriteBoolean( aSection, "PRP Show Status", showFlags.ContainsValue(TProjectPanelShowFlagsValues.ppsfStatus));
            aIniFile.WriteBoolean( aSection, "PRP Show Position", showFlags.ContainsValue(TProjectPanelShowFlagsValues.ppsfPosition));
            aIniFile.WriteBoolean( aSection, "PRP Show Grid", showFlags.ContainsValue(TProjectPanelShowFlagsValues.ppsfGrid));
            aIniFile.WriteBoolean( aSection, "PRP Show VCS Status", showFlags.ContainsValue(TProjectPanelShowFlagsValues.ppsfVCSStatus));
            aIniFile.WriteBoolean( aSection, "PRP Show Automatic Sheet Numbering", showFlags.ContainsValue(TProjectPanelShowFlagsValues.ppsfSheetNumbers));
            aIniFile.WriteBoolean( aSection, "PRP Show Components And Nets", showFlags.ContainsValue(TProjectPanelShowFlagsValues.ppsfComponentsAndNets));

            TProjectPanelClickAction action = projectPanelPreferences.GetClickAction();
            aIniFile.WriteBoolean( aSection, "PRP One Click Open", action == TProjectPanelClickAction.ppcaOpen);
            aIniFile.WriteBoolean( aSection, "PRP One Click Activate", action == TProjectPanelClickAction.ppcaActivate);

            TProjectPanelExpanding expanding = projectPanelPreferences.GetExpanding();
            aIniFile.WriteBoolean( aSection, "PRP Expand None", expanding == TProjectPanelExpanding.ppxNone);
            aIniFile.WriteBoolean( aSection, "PRP Expand One Level", expanding == TProjectPanelExpanding.ppxOneLevel);
            aIniFile.WriteBoolean( aSection, "PRP Expand Source", expanding == TProjectPanelExpanding.ppxSource);
            aIniFile.WriteBoolean( aSection, "PRP Expand All", expanding == TProjectPanelExpanding.ppxAll);

            TProjectPanelShowStructure showStructure = projectPanelPreferences.GetShowStructure();
            aIniFile.WriteBoolean( aSection, "PRP Show Project Structure", showStructure.ContainsValue(TProjectPanelShowStructureValues.ppssProject));
            aIniFile.WriteBoolean( aSection, "PRP Show Document Structure", showStructure.ContainsValue(TProjectPanelShowStructureValues.ppssDocument));
            aIniFile.WriteBoolean( aSection, "PRP Show Schematic Documents", showStructure.ContainsValue(TProjectPanelShowStructureValues.ppssSchDocument));
            aIniFile.WriteBoolean( aSection, "PRP Show Sheet Symbols", showStructure.ContainsValue(TProjectPanelShowStructureValues.ppssSymbol));
            aIniFile.WriteBoolean( aSection, "PRP Show Components", showStructure.ContainsValue(TProjectPanelShowStructureValues.ppssComponent));

            // encode in readable string
            aIniFile.WriteString( aSection, "Components Group By", WorkspacePreferencesUtils.ProjectPanelComponentsGroupByStrings[(int)projectPanelPreferences.GetComponentsGrouping()]);
        }

        #endregion Settings file management

        /// <summary>
        /// Flush runs before the existence check, so the check sees what this save wrote. The path
        /// is added to aSettingsFiles only when the file is really there.
        /// </summary>
        public override void SaveSettingsToFiles(IStrings aSettingsFiles)
        {
            string fileName = GetIniFileName();

            IOptionsWriter iniFile = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsWriter_ForIniFile( fileName );
            SaveToIniFile( iniFile, "Workspace Preferences" );  // "System_ProjectPanel.ini" (SectionSysPref)
            iniFile.Flush();

            if (System.IO.File.Exists(fileName))
            {
                aSettingsFiles.Add(fileName);  // only if exists!
            }
        }

        /// -------------------------------------------------------------------------------------------
        public override void LoadSettingsFromFiles(IStrings aSettingsFiles, string aDocumentsInstallPath)
        {
            // Picks the first entry whose file name matches System_ProjectPanel.ini, ignoring
            // folder and letter case. If that file doesn't exist, the search stops without
            // loading, and later entries are never looked at.
            for (int i = 0, count = aSettingsFiles.GetCount(); i < count; i++)
            {
                string itemName = aSettingsFiles.GetItem(i);
                if (Path.GetFileName(itemName).Equals(FileNameSysPrefProjectPanel, System.StringComparison.OrdinalIgnoreCase))
                {
                    if (!File.Exists( itemName ))
                        break;

                    // The reader is disposed through the as-cast; if it isn't a Disposable, the
                    // using statement receives null and disposes nothing.
                    IOptionsReader f = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsReader_FromIniFile( itemName );
                    using( f as Disposable )
                    {
                        LoadFromIniFile( f, "Workspace Preferences" );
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
            // Gets the previous install's relative preference key for this index; a null or empty
            // result means there is nothing to migrate, and no preference is touched.
            string registryPath = OptionsManagerUtils.GetPrevSettings_PrefKeyRegRelPath( aPreviousVersionIndex );
            if (string.IsNullOrEmpty( registryPath ))
                return;

            // The project panel values sit under the WorkspaceManager subkey and are read with the
            // same keys and section as the ini file.
            registryPath = Path.Combine( registryPath, "WorkspaceManager" );

            IOptionsReader f = DXP.GlobalVars.Client.GetOptionsManager()
                .GetOptionsReader_FromRegistry( registryPath );
            using( f as Disposable )
            {
                LoadFromIniFile( f, "Workspace Preferences" );
            }
        }

        public override void LoadSettingsFromPreR10DXPPrefs(string aRegistryPath, string aExtractedPath)
        {
            // Same registry layout as LoadSettingsFromPreviousVersion, but rooted at the given
            // aRegistryPath.
            string regSection = Path.Combine(aRegistryPath, "WorkspaceManager");
            IOptionsReader f = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsReader_FromRegistry(regSection);
            using (f as Disposable)
            {
                LoadFromIniFile(f, "Workspace Preferences");
            }
        }
    }
}
