/*
 * Copies the workspace navigation preferences between the live preference store and an options
 * reader or writer. These cover highlight methods, displayed object kinds, cross-select options,
 * zoom precision and the SCH physical-view dim level. LoadFromIniFile and SaveToIniFile mirror
 * each other: both build three sub-section names from a base section and use the same keys, so a
 * key added to one must be added to the other. The public overrides only choose the source or
 * target. That is either an INI file in the export-preferences folder under SysPref_Navigation, or
 * the WorkspaceManager registry key under Workspace Preferences for older settings. The dim level
 * belongs to the SCH server, which is started on demand and skipped if it is unavailable.
 */
using Melnotro.Dxp.Classes;
using Melnotro.Workspace.Core;
using DXP;
using RT_ClientServerInterface;
using RT_CommonInterfaces;

using System;
using System.IO;

namespace Melnotro.WorkspaceManager.Preferences
{
    internal class OptionsFormDataManager_Navigation : WSMOptionsFormDataManager
    {
        /// <summary>
        /// The file name is matched against the import list by name only; the section name is the
        /// base that all three sub-sections are built from.
        /// </summary>
        private const string FileNameSysPrefNavigation = "WorkspaceManager_Navigation.ini";
        private const string SectionSysPrefNavigation  = "SysPref_Navigation";

        public OptionsFormDataManager_Navigation() { }

        /// <summary>
        /// Returns whether SCH.GlobalVars.SchServer can be used, and calls StartServer only while
        /// it is still null. Load and save skip only the dim level when this returns false, so all
        /// other preferences are still processed.
        /// </summary>
        private static bool EnsureSchServerStarted()
        {
            // this function is to strictly guard use of SCH.GlobalVars.SchServer
            if (SCH.GlobalVars.SchServer == null)
                GlobalVars.Client.StartServer("SCH");
            return (SCH.GlobalVars.SchServer != null);
        }

        /// <summary>
        /// Fixed path in the export-preferences folder, so every save overwrites the same file.
        /// </summary>
        private string GetIniFileName()
        {
            return Path.Combine(GlobalVars.ClientAPI.SpecialFolder_ExportPreferences(), FileNameSysPrefNavigation);
        }

        /// <summary>
        /// Every value is read with the current preference as its fallback, so keys missing from
        /// the source leave those preferences as they are rather than resetting them.
        /// </summary>
        private void LoadFromIniFile(IOptionsReader aIniFile, string aSection)
        {

            #region HighlightMethod

            // Sub-sections are joined with a backslash. With the export section this gives
            // SysPref_Navigation\HighlightMethod, and with the registry section it gives Workspace
            // Preferences\HighlightMethod.
            string wkFName_HighlightMethod = aSection + "\\HighlightMethod";
            string wkFName_DisplayedObject = aSection + "\\DisplayedObject";
            string wkFName_CrossSelectMode = aSection + "\\CrossSelectMode";

            // HighlightMethod

            RT_Workspace.THighlightMethodSet tmpHighlightMethod = WsmPrefs.GetHighlightMethodSet();

            // Each flag is set or removed on a copy of the current highlight set. For example, a
            // Zoom value read as false clears eHighlight_Zoom even if it was on, while a missing
            // Zoom key keeps its present state.
            if (aIniFile.ReadBoolean(wkFName_HighlightMethod, "Zoom", tmpHighlightMethod.ContainsValue(RT_Workspace.THighlightMethod.eHighlight_Zoom)))
                tmpHighlightMethod.Set(RT_Workspace.THighlightMethod.eHighlight_Zoom);
            else
                tmpHighlightMethod.Unset(RT_Workspace.THighlightMethod.eHighlight_Zoom);

            if (aIniFile.ReadBoolean(wkFName_HighlightMethod, "Select", tmpHighlightMethod.ContainsValue(RT_Workspace.THighlightMethod.eHighlight_Select)))
                tmpHighlightMethod.Set(RT_Workspace.THighlightMethod.eHighlight_Select);
            else
                tmpHighlightMethod.Unset(RT_Workspace.THighlightMethod.eHighlight_Select);

            if (aIniFile.ReadBoolean(wkFName_HighlightMethod, "Filter", tmpHighlightMethod.ContainsValue(RT_Workspace.THighlightMethod.eHighlight_Filter)))
                tmpHighlightMethod.Set(RT_Workspace.THighlightMethod.eHighlight_Filter);
            else
                tmpHighlightMethod.Unset(RT_Workspace.THighlightMethod.eHighlight_Filter);

            if (aIniFile.ReadBoolean(wkFName_HighlightMethod, "Graph", tmpHighlightMethod.ContainsValue(RT_Workspace.THighlightMethod.eHighlight_Graph)))
                tmpHighlightMethod.Set(RT_Workspace.THighlightMethod.eHighlight_Graph);
            else
                tmpHighlightMethod.Unset(RT_Workspace.THighlightMethod.eHighlight_Graph);

            // The copy is stored back once, after all four flags have been decided.
            WsmPrefs.SetHighlightMethodSet(tmpHighlightMethod);

            // The power-parts flag and the zoom precision are also read from the HighlightMethod
            // sub-section.
            WsmPrefs.SetHighlightConnectedPowerParts(
                aIniFile.ReadBoolean(wkFName_HighlightMethod, "IncludePower", WsmPrefs.GetHighlightConnectedPowerParts()));

            WsmPrefs.SetZoomPrecision(
                aIniFile.ReadInteger(wkFName_HighlightMethod, "ZoomPrecision", WsmPrefs.GetZoomPrecision()));

            // The dim level is written straight into the SCH server's preferences, with that
            // server's current level as the fallback; WsmPrefs is not involved.
            if (EnsureSchServerStarted())
            {
                // Read DimLevel from old Project specific INI file section
                SCH.GlobalVars.SchServer
                    .GetState_SchPreferences()
                    .Set_PhysicalViewDimLevel(
                        aIniFile.ReadInteger(wkFName_HighlightMethod, "DimLevel",
                        SCH.GlobalVars.SchServer.GetState_SchPreferences().Get_PhysicalViewDimLevel()));
            }

            #endregion

            #region DisplayedObjects

            // DisplayedObject

            RT_Workspace.TWorkspaceObjectIdSet tmpObjectsToDisplay = WsmPrefs.GetObjectsToDisplay();

            // Same set-or-unset pattern for the seven displayed object kinds, applied to a copy of
            // the current object-id set.
            if (aIniFile.ReadBoolean(wkFName_DisplayedObject, "Pin", tmpObjectsToDisplay.ContainsValue(RT_Workspace.TWorkspaceObjectId.eIdPin)))
                tmpObjectsToDisplay.Set(RT_Workspace.TWorkspaceObjectId.eIdPin);
            else
                tmpObjectsToDisplay.Unset(RT_Workspace.TWorkspaceObjectId.eIdPin);

            if (aIniFile.ReadBoolean(wkFName_DisplayedObject, "NetLabel", tmpObjectsToDisplay.ContainsValue(RT_Workspace.TWorkspaceObjectId.eIdNetLabel)))
                tmpObjectsToDisplay.Set(RT_Workspace.TWorkspaceObjectId.eIdNetLabel);
            else
                tmpObjectsToDisplay.Unset(RT_Workspace.TWorkspaceObjectId.eIdNetLabel);

            if (aIniFile.ReadBoolean(wkFName_DisplayedObject, "Port", tmpObjectsToDisplay.ContainsValue(RT_Workspace.TWorkspaceObjectId.eIdPort)))
                tmpObjectsToDisplay.Set(RT_Workspace.TWorkspaceObjectId.eIdPort);
            else
                tmpObjectsToDisplay.Unset(RT_Workspace.TWorkspaceObjectId.eIdPort);

            if (aIniFile.ReadBoolean(wkFName_DisplayedObject, "SheetEntry", tmpObjectsToDisplay.ContainsValue(RT_Workspace.TWorkspaceObjectId.eIdSheetEntry)))
                tmpObjectsToDisplay.Set(RT_Workspace.TWorkspaceObjectId.eIdSheetEntry);
            else
                tmpObjectsToDisplay.Unset(RT_Workspace.TWorkspaceObjectId.eIdSheetEntry);

            if (aIniFile.ReadBoolean(wkFName_DisplayedObject, "CrossSheet", tmpObjectsToDisplay.ContainsValue(RT_Workspace.TWorkspaceObjectId.eIdCrossSheet)))
                tmpObjectsToDisplay.Set(RT_Workspace.TWorkspaceObjectId.eIdCrossSheet);
            else
                tmpObjectsToDisplay.Unset(RT_Workspace.TWorkspaceObjectId.eIdCrossSheet);

            if (aIniFile.ReadBoolean(wkFName_DisplayedObject, "SheetSymbol", tmpObjectsToDisplay.ContainsValue(RT_Workspace.TWorkspaceObjectId.eIdSheetSymbol)))
                tmpObjectsToDisplay.Set(RT_Workspace.TWorkspaceObjectId.eIdSheetSymbol);
            else
                tmpObjectsToDisplay.Unset(RT_Workspace.TWorkspaceObjectId.eIdSheetSymbol);

            if (aIniFile.ReadBoolean(wkFName_DisplayedObject, "Line", tmpObjectsToDisplay.ContainsValue(RT_Workspace.TWorkspaceObjectId.eIdLine)))
                tmpObjectsToDisplay.Set(RT_Workspace.TWorkspaceObjectId.eIdLine);
            else
                tmpObjectsToDisplay.Unset(RT_Workspace.TWorkspaceObjectId.eIdLine);

            // Passed by reference because the setter's signature requires it.
            WsmPrefs.SetObjectsToDisplay(ref tmpObjectsToDisplay);

            #endregion

            #region CrossSelectMode

            // CrossSelectMode
            WsmPrefs.SetCrossSelectMode(
                aIniFile.ReadBoolean(wkFName_HighlightMethod, "CrossSelectMode", WsmPrefs.GetCrossSelectMode()));
            WsmPrefs.SetCrossSelectMasking(
                aIniFile.ReadBoolean(wkFName_HighlightMethod, "CrossSelectMasking", WsmPrefs.GetCrossSelectMasking()));
            WsmPrefs.SetCrossSelectZooming(
                aIniFile.ReadBoolean(wkFName_HighlightMethod, "CrossSelectZooming", WsmPrefs.GetCrossSelectZooming()));
            WsmPrefs.SetCrossSelectReposition(
                aIniFile.ReadBoolean(wkFName_HighlightMethod, "CrossSelectReposition", WsmPrefs.GetCrossSelectReposition()));
            WsmPrefs.SetCrossSelectFocusDocuments(
                aIniFile.ReadBoolean(wkFName_HighlightMethod, "CrossSelectFocusDocuments", WsmPrefs.GetCrossSelectFocusDocuments()));
            // Only the component, net and pin flags come from the CrossSelectMode sub-section. The
            // five flags above, including CrossSelectMode itself, are read from HighlightMethod,
            // and SaveToIniFile keeps the same split.
            WsmPrefs.SetCrossSelectComponents(
                aIniFile.ReadBoolean(wkFName_CrossSelectMode, "CrossSelectComponents", WsmPrefs.GetCrossSelectComponents()));
            WsmPrefs.SetCrossSelectNets(
                aIniFile.ReadBoolean(wkFName_CrossSelectMode, "CrossSelectNets", WsmPrefs.GetCrossSelectNets()));
            WsmPrefs.SetCrossSelectPins(
                aIniFile.ReadBoolean(wkFName_CrossSelectMode, "CrossSelectPins", WsmPrefs.GetCrossSelectPins()));

            #endregion

        }

        /// <summary>
        /// Writes, from the current preferences, every key that LoadFromIniFile reads, into the
        /// same sub-sections.
        /// </summary>
        private void SaveToIniFile(IOptionsWriter aIniFile, string aSection)
        {
            #region HighlightMethod

            string wkFName_HighlightMethod = aSection + "\\HighlightMethod";
            string wkFName_DisplayedObject = aSection + "\\DisplayedObject";
            string wkFName_CrossSelectMode = aSection + "\\CrossSelectMode";

            // HighlightMethod

            RT_Workspace.THighlightMethodSet tmpHighlightMethod = WsmPrefs.GetHighlightMethodSet();

            // Each highlight method is written as its own boolean, true when that method is in the
            // set.
            aIniFile.WriteBoolean(wkFName_HighlightMethod, "Zoom", tmpHighlightMethod.ContainsValue(RT_Workspace.THighlightMethod.eHighlight_Zoom));
            aIniFile.WriteBoolean(wkFName_HighlightMethod, "Select", tmpHighlightMethod.ContainsValue(RT_Workspace.THighlightMethod.eHighlight_Select));
            aIniFile.WriteBoolean(wkFName_HighlightMethod, "Filter", tmpHighlightMethod.ContainsValue(RT_Workspace.THighlightMethod.eHighlight_Filter));
            aIniFile.WriteBoolean(wkFName_HighlightMethod, "Graph", tmpHighlightMethod.ContainsValue(RT_Workspace.THighlightMethod.eHighlight_Graph));
            aIniFile.WriteBoolean(wkFName_HighlightMethod, "IncludePower", WsmPrefs.GetHighlightConnectedPowerParts());
            aIniFile.WriteInteger(wkFName_HighlightMethod, "ZoomPrecision", WsmPrefs.GetZoomPrecision());

            // The DimLevel key is left out entirely when the SCH server is unavailable, so a later
            // load keeps whatever dim level the server has at that time.
            if (EnsureSchServerStarted())
            {
                // Write DimLevel to old Project specific INI file section
                aIniFile.WriteInteger(wkFName_HighlightMethod,
                                      "DimLevel",
                                      SCH.GlobalVars.SchServer.GetState_SchPreferences().Get_PhysicalViewDimLevel());
            }

            #endregion

            #region DisplayedObjects

            // DisplayedObject

            RT_Workspace.TWorkspaceObjectIdSet tmpObjectsToDisplay = WsmPrefs.GetObjectsToDisplay();

            // One boolean per displayed object kind, matching the seven keys read on load.
            aIniFile.WriteBoolean(wkFName_DisplayedObject, "Pin", tmpObjectsToDisplay.ContainsValue(RT_Workspace.TWorkspaceObjectId.eIdPin));
            aIniFile.WriteBoolean(wkFName_DisplayedObject, "NetLabel", tmpObjectsToDisplay.ContainsValue(RT_Workspace.TWorkspaceObjectId.eIdNetLabel));
            aIniFile.WriteBoolean(wkFName_DisplayedObject, "Port", tmpObjectsToDisplay.ContainsValue(RT_Workspace.TWorkspaceObjectId.eIdPort));
            aIniFile.WriteBoolean(wkFName_DisplayedObject, "SheetEntry", tmpObjectsToDisplay.ContainsValue(RT_Workspace.TWorkspaceObjectId.eIdSheetEntry));
            aIniFile.WriteBoolean(wkFName_DisplayedObject, "CrossSheet", tmpObjectsToDisplay.ContainsValue(RT_Workspace.TWorkspaceObjectId.eIdCrossSheet));
            aIniFile.WriteBoolean(wkFName_DisplayedObject, "SheetSymbol", tmpObjectsToDisplay.ContainsValue(RT_Workspace.TWorkspaceObjectId.eIdSheetSymbol));
            aIniFile.WriteBoolean(wkFName_DisplayedObject, "Line", tmpObjectsToDisplay.ContainsValue(RT_Workspace.TWorkspaceObjectId.eIdLine));

            #endregion

            #region CrossSelectMode

            // CrossSelectMode
            aIniFile.WriteBoolean(wkFName_HighlightMethod, "CrossSelectMode", WsmPrefs.GetCrossSelectMode());
            aIniFile.WriteBoolean(wkFName_HighlightMethod, "CrossSelectMasking", WsmPrefs.GetCrossSelectMasking());
            aIniFile.WriteBoolean(wkFName_HighlightMethod, "CrossSelectZooming", WsmPrefs.GetCrossSelectZooming());
            aIniFile.WriteBoolean(wkFName_HighlightMethod, "CrossSelectReposition", WsmPrefs.GetCrossSelectReposition());
            aIniFile.WriteBoolean(wkFName_HighlightMethod, "CrossSelectFocusDocuments", WsmPrefs.GetCrossSelectFocusDocuments());
            // As on load, these three flags go to CrossSelectMode and the other five go to
            // HighlightMethod.
            aIniFile.WriteBoolean(wkFName_CrossSelectMode, "CrossSelectComponents", WsmPrefs.GetCrossSelectComponents());
            aIniFile.WriteBoolean(wkFName_CrossSelectMode, "CrossSelectNets", WsmPrefs.GetCrossSelectNets());
            aIniFile.WriteBoolean(wkFName_CrossSelectMode, "CrossSelectPins", WsmPrefs.GetCrossSelectPins());

            #endregion

        }

        #region IOptionsFormDataManager implementation

        /// <summary>
        /// The file is written and flushed, then listed only if it now exists on disk; a file that
        /// was not created is not reported.
        /// </summary>
        public override void SaveSettingsToFiles(IStrings aSettingsFiles)
        {
            // Save to the [Export Preferences]/WorkspaceManager_Navigation.ini
            string wkFName = this.GetIniFileName();
            IOptionsWriter rfWorkspace = GlobalVars.Client.GetOptionsManager().GetOptionsWriter_ForIniFile(wkFName);

            this.SaveToIniFile(rfWorkspace, SectionSysPrefNavigation);
            rfWorkspace.Flush();
            if (File.Exists(wkFName))
            {
                aSettingsFiles.Add(wkFName);
            }

        }

        public override void LoadSettingsFromFiles(IStrings aSettingsFiles, string aDocumentsInstallPath)
        {
            // Scans the list for entries named WorkspaceManager_Navigation.ini, comparing only the
            // file-name part and ignoring case.
            int count = aSettingsFiles.GetCount();

            for (int i = 0; i < count; i++)
            {
                string fileName = aSettingsFiles.GetItem(i);

                if (string.Equals(Path.GetFileName(fileName), FileNameSysPrefNavigation, StringComparison.OrdinalIgnoreCase))
                {
                    // A matching entry whose file is missing ends the scan, so later entries with
                    // the same name are not tried.
                    if (!File.Exists(fileName))
                        break; //Ini file doesn't exist in the exported package

                    //Load the imported ini file
                    IOptionsReader iniFile = GlobalVars.Client
                        .GetOptionsManager()
                        .GetOptionsReader_FromIniFile(fileName);
                    using (iniFile as Disposable)
                    {
                        //Navigation preferences
                        this.LoadFromIniFile(iniFile, SectionSysPrefNavigation);
                    }

                    // Only the first matching file that exists is loaded.
                    break;
                }
            }

        }

        public override void LoadSettingsFromPreviousVersion(int aPreviousVersionIndex)
        {
            // Older versions keep these preferences in the WorkspaceManager key under the
            // version's registry path, section Workspace Preferences. An empty path means there is
            // nothing to import.
            string navigationKeyRegRelPath = OptionsManagerUtils.GetPrevSettings_PrefKeyRegRelPath(aPreviousVersionIndex);
            if (string.IsNullOrEmpty(navigationKeyRegRelPath))
                return;
            navigationKeyRegRelPath = Path.Combine(navigationKeyRegRelPath, "WorkspaceManager");

            const string sectionSysPrefNavigation = "Workspace Preferences";
            IOptionsReader regFile = GlobalVars.Client
                .GetOptionsManager()
                .GetOptionsReader_FromRegistry(navigationKeyRegRelPath);

            using (regFile as Disposable)
            {
                this.LoadFromIniFile(regFile, sectionSysPrefNavigation);
            }

        }

        /// <summary>
        /// Same key and section layout as the previous-version import, but rooted at the given
        /// registry path; aExtractedPath is not used.
        /// </summary>
        public override void LoadSettingsFromPreR10DXPPrefs(string aRegistryPath, string aExtractedPath)
        {
            IOptionsReader regFile = GlobalVars.Client
                .GetOptionsManager()
                .GetOptionsReader_FromRegistry(Path.Combine(aRegistryPath, "WorkspaceManager"));

            using (regFile as Disposable)
            {
                this.LoadFromIniFile(regFile, "Workspace Preferences");
            }

        }

        #endregion

    }
}
