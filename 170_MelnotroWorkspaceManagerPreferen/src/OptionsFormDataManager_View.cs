/*
 * Exports and imports the client's view-related system preferences: panel animation and delays,
 * the documents bar, the favorites thumbnail size and the UI theme. Export writes every value from
 * the live system preferences into one INI file in the export-preferences folder, flushes it, then
 * saves a tool layout file and reports both paths back. Each import route (exported files, a
 * previous version's registry settings, or older registry preferences) funnels into
 * LoadFromIniFile. That method uses each preference's current value as the default, so keys
 * missing from the source leave settings untouched. A changed theme is stored and the user is
 * told, through the Messages panel, that a restart is needed.
 */
using System.IO;
using DXP;
using Melnotro.Dxp.Classes;
using RT_ClientServerInterface;
using RT_CommonInterfaces;
using rt_basic;

namespace Melnotro.WorkspaceManager.Preferences
{
    /// <summary>
    /// Inherits WsmPrefs from its base but reads and writes only through the client's system
    /// preferences and the UI theme manager.
    /// </summary>
    internal class OptionsFormDataManager_View : WSMOptionsFormDataManager
    {
        /// <summary>
        /// Used both to build the export path and to pick the INI out of an import list by bare
        /// file name, ignoring case.
        /// </summary>
        const string FileNameSysPrefView = "WorkspaceManager_View.ini";
        /// <summary>
        /// Only the file routes use this section; the registry routes read the same keys under
        /// "Client Preferences".
        /// </summary>
        const string SectionSysPrefView = "SysPref_View";

        /// <summary>
        /// Reader and writer share these keys. Renaming one means files written with the old key
        /// are read as missing, so that setting silently keeps its current value.
        /// </summary>
        const string IdentSaveToolsLayout = "Autosave Tools Layout";
        const string IdentAnimatedPanels = "Animated Panels";
        const string IdentAnimatedPanelSpeed = "Animation Speed";
        const string IdentPopupPanelDelay = "Popup delay";
        const string IdentHidePanelDelay = "Hide delay";
        const string IdentPathInTitleBar = "Path In Title Bar";
        const string IdentUseShadow = "Use shadow";
        const string IdentUseLuna = "Emulate XP Look";
        const string IdentHideFloatingPanels = "Hide floating panels";
        const string IdentRestoreOpenDocuments = "Restore open documents";
        const string IdentRememberFormForDocKind = "Remember form for kin";
        const string IdentAutoShowComponentSymbols = "Auto Show Component Symbols";
        const string IdentUseExternalWebBrowser = "Use external web browser";
        const string IdentBuiltInNavigationBar = "Built-In Navigation Bar";
        const string IdentAlwaysShowNavBarInTasks = "Always Show NavBar In Tasks";
        const string IdentFavoritesThumbnailXSize = "Favorites Thumbnail X-Size";
        const string IdentFavoritesThumbnailYSize = "Favorites Thumbnail Y-Size";

        /// <summary>
        /// This value is stored as a text entry from DocumentsBarGroupingStrings rather than as a
        /// number.
        /// </summary>
        const string IdentGroupingInDocumentsBar = "Grouping In Documents Bar Ex";
        const string IdentEqualButtonsInDocsBar = "Equal Buttons In Documents Bar";
        const string IdentAutoHideDocsBar = "Auto-Hide Documents Bar";
        const string IdentMultilineDocsBar = "Multiline Documents Bar";
        const string IdentVSStyleCtrlTab = "VSStyleCtrlTab";
        const string IdentActivateLastActiveOnClose = "ActivateLastActiveOnClose";
        const string IdentMiddleClickClosesDocumentTab = "Middle Click Closes Document Tab";

        /// <summary>
        /// Holds the selected theme's ID string, compared without regard to case on import.
        /// </summary>
        const string IdentUIThemeName = "UIThemeName";

#region Constructor & Destructor

        public OptionsFormDataManager_View(){}

#endregion Constructor & Destructor
#region Workspace-specific prefs

#region Public Procedures
#endregion Public Procedures
#region Private procedures

        /// <summary>
        /// Always the same name inside the export folder, so each export targets one fixed path.
        /// </summary>
        private string GetIniFileName()
        {
            return Path.Combine(GlobalVars.ClientAPI.SpecialFolder_ExportPreferences(), FileNameSysPrefView);
        }

//Load and Save preference procedures
        private void LoadFromIniFile(IOptionsReader aIniFile, string aSection)
        {
            // Setters run one by one as each key is read, so an exception partway leaves earlier
            // settings already applied.
            ISystemPreferences sysPref = GlobalVars.ClientAPI.GetSystemPreferences();

            sysPref.SetAutosaveToolsLayout(aIniFile.ReadBoolean(aSection, IdentSaveToolsLayout, sysPref.GetAutosaveToolsLayout()));
            sysPref.SetUseAnimatedPanels(aIniFile.ReadBoolean(aSection, IdentAnimatedPanels, sysPref.GetUseAnimatedPanels()));
            sysPref.SetAnimationSpeed(aIniFile.ReadInteger(aSection, IdentAnimatedPanelSpeed, sysPref.GetAnimationSpeed()));
            sysPref.SetPopupDelay(aIniFile.ReadInteger(aSection, IdentPopupPanelDelay, sysPref.GetPopupDelay()));
            sysPref.SetHideDelay(aIniFile.ReadInteger(aSection, IdentHidePanelDelay, sysPref.GetHideDelay()));
            sysPref.SetPathInTitleBar(aIniFile.ReadBoolean(aSection, IdentPathInTitleBar, sysPref.GetPathInTitleBar()));
            sysPref.SetHideFloatingPanels(aIniFile.ReadBoolean(aSection, IdentHideFloatingPanels, sysPref.GetHideFloatingPanels()));
            sysPref.SetRestoreOpenDocuments(aIniFile.ReadBoolean(aSection, IdentRestoreOpenDocuments, sysPref.GetRestoreOpenDocuments()));
            sysPref.SetRememberFormForDocKind(aIniFile.ReadBoolean(aSection, IdentRememberFormForDocKind, sysPref.GetRememberFormForDocKind()));
            sysPref.SetAutoShowComponentSymbols(aIniFile.ReadBoolean(aSection, IdentAutoShowComponentSymbols, sysPref.GetAutoShowComponentSymbols()));
            sysPref.SetUseExternalWebBrowser(aIniFile.ReadBoolean(aSection, IdentUseExternalWebBrowser, sysPref.GetUseExternalWebBrowser()));
            sysPref.SetBuiltInNavigationBar(aIniFile.ReadBoolean(aSection, IdentBuiltInNavigationBar, sysPref.GetBuiltInNavigationBar()));
            sysPref.SetAlwaysShowNavBarInTasks(aIniFile.ReadBoolean(aSection, IdentAlwaysShowNavBarInTasks, sysPref.GetAlwaysShowNavBarInTasks()));
            // The size is read, patched field by field, and written back. A missing key keeps that
            // component: with a current size of 100x80 and only an X key of 120, the result is
            // 120x80.
            TSize favThumbnailSize = sysPref.GetFavoritesThumbnailSize();
            favThumbnailSize.cx = aIniFile.ReadInteger(aSection, IdentFavoritesThumbnailXSize, favThumbnailSize.cx);
            favThumbnailSize.cy = aIniFile.ReadInteger(aSection, IdentFavoritesThumbnailYSize, favThumbnailSize.cy);
            sysPref.SetFavoritesThumbnailSize(favThumbnailSize);

            //Documents Bar
            sysPref.SetGroupingInDocumentsBar(WorkspacePreferencesUtils.StringToDocBarGrouping(
                aIniFile.ReadString(aSection, IdentGroupingInDocumentsBar, WorkspacePreferencesUtils.DocumentsBarGroupingStrings[(int)sysPref.GetGroupingInDocumentsBar()])));
            // Same pattern as above: the current value is the fallback when the key is absent.
            sysPref.SetEqualButtonsInDocumentsBar(aIniFile.ReadBoolean(aSection, IdentEqualButtonsInDocsBar, sysPref.GetEqualButtonsInDocumentsBar()));
            sysPref.SetAutoHideDocumentsBar(aIniFile.ReadBoolean(aSection, IdentAutoHideDocsBar, sysPref.GetAutoHideDocumentsBar()));
            sysPref.SetMultilineDocumentsBar(aIniFile.ReadBoolean(aSection, IdentMultilineDocsBar, sysPref.GetMultilineDocumentsBar()));
            sysPref.SetVSStyleCtrlTab(aIniFile.ReadBoolean(aSection, IdentVSStyleCtrlTab, sysPref.GetVSStyleCtrlTab()));
            sysPref.SetActivateLastActiveOnClose(aIniFile.ReadBoolean(aSection, IdentActivateLastActiveOnClose, sysPref.GetActivateLastActiveOnClose()));
            sysPref.SetMiddleClickClosesDocumentTab(aIniFile.ReadBoolean(aSection, IdentMiddleClickClosesDocumentTab, sysPref.GetMiddleClickClosesDocumentTab()));

            // Unlike the other keys, the default here is an empty string, not the current theme.
            string themeName = aIniFile.ReadString(aSection, IdentUIThemeName, string.Empty);
            // Only a real change, ignoring case, sets the theme and posts the notice. Re-importing
            // the same theme does nothing.
            if (!string.Equals(GlobalVars.UIThemeManager.GetSelectedUIThemeHRID(), themeName, System.StringComparison.OrdinalIgnoreCase))
            {
                GlobalVars.UIThemeManager.SetSelectedUIThemeHRID(themeName);
                
                // The theme ID is stored but not applied at runtime, so the user is told to
                // restart.
                GlobalVars.DXPWorkSpace.DM_MessagesManager().AddMessage(
                    "[Information]",
                    "UI Theme settings have been imported, but you will have to restart an application for the new settings to work.",
                    "Import settings",
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    0x00000047,
                    false,
                    string.Empty,
                    string.Empty);

                // Brings the Messages panel forward so the notice just added is visible. The
                // command is passed by ref because the router takes it that way.
                var command = "ObjectKind=Panel|Action=Show|Id=Messages";
                DXP.Utils.MessageRouterPostCommandToModule("Client:CustomizeResources", ref command, (IServerDocumentView)null);
            }
        }

        /// <summary>
        /// Mirror of LoadFromIniFile: same section and keys, each value taken from the current
        /// system preferences, ending with the theme ID.
        /// </summary>
        private void SaveToIniFile(IOptionsWriter aIniFile, string aSection)
        {
            ISystemPreferences sysPref = GlobalVars.ClientAPI.GetSystemPreferences();

            aIniFile.WriteBoolean(aSection, IdentSaveToolsLayout, sysPref.GetAutosaveToolsLayout());
            aIniFile.WriteBoolean(aSection, IdentAnimatedPanels, sysPref.GetUseAnimatedPanels());
            aIniFile.WriteInteger(aSection, IdentAnimatedPanelSpeed, sysPref.GetAnimationSpeed());
            aIniFile.WriteInteger(aSection, IdentPopupPanelDelay, sysPref.GetPopupDelay());
            aIniFile.WriteInteger(aSection, IdentHidePanelDelay, sysPref.GetHideDelay());
            aIniFile.WriteBoolean(aSection, IdentPathInTitleBar, sysPref.GetPathInTitleBar());
            aIniFile.WriteBoolean(aSection, IdentHideFloatingPanels, sysPref.GetHideFloatingPanels());
            aIniFile.WriteBoolean(aSection, IdentRestoreOpenDocuments, sysPref.GetRestoreOpenDocuments());
            aIniFile.WriteBoolean(aSection, IdentRememberFormForDocKind, sysPref.GetRememberFormForDocKind());
            aIniFile.WriteBoolean(aSection, IdentAutoShowComponentSymbols, sysPref.GetAutoShowComponentSymbols());
            aIniFile.WriteBoolean(aSection, IdentUseExternalWebBrowser, sysPref.GetUseExternalWebBrowser());
            aIniFile.WriteBoolean(aSection, IdentBuiltInNavigationBar, sysPref.GetBuiltInNavigationBar());
            aIniFile.WriteBoolean(aSection, IdentAlwaysShowNavBarInTasks, sysPref.GetAlwaysShowNavBarInTasks());
            TSize favThumbnailSize = sysPref.GetFavoritesThumbnailSize();
            aIniFile.WriteInteger(aSection, IdentFavoritesThumbnailXSize, favThumbnailSize.cx);
            aIniFile.WriteInteger(aSection, IdentFavoritesThumbnailYSize, favThumbnailSize.cy);

            //Documents Bar
            aIniFile.WriteString(aSection, IdentGroupingInDocumentsBar, 
                WorkspacePreferencesUtils.DocumentsBarGroupingStrings[(int)sysPref.GetGroupingInDocumentsBar()]);
            aIniFile.WriteBoolean(aSection, IdentEqualButtonsInDocsBar, sysPref.GetEqualButtonsInDocumentsBar());
            aIniFile.WriteBoolean(aSection, IdentAutoHideDocsBar, sysPref.GetAutoHideDocumentsBar());
            aIniFile.WriteBoolean(aSection, IdentMultilineDocsBar, sysPref.GetMultilineDocumentsBar());
            aIniFile.WriteBoolean(aSection, IdentVSStyleCtrlTab, sysPref.GetVSStyleCtrlTab());
            aIniFile.WriteBoolean(aSection, IdentActivateLastActiveOnClose, sysPref.GetActivateLastActiveOnClose());
            aIniFile.WriteBoolean(aSection, IdentMiddleClickClosesDocumentTab, sysPref.GetMiddleClickClosesDocumentTab());

            aIniFile.WriteString(aSection, IdentUIThemeName, GlobalVars.UIThemeManager.GetSelectedUIThemeHRID());
        }

        
        /// <summary>
        /// Writes the INI and saves the layout to its export file. Each path is added to
        /// aSettingsFiles only if that file exists on disk afterwards.
        /// </summary>
        public override void SaveSettingsToFiles(IStrings aSettingsFiles)
        {
            string iniFileName = GetIniFileName();
            IOptionsWriter optionsWriter = GlobalVars.Client.GetOptionsManager().GetOptionsWriter_ForIniFile(iniFileName);

            SaveToIniFile(optionsWriter, SectionSysPrefView);
            
            // Must precede the File.Exists check below; otherwise the file may not yet be on disk
            // and would be left out of the list.
            optionsWriter.Flush();
            
            if (File.Exists(iniFileName))
                aSettingsFiles.Add(iniFileName);


            //save tlt file
            string tltFileName = GlobalVars.Client.GetLayoutSaveLoadManager().SaveLayout_ToFileForExport();
            // The layout manager chooses this path, and the check keeps a failed or skipped save
            // out of the list.
            if (File.Exists(tltFileName))
                aSettingsFiles.Add(tltFileName);
        }

        /// <summary>
        /// Scans every listed file. The INI is matched by bare file name, so its folder does not
        /// matter. Every .tlt file found is restored in list order, so with several, the last one
        /// restored wins.
        /// </summary>
        public override void LoadSettingsFromFiles(IStrings aSettingsFiles, string aDocumentsInstallPath)
        {
            bool preferenceFileFound = false;
            bool layoutFileFound = false;
            string dirPath = string.Empty;
            for(int i = 0, count = aSettingsFiles.GetCount(); i < count; i++)
            {
                string fileName = aSettingsFiles.GetItem(i);
                if (string.Equals(Path.GetFileName(fileName), FileNameSysPrefView, System.StringComparison.OrdinalIgnoreCase))
                {
                    // A listed name with no file behind it is skipped and does not count as found.
                    if (File.Exists(fileName))
                    {
                        IOptionsReader optionsReader = GlobalVars.Client.GetOptionsManager().GetOptionsReader_FromIniFile(fileName);
                        // If the reader is not a Disposable, the cast yields null and the using
                        // block simply disposes nothing.
                        using (optionsReader as Disposable)
                        {
                            LoadFromIniFile(optionsReader, SectionSysPrefView);
                        }
                        // Remembers the INI's folder, from the last match, for the UserTools.tlt
                        // fallback below.
                        dirPath = RtUtils.GetDirectoryName(fileName);
                        preferenceFileFound = true;
                    }
                }
                else if(string.Equals(Path.GetExtension(fileName), ".tlt", System.StringComparison.OrdinalIgnoreCase))
                {
                    // Any .tlt file qualifies, whatever its name.
                    if (File.Exists(fileName))
                    {
                        GlobalVars.Client.GetLayoutSaveLoadManager().RestoreLayout_FromFile(fileName);
                        layoutFileFound = true;
                    }
                }
            }
            // Fallback when the list has the INI but no usable .tlt: for an INI in C:\x,
            // C:\x\UserTools.tlt is restored if present. Without the INI, no fallback is tried.
            if(!layoutFileFound && preferenceFileFound)
            {
                string usertoolstlt = Path.Combine(dirPath, "UserTools.tlt");
                if (File.Exists(usertoolstlt))
                {
                    GlobalVars.Client.GetLayoutSaveLoadManager().RestoreLayout_FromFile(usertoolstlt);
                }
            }
        }

        /// <summary>
        /// Reads the old version's settings from the registry rather than files. If no path is
        /// returned, neither preferences nor layout are loaded.
        /// </summary>
        public override void LoadSettingsFromPreviousVersion(int aPreviousVersionIndex)
        {          
            string settings = OptionsManagerUtils.GetPrevSettings_PrefKeyRegRelPath(aPreviousVersionIndex);           
            if (string.IsNullOrEmpty(settings))
            {
                return;
            }

            // Path.Combine joins the registry subkey with a backslash, the same separator registry
            // paths use.
            settings = Path.Combine(settings, "Client");
            IOptionsReader optionsReader = GlobalVars.Client.GetOptionsManager().GetOptionsReader_FromRegistry(settings);
            using (optionsReader as Disposable)
            {
                // Reuses the file loader with the registry section name, so the same keys and
                // current-value defaults apply.
                LoadFromIniFile(optionsReader, "Client Preferences");
            }
            // Runs only after the preferences load, and only when a settings path was found.
            GlobalVars.Client.GetLayoutSaveLoadManager().RestoreLayout_FromPreviousVersion(aPreviousVersionIndex);
        }

        public override void LoadSettingsFromPreR10DXPPrefs(string aRegistryPath, string aExtractedPath)
        {
            // Same registry layout as LoadSettingsFromPreviousVersion, but rooted at the caller's
            // path.
            IOptionsReader optionsReader = GlobalVars.Client.GetOptionsManager().GetOptionsReader_FromRegistry(Path.Combine(aRegistryPath, "Client"));
            using (optionsReader as Disposable)
            {
                LoadFromIniFile(optionsReader, "Client Preferences");
            }
            //the *.tlt layout is not restored here
        }

        #endregion Private procedures
        #endregion Workspace-specific prefs
    }
}
