/*
 * Exports and imports workspace preferences for an options form, using three data managers derived
 * from WSMOptionsFormDataManager. Each manager moves one group of settings between the live
 * preference stores and either INI files or a previous version's options read through
 * GetOptionsReader_FromRegistry. The general manager saves highlight, displayed-object,
 * cross-select, default-path and UI-theme values, plus the update-check frequency and mouse-wheel
 * actions, to one INI file. On load it keeps the current value wherever a key is missing. The
 * last-workspace manager only imports from a previous version, while the managed-projects manager
 * flattens nested per-project option sections into one INI section per GUID and nests them again
 * on import.
 */
using System;
using System.IO;

namespace Melnotro.WorkspaceManager.Preferences
{
    // ----------------------------------------------------------------------
    // TOptionsFormDataManager_GeneralSimple
    // ----------------------------------------------------------------------
    internal class OptionsFormDataManager_GeneralSimple : WSMOptionsFormDataManager, OptionsDataManager.Interfaces.IMouseWheelOptionsFormDataManager
    {
        // WSMPref General Section
        private const String FileNameWSMPrefGeneral     = "WSM__PreferenceGeneral.ini";
        /// <summary>
        /// Root section for the general INI file; the HighlightMethod, DisplayedObject and
        /// CrossSelectMode subsections are formed by appending a backslash and a name to it.
        /// </summary>
        private const String SectionWSMPrefGeneral      = "WSMPref__PreferenceGeneral";
        private const String UpdatesCheckFrequency      = "UpdatesCheckFrequency";
        private const String IdentUIThemeName           = "UIThemeName";
        /// <summary>
        /// Used only on load, as the fallback when the INI file or older settings lack an
        /// UpdatesCheckFrequency key, so a missing key resets the frequency to this value rather
        /// than keeping the current one.
        /// </summary>
        private const RT_ClientServerInterface.TUpdateCheckFrequency ProductUpdateCheckDefaultFrequency = RT_ClientServerInterface.TUpdateCheckFrequency.uch_EVERY_WEEK;

        // MouseWheel Manager
        private readonly OptionsFormDataManager_MouseWheel  mouseWheelManager;

        // Documents installation directory
        private String documentsInstallPath;

        /// <summary>
        /// The mouse-wheel manager is created here and never replaced, so every interface call
        /// below and the mouse import/export in save and load act on the same instance.
        /// </summary>
        public OptionsFormDataManager_GeneralSimple()
        {
            mouseWheelManager = new OptionsFormDataManager_MouseWheel();
        }

        /// <summary>
        /// The members from here through WriteMouseConfugurationToServers implement the mouse-wheel
        /// interface by passing each call unchanged to mouseWheelManager.
        /// </summary>
        public RT_MouseConfigurationOptions.IConfigMouseAction Options_Actions(RT_MouseConfigurationOptions.TMouseActionKind argKind)
        {
            return mouseWheelManager.Options_Actions(argKind);
        }

        public void Options_EnumUsedMouseActions(RT_MouseConfigurationOptions.IEnumMouseActionsProc argEnumMouseActionsProc)
        {
            mouseWheelManager.Options_EnumUsedMouseActions(argEnumMouseActionsProc);
        }

        public void Options_SetState_Default()
        {
            mouseWheelManager.Options_SetState_Default();
        }

        public void ReadMouseConfugurationFromServers()
        {
            mouseWheelManager.ReadMouseConfugurationFromServers();
        }

        public void WriteMouseConfugurationToServers()
        {
            mouseWheelManager.WriteMouseConfugurationToServers();
        }

        private String GetIniFileName()
        {
            // The file goes into the client's export-preferences folder, so save and load in this
            // class both resolve to the same path for the same client.
            return Path.Combine(DXP.GlobalVars.ClientAPI.SpecialFolder_ExportPreferences(), FileNameWSMPrefGeneral);
        }

        // ---------------------------------------------------------------------
        /// <summary>
        /// Получить интерфейс Менеджера Расширений
        /// </summary>
        private RT_ClientServerInterface.IDXPExtensionManagerSettings GetEMSettings()
        {
            // Looks up the extension manager server module by name; if the module is not loaded,
            // or does not implement IDXPExtensionManager, the method returns null, and both
            // callers then skip the update-frequency setting.
            RT_ClientServerInterface.IServerModule serverModule
                    = DXP.GlobalVars.Client.GetServerModuleByName("ExtensionManager");
            if (serverModule == null)
                return null;

            RT_ClientServerInterface.IDXPExtensionManager  ucf  = serverModule as RT_ClientServerInterface.IDXPExtensionManager;

            return (ucf != null) ? ucf.GetState_Settings() : null;
        }

        private void SaveToIniFile(RT_ClientServerInterface.IOptionsWriter optionsWriter, String aSection)
        {
            // With aSection "WSMPref__PreferenceGeneral" this gives
            // "WSMPref__PreferenceGeneral\HighlightMethod"; LoadFromIniFile builds the same three
            // names, so any change must be made in both methods.
            String aHighlight   = aSection + '\\' + "HighlightMethod";
            String aObject      = aSection + '\\' + "DisplayedObject";
            String aCrossSelect = aSection + '\\' + "CrossSelectMode";

            // SAVE Actions with Mouse wheel
            mouseWheelManager.MouseConfigurationOptions.ExportToOptionsWriter(optionsWriter);

            // SAVE Update & Check frequency
            RT_ClientServerInterface.IDXPExtensionManagerSettings emSettings = GetEMSettings();
            if (emSettings != null)
            {
                // The enum is stored as its integer value, and LoadUCFSettings casts the integer
                // back, so the enum's numeric values define the file format.
                optionsWriter.WriteInteger(aSection, UpdatesCheckFrequency, (int)emSettings.GetState_CheckFrequency());
            }

            // Workspace preferences related to highlight selected document
            RT_Workspace.THighlightMethodSet set = WsmPrefs.GetHighlightMethodSet();
            // Each highlight method in the set is written as its own boolean key, so a method
            // absent from the set is stored explicitly as false.
            optionsWriter.WriteBoolean(aHighlight, "Zoom", set.ContainsValue(RT_Workspace.THighlightMethod.eHighlight_Zoom));
            optionsWriter.WriteBoolean(aHighlight, "Select", set.ContainsValue(RT_Workspace.THighlightMethod.eHighlight_Select));
            optionsWriter.WriteBoolean(aHighlight, "Filter", set.ContainsValue(RT_Workspace.THighlightMethod.eHighlight_Filter));
            optionsWriter.WriteBoolean(aHighlight, "Graph", set.ContainsValue(RT_Workspace.THighlightMethod.eHighlight_Graph));

            // The power-parts flag and zoom precision share the HighlightMethod subsection with
            // the per-method flags.
            optionsWriter.WriteBoolean(aHighlight, "IncludePower", WsmPrefs.GetHighlightConnectedPowerParts());

            optionsWriter.WriteInteger(aHighlight, "ZoomPrecision", WsmPrefs.GetZoomPrecision());

            // Workspace preferences related to the placed object in schematic document
            RT_Workspace.TWorkspaceObjectIdSet workSet = WsmPrefs.GetObjectsToDisplay();
            // Each displayed object kind becomes one boolean key under DisplayedObject, following
            // the same pattern as the highlight flags.
            optionsWriter.WriteBoolean(aObject, "Pin", workSet.ContainsValue(RT_Workspace.TWorkspaceObjectId.eIdPin));
            optionsWriter.WriteBoolean(aObject, "NetLabel", workSet.ContainsValue(RT_Workspace.TWorkspaceObjectId.eIdNetLabel));
            optionsWriter.WriteBoolean(aObject, "Port", workSet.ContainsValue(RT_Workspace.TWorkspaceObjectId.eIdPort));
            optionsWriter.WriteBoolean(aObject, "SheetEntry", workSet.ContainsValue(RT_Workspace.TWorkspaceObjectId.eIdSheetEntry));
            optionsWriter.WriteBoolean(aObject, "CrossSheet", workSet.ContainsValue(RT_Workspace.TWorkspaceObjectId.eIdCrossSheet));
            optionsWriter.WriteBoolean(aObject, "SheetSymbol", workSet.ContainsValue(RT_Workspace.TWorkspaceObjectId.eIdSheetSymbol));
            optionsWriter.WriteBoolean(aObject, "Line", workSet.ContainsValue(RT_Workspace.TWorkspaceObjectId.eIdLine));

            // Workspace preferences related to Cross Selecting Mode
            optionsWriter.WriteBoolean(aHighlight, "CrossSelectMode", WsmPrefs.GetCrossSelectMode());
            // The five cross-select behaviour flags are written to the HighlightMethod subsection,
            // not to CrossSelectMode; LoadFromIniFile reads them from the same place.
            optionsWriter.WriteBoolean(aHighlight, "CrossSelectMasking", WsmPrefs.GetCrossSelectMasking());
            optionsWriter.WriteBoolean(aHighlight, "CrossSelectZooming", WsmPrefs.GetCrossSelectZooming());
            optionsWriter.WriteBoolean(aHighlight, "CrossSelectReposition", WsmPrefs.GetCrossSelectReposition());
            optionsWriter.WriteBoolean(aHighlight, "CrossSelectFocusDocuments", WsmPrefs.GetCrossSelectFocusDocuments());

            // Only the component, net and pin flags go to the CrossSelectMode subsection.
            optionsWriter.WriteBoolean(aCrossSelect, "CrossSelectComponents", WsmPrefs.GetCrossSelectComponents());
            optionsWriter.WriteBoolean(aCrossSelect, "CrossSelectNets", WsmPrefs.GetCrossSelectNets());
            optionsWriter.WriteBoolean(aCrossSelect, "CrossSelectPins", WsmPrefs.GetCrossSelectPins());

            // Workspace preferences related to the default open path
            optionsWriter.WriteString(aSection, "Default Open Path", WsmPrefs.GetDefaultDocumentPathNotExpanded());

            // UI Theme settings
            optionsWriter.WriteString(aSection, IdentUIThemeName, DXP.GlobalVars.UIThemeManager.GetSelectedUIThemeHRID());
        }

        /// <summary>
        /// Reads the same keys SaveToIniFile writes, passing each current preference as the
        /// ReadBoolean/ReadInteger/ReadString default, so a key missing from the reader leaves that
        /// preference as it was. Besides INI files, it is also called on previous-version readers
        /// with the section "Workspace Preferences".
        /// </summary>
        private void LoadFromIniFile(RT_ClientServerInterface.IOptionsReader optionsReader, String aSection)
        {
            String aHighlight = aSection + '\\' + "HighlightMethod";
            String aObject = aSection + '\\' + "DisplayedObject";
            String aCrossSelect = aSection + '\\' + "CrossSelectMode";

            // LOAD Workspace preferences related to the highlight method
            RT_Workspace.THighlightMethodSet set = WsmPrefs.GetHighlightMethodSet();
            // The current set is fetched first and then edited one member at a time, so a missing
            // key keeps that member's current state instead of clearing it.
            if (optionsReader.ReadBoolean(aHighlight, "Zoom", set.ContainsValue(RT_Workspace.THighlightMethod.eHighlight_Zoom)))
                set.Set(RT_Workspace.THighlightMethod.eHighlight_Zoom);
            else
                set.Unset(RT_Workspace.THighlightMethod.eHighlight_Zoom);

            if (optionsReader.ReadBoolean(aHighlight, "Select", set.ContainsValue(RT_Workspace.THighlightMethod.eHighlight_Select)))
                set.Set(RT_Workspace.THighlightMethod.eHighlight_Select);
            else
                set.Unset(RT_Workspace.THighlightMethod.eHighlight_Select);

            if (optionsReader.ReadBoolean(aHighlight, "Filter", set.ContainsValue(RT_Workspace.THighlightMethod.eHighlight_Filter)))
                set.Set(RT_Workspace.THighlightMethod.eHighlight_Filter);
            else
                set.Unset(RT_Workspace.THighlightMethod.eHighlight_Filter);

            if (optionsReader.ReadBoolean(aHighlight, "Graph", set.ContainsValue(RT_Workspace.THighlightMethod.eHighlight_Graph)))
                set.Set(RT_Workspace.THighlightMethod.eHighlight_Graph);
            else
                set.Unset(RT_Workspace.THighlightMethod.eHighlight_Graph);

            // The edited set only takes effect when it is stored back here.
            WsmPrefs.SetHighlightMethodSet(set);
            WsmPrefs.SetHighlightConnectedPowerParts(optionsReader.ReadBoolean(aHighlight, "IncludePower",
                    WsmPrefs.GetHighlightConnectedPowerParts()));

            WsmPrefs.SetZoomPrecision(optionsReader.ReadInteger(aHighlight, "ZoomPrecision", WsmPrefs.GetZoomPrecision()));

            // LOAD Workspace preferences related to the placed objects in SCH documents
            RT_Workspace.TWorkspaceObjectIdSet workSet = WsmPrefs.GetObjectsToDisplay();
            // The displayed-object set uses the same fetch, edit and store-back pattern, ending
            // with SetObjectsToDisplay.
            if (optionsReader.ReadBoolean(aObject, "Pin", workSet.ContainsValue(RT_Workspace.TWorkspaceObjectId.eIdPin)))
                workSet.Set(RT_Workspace.TWorkspaceObjectId.eIdPin);
            else
                workSet.Unset(RT_Workspace.TWorkspaceObjectId.eIdPin);

            if (optionsReader.ReadBoolean(aObject, "NetLabel", workSet.ContainsValue(RT_Workspace.TWorkspaceObjectId.eIdNetLabel)))
                workSet.Set(RT_Workspace.TWorkspaceObjectId.eIdNetLabel);
            else
                workSet.Unset(RT_Workspace.TWorkspaceObjectId.eIdNetLabel);

            if (optionsReader.ReadBoolean(aObject, "Port", workSet.ContainsValue(RT_Workspace.TWorkspaceObjectId.eIdPort)))
                workSet.Set(RT_Workspace.TWorkspaceObjectId.eIdPort);
            else
                workSet.Unset(RT_Workspace.TWorkspaceObjectId.eIdPort);

            if (optionsReader.ReadBoolean(aObject, "SheetEntry", workSet.ContainsValue(RT_Workspace.TWorkspaceObjectId.eIdSheetEntry)))
                workSet.Set(RT_Workspace.TWorkspaceObjectId.eIdSheetEntry);
            else
                workSet.Unset(RT_Workspace.TWorkspaceObjectId.eIdSheetEntry);

            if (optionsReader.ReadBoolean(aObject, "CrossSheet", workSet.ContainsValue(RT_Workspace.TWorkspaceObjectId.eIdCrossSheet)))
                workSet.Set(RT_Workspace.TWorkspaceObjectId.eIdCrossSheet);
            else
                workSet.Unset(RT_Workspace.TWorkspaceObjectId.eIdCrossSheet);

            if (optionsReader.ReadBoolean(aObject, "SheetSymbol", workSet.ContainsValue(RT_Workspace.TWorkspaceObjectId.eIdSheetSymbol)))
                workSet.Set(RT_Workspace.TWorkspaceObjectId.eIdSheetSymbol);
            else
                workSet.Unset(RT_Workspace.TWorkspaceObjectId.eIdSheetSymbol);

            if (optionsReader.ReadBoolean(aObject, "Line", workSet.ContainsValue(RT_Workspace.TWorkspaceObjectId.eIdLine)))
                workSet.Set(RT_Workspace.TWorkspaceObjectId.eIdLine);
            else
                workSet.Unset(RT_Workspace.TWorkspaceObjectId.eIdLine);

            WsmPrefs.SetObjectsToDisplay(ref workSet);

            // LOAD Workspace preferences related to the cross selecting mode
            WsmPrefs.SetCrossSelectMode(optionsReader.ReadBoolean(aHighlight, "CrossSelectMode", WsmPrefs.GetCrossSelectMode()));
            WsmPrefs.SetCrossSelectMasking(optionsReader.ReadBoolean(aHighlight, "CrossSelectMasking", WsmPrefs.GetCrossSelectMasking()));
            WsmPrefs.SetCrossSelectZooming(optionsReader.ReadBoolean(aHighlight, "CrossSelectZooming", WsmPrefs.GetCrossSelectZooming()));
            WsmPrefs.SetCrossSelectReposition(optionsReader.ReadBoolean(aHighlight, "CrossSelectReposition", WsmPrefs.GetCrossSelectReposition()));
            WsmPrefs.SetCrossSelectFocusDocuments(optionsReader.ReadBoolean(aHighlight, "CrossSelectFocusDocuments", WsmPrefs.GetCrossSelectFocusDocuments()));

            WsmPrefs.SetCrossSelectComponents(optionsReader.ReadBoolean(aCrossSelect, "CrossSelectComponents", WsmPrefs.GetCrossSelectComponents()));
            WsmPrefs.SetCrossSelectNets(optionsReader.ReadBoolean(aCrossSelect, "CrossSelectNets", WsmPrefs.GetCrossSelectNets()));
            WsmPrefs.SetCrossSelectPins(optionsReader.ReadBoolean(aCrossSelect, "CrossSelectPins", WsmPrefs.GetCrossSelectPins()));

            // LOAD Preference Wsm General (default open path)
            String aPath = optionsReader.ReadString(aSection, "Default Open Path", WsmPrefs.GetDefaultDocumentPathNotExpanded());
            // The path read is only applied when IsValidLoadPath accepts it; otherwise the current
            // default document path is kept unchanged.
            if (IsValidLoadPath(aPath, WorkspacePreferencesUtils.DefaultDefaultDocumentPath(), out String newPath))
                WsmPrefs.SetDefaultDocumentPath(newPath);

            // Setup UI Theme
            String uiThemeName = optionsReader.ReadString(aSection, IdentUIThemeName, DXP.GlobalVars.UIThemeManager.GetSelectedUIThemeHRID());

            // The theme is changed only when the stored name differs from the current one, so
            // re-importing the same theme posts no message and does not open the panel.
            if (!String.Equals(DXP.GlobalVars.UIThemeManager.GetSelectedUIThemeHRID(), uiThemeName))
            {
                DXP.GlobalVars.UIThemeManager.SetSelectedUIThemeHRID(uiThemeName);
                // post a message about restarting the app for UI theme to apply
                DXP.GlobalVars.DXPWorkSpace.DM_MessagesManager().AddMessage("[Information]",
                        "UI Theme settings have been imported, but you will have to restart an application for the new settings to work.",
                        "Import settings", String.Empty, String.Empty, String.Empty, /* kind <*/ 71, false, String.Empty, String.Empty);
                // Open Messages Panel
                String param = "ObjectKind=" + "Panel" +
                        "|" + "Action=" + "Show" + "|" + "Id=" + "Messages";
                // The parameter string "ObjectKind=Panel|Action=Show|Id=Messages" asks the client
                // to show the Messages panel, where the notice added just above appears.
                DXP.Utils.MessageRouterPostCommandToModule("Client:CustomizeResources", ref param, (RT_ClientServerInterface.IServerDocumentView)null);
            }
        }

        /// <summary>
        /// Reads the stored update-check frequency, falling back to the weekly default constant. It
        /// then calls Save on the extension manager settings so that the value persists; if the
        /// extension manager is unavailable, nothing is read.
        /// </summary>
        private void LoadUCFSettings(RT_ClientServerInterface.IOptionsReader optionsReader, String aSection)
        {
            RT_ClientServerInterface.IDXPExtensionManagerSettings emSettings = GetEMSettings();
            if (emSettings != null)
            {
                emSettings.SetState_CheckFrequency((RT_ClientServerInterface.TUpdateCheckFrequency)optionsReader.ReadInteger(aSection, UpdatesCheckFrequency, (int)ProductUpdateCheckDefaultFrequency));
                emSettings.Save();
            }
        }

        private void LoadMouseSettings(RT_ClientServerInterface.IOptionsReader optionsReader, String aSection)
        {
            // The aSection argument is not used; the mouse configuration reads its own keys from
            // the reader.
            mouseWheelManager.MouseConfigurationOptions.ImportFromOptionsReader(optionsReader);
        }

        // OptionsFormFormsDataManager
        public override void SaveSettingsToFiles(RT_CommonInterfaces.IStrings aSettingsFiles)
        {
            // The writer targets the export-preferences INI file. After Flush the file name is
            // added to aSettingsFiles only if the file exists on disk, so a failed write adds
            // nothing to the list.
            String aFileName = GetIniFileName();
            RT_ClientServerInterface.IOptionsWriter optionsWriter = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsWriter_ForIniFile(aFileName);
            SaveToIniFile(optionsWriter, SectionWSMPrefGeneral);
            optionsWriter.Flush();

            if (File.Exists(aFileName))
            {
                aSettingsFiles.Add(aFileName);
            }
        }

        /// <summary>
        /// Scans the whole list and processes every entry whose file name matches the general INI
        /// name ignoring case, whatever its folder. An entry is skipped if its file does not exist.
        /// </summary>
        public override void LoadSettingsFromFiles(RT_CommonInterfaces.IStrings aSettingsFiles, String aDocumentsInstallPath)
        {
            int aCount = aSettingsFiles.GetCount();
            for (int I = 0; I < aCount; I++)
            {
                String aFileName = aSettingsFiles.GetItem(I);
                if (String.Equals(Path.GetFileName(aFileName), FileNameWSMPrefGeneral, StringComparison.OrdinalIgnoreCase)
                    && File.Exists(aFileName))
                {
                    RT_ClientServerInterface.IOptionsReader optionsReader = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsReader_FromIniFile(aFileName);
                    using (optionsReader as Dxp.Classes.Disposable)
                    {
                        // This must be set before LoadFromIniFile, because IsValidLoadPath reads
                        // it to decide how to remap the default open path.
                        documentsInstallPath = aDocumentsInstallPath;
                        // The preferences, the update frequency and the mouse settings are read in
                        // this order from the same reader and section.
                        LoadFromIniFile(optionsReader, SectionWSMPrefGeneral);
                        LoadUCFSettings(optionsReader, SectionWSMPrefGeneral);
                        LoadMouseSettings(optionsReader, SectionWSMPrefGeneral);
                    }
                }
            }
        }

        /// <summary>
        /// Matches the signature of LoadFromIniFile, LoadUCFSettings and LoadMouseSettings, so
        /// LoadReg can run any of them against a reader it opens and disposes.
        /// </summary>
        private delegate void SettingsLoadProc(RT_ClientServerInterface.IOptionsReader optionsReader, String aSection);

        public override void LoadSettingsFromPreviousVersion(int aPreviousVersionIndex)
        {
            // Opens a reader on one previous-version key path and disposes it after the load
            // procedure has run.
            void LoadReg(String aPath, String aSection, SettingsLoadProc aProc)
            {
                RT_ClientServerInterface.IOptionsReader optionsReader = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsReader_FromRegistry(aPath);
                using (optionsReader as Dxp.Classes.Disposable)
                {
                    aProc(optionsReader, aSection);
                }
            }

            // An empty or null relative path means there are no previous settings at this index,
            // so nothing is imported.
            String aPath = Dxp.Classes.OptionsManagerUtils.GetPrevSettings_PrefKeyRegRelPath(aPreviousVersionIndex);
            if (String.IsNullOrEmpty(aPath))
                return;

            // Clearing the install path turns off the remapping branch of IsValidLoadPath, so an
            // imported default open path is accepted only if that directory exists now.
            documentsInstallPath = String.Empty;
            // Preferences and mouse settings come from the WorkspaceManager key under different
            // sections, while the update frequency comes from the ExtensionManager key's
            // AutoUpdatePrefs section.
            LoadReg(Path.Combine(aPath, "WorkspaceManager"), "Workspace Preferences", LoadFromIniFile);
            LoadReg(Path.Combine(aPath, "ExtensionManager"), "AutoUpdatePrefs", LoadUCFSettings);
            LoadReg(Path.Combine(aPath, "WorkspaceManager"), "MouseConfiguration", LoadMouseSettings);
        }

        /// <summary>
        /// Returns true with newPath set in one of two cases. First, a path under
        /// documentsInstallPath (compared ignoring case) is replaced by defaultPath: with install
        /// path "C:\Docs", "c:\docs\Projects" gives newPath equal to defaultPath. Second, any other
        /// path is kept as it is if that directory exists. In every other case it returns false
        /// with newPath empty.
        /// </summary>
        private Boolean IsValidLoadPath(String aPath, String defaultPath, out String newPath)
        {
            Boolean result = false;
            newPath = String.Empty;

            if (!String.IsNullOrEmpty(documentsInstallPath) && aPath.StartsWith(documentsInstallPath, StringComparison.OrdinalIgnoreCase))
            {
                newPath = defaultPath;
                result = true;
            }
            else if (Directory.Exists(aPath))
            {
                newPath = aPath;
                result = true;
            }

            return result;
        }
    }
    // ----------------------------------------------------------------------
    // TOptionsFormDataManager_GeneralSimple
    // ----------------------------------------------------------------------

    // ----------------------------------------------------------------------
    // TOptionsFormDataManager_LastWorkspace
    // ----------------------------------------------------------------------
    internal class OptionsFormDataManager_LastWorkspace : WSMOptionsFormDataManager
    {
        /// <summary>
        /// Bare file name that a previous version can store as its last workspace; the workspace
        /// file itself then sits in the LastWorkspace subfolder of application data.
        /// </summary>
        private const String DefaultWorkspaceName = "Project Group 1.DsnWrk";

        public OptionsFormDataManager_LastWorkspace()
        {

        }

        private static String LastWorkspaceFolder()
        {
            // The LastWorkspace folder under the current version's application-data folder;
            // CopyLastWorkspaceFile writes into it.
            return Path.Combine(DXP.GlobalVars.ClientAPI.SpecialFolder_MelnotroApplicationData(), "LastWorkspace");
        }

        private static void CopyLastWorkspaceFile(String aDsnWrkFileName)
        {
            // Errors from creating the folder are ignored; if the folder is still missing,
            // File.Copy below fails instead.
            if (!Directory.Exists(LastWorkspaceFolder()))
            {
                try
                {
                    Directory.CreateDirectory(LastWorkspaceFolder());
                }
                catch
                {
                }
            }

            if (File.Exists(aDsnWrkFileName))
            {
                // The copy always takes the default workspace name and overwrites any existing
                // file of that name, whatever the source file is called.
                File.Copy(aDsnWrkFileName, Path.Combine(LastWorkspaceFolder(), DefaultWorkspaceName), true);
            }
        }

        private void ImportLastWorkspaceFromPreviousVersion(int aPreviousVersionIndex)
        {
            // Both previous-version locations are looked up first, but only the options path
            // decides whether anything is imported.
            String aSettingsRegPath = Dxp.Classes.OptionsManagerUtils.GetPrevSettings_PrefKeyRegRelPath(aPreviousVersionIndex);
            String aAppDataPath = Dxp.Classes.SettingsUtils.GetPrevSettings_SpecialFolder_MelnotroApplicationData(aPreviousVersionIndex);
            if (String.IsNullOrEmpty(aSettingsRegPath))
                return;

            aSettingsRegPath = Path.Combine(aSettingsRegPath, "WorkspaceManager");
            RT_ClientServerInterface.IOptionsReader optionsReader = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsReader_FromRegistry(aSettingsRegPath);
            using (optionsReader as Dxp.Classes.Disposable)
            {
                // The current last-workspace value is the default, so if the key is missing and
                // the current file exists, the same value is simply set again.
                String aLastWorkspace = optionsReader.ReadString("Workspace Preferences", "Last Workspace", WsmPrefs.GetLastWorkspace());
                // A stored value that points to an existing file is used as it is.
                if (File.Exists(aLastWorkspace))
                {
                    WsmPrefs.SetLastWorkspace(aLastWorkspace);
                }
                else
                {
                    // Otherwise only the bare default name is handled. The previous version's
                    // LastWorkspace folder is checked for that file; if it exists, it is copied
                    // into the current folder and the preference is set to the bare name. Any
                    // other value that does not exist is dropped.
                    if (String.Equals(aLastWorkspace, DefaultWorkspaceName, StringComparison.OrdinalIgnoreCase))
                    {
                        String aFileName = Path.Combine(aAppDataPath, "LastWorkspace", aLastWorkspace);
                        if (File.Exists(aFileName))
                        {
                            CopyLastWorkspaceFile(aFileName);
                            WsmPrefs.SetLastWorkspace(aLastWorkspace);
                        }
                    }
                }
            }
        }

        public override void LoadSettingsFromPreviousVersion(int aPreviousVersionIndex)
        {
            ImportLastWorkspaceFromPreviousVersion(aPreviousVersionIndex);
        }
    }

    // ----------------------------------------------------------------------
    // TOptionsFormDataManager_ManagedProjects
    // ----------------------------------------------------------------------
    internal class OptionsFormDataManager_ManagedProjects : WSMOptionsFormDataManager
    {
        // IniFile for System Preferences
        private const String FileNameSysPrefManagedProjects = "System_ManagedProjects.ini";

        /// <summary>
        /// In the live options, each project is stored under "Managed Projects\&lt;GUID&gt;", while
        /// the INI file uses the GUID alone as the section name.
        /// </summary>
        private const String SectionNameManagedProjects = "Managed Projects";

        /// <summary>
        /// Prefix that marks per-project sharing keys; GetKeyValuePair accepts only names that
        /// start with it, ignoring case.
        /// </summary>
        private const String OptionNameIsShared = "IsShared_";
        private const String OptionNameLastIsShared = "LastIsShared";
        private const String OptionNameLocalPath = "LocalPath";

        public OptionsFormDataManager_ManagedProjects()
        {
        }

        private String GetIniFileName()
        {
            return Path.Combine(DXP.GlobalVars.ClientAPI.SpecialFolder_ExportPreferences(), FileNameSysPrefManagedProjects);
        }

        /// <summary>
        /// For GUID "abc", this returns "Managed Projects\abc", the section used in the live
        /// WorkspaceManager options.
        /// </summary>
        private String GetManagedProjectOptionsSectionName(String aManagedProjectGUID)
        {
            return SectionNameManagedProjects + @"\" + aManagedProjectGUID;
        }

        /// <summary>
        /// Copies each GUID section of the reader into the live WorkspaceManager options under
        /// "Managed Projects\&lt;GUID&gt;". Used both for INI imports and for a previous version's
        /// Managed Projects key, since both store one section per GUID.
        /// </summary>
        private void ImportManagedProjectsInfo(RT_ClientServerInterface.IOptionsReader aIniFile)
        {
            RT_ClientServerInterface.IOptionsWriter optionsWriter = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsWriter("WorkspaceManager");
            using (optionsWriter as Dxp.Classes.Disposable)
            {
                // Passing an empty parent returns the reader's top-level sections, and each
                // non-empty name is treated as a project GUID.
                RT_CommonInterfaces.IStrings managedProjects = aIniFile.GetSections(String.Empty);
                int aCount = managedProjects.GetCount();
                for (int aIndex = 0; aIndex < aCount; aIndex++)
                {
                    String aManagedProjectGUID = managedProjects.GetItem(aIndex);
                    if (!String.IsNullOrEmpty(aManagedProjectGUID))
                    {
                        String aOptionMPSectionName = GetManagedProjectOptionsSectionName(aManagedProjectGUID);

                        // Import the LastIsShared flag
                        if (aIniFile.ValueExists(aManagedProjectGUID, OptionNameLastIsShared))
                        {
                            Boolean aValue = aIniFile.ReadBoolean(aManagedProjectGUID, OptionNameLastIsShared, false);
                            optionsWriter.WriteBoolean(aOptionMPSectionName, OptionNameLastIsShared, aValue);
                        }

                        // Import the LocalPath value
                        if (aIniFile.ValueExists(aManagedProjectGUID, OptionNameLocalPath))
                        {
                            String aValue = aIniFile.ReadString(aManagedProjectGUID, OptionNameLocalPath, String.Empty);
                            optionsWriter.WriteString(aOptionMPSectionName, OptionNameLocalPath, aValue);
                        }

                        RT_CommonInterfaces.IStrings aManagedProjectSections = aIniFile.ReadAllValues(aManagedProjectGUID);
                        int aManagedProjectSectionCount = aManagedProjectSections.GetCount();
                        for (int aManagedProjectSectionIndex = 0; aManagedProjectSectionIndex < aManagedProjectSectionCount; aManagedProjectSectionIndex++)
                        {
                            String aText = aManagedProjectSections.GetItem(aManagedProjectSectionIndex);
                            // Each item returned by ReadAllValues is "name=value" text, and the
                            // name is used as the key here. Only
                            // keys starting with "IsShared_" are copied; LastIsShared and
                            // LocalPath are handled above.
                            if (OptionsFormDataManager_ManagedProjects.GetKeyValuePair(aText, out String aName, out _))
                            {
                                // The value is read again by name through ReadBoolean rather than
                                // taken from the parsed text, so it follows the reader's own
                                // boolean parsing.
                                Boolean aValue = aIniFile.ReadBoolean(aManagedProjectGUID, aName, false);
                                optionsWriter.WriteBoolean(aOptionMPSectionName, aName, aValue);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does the reverse of ImportManagedProjectsInfo: it reads the live "Managed
        /// Projects\&lt;GUID&gt;" sections and writes each one to an INI section named by the bare
        /// GUID.
        /// </summary>
        private void ExportManagedProjectsInfo(RT_ClientServerInterface.IOptionsWriter aIniFile)
        {
            RT_ClientServerInterface.IOptionsReader optionsReader = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsReader("WorkspaceManager", String.Empty);
            using (optionsReader as Dxp.Classes.Disposable)
            {
                // Here the sections are asked for under the Managed Projects parent, so the names
                // returned are the GUID subsections.
                RT_CommonInterfaces.IStrings managedProjects = optionsReader.GetSections(SectionNameManagedProjects);
                int aCount = managedProjects.GetCount();
                for (int aIndex = 0; aIndex < aCount; aIndex++)
                {
                    String aManagedProjectGUID = managedProjects.GetItem(aIndex);
                    if (!String.IsNullOrEmpty(aManagedProjectGUID))
                    {
                        String aOptionMPSectionName = GetManagedProjectOptionsSectionName(aManagedProjectGUID);

                        // Export the LastIsShared flag
                        if (optionsReader.ValueExists(aOptionMPSectionName, OptionNameLastIsShared))
                        {
                            Boolean aValue = optionsReader.ReadBoolean(aOptionMPSectionName, OptionNameLastIsShared, false);
                            aIniFile.WriteBoolean(aManagedProjectGUID, OptionNameLastIsShared, aValue);
                        }

                        // Export the LocalPath value
                        if (optionsReader.ValueExists(aOptionMPSectionName, OptionNameLocalPath))
                        {
                            String aValue = optionsReader.ReadString(aOptionMPSectionName, OptionNameLocalPath, String.Empty);
                            aIniFile.WriteString(aManagedProjectGUID, OptionNameLocalPath, aValue);
                        }

                        RT_CommonInterfaces.IStrings aManagedProjectSections = optionsReader.ReadAllValues(aOptionMPSectionName);
                        int aManagedProjectSectionCount = aManagedProjectSections.GetCount();
                        for (int aManagedProjectSectionIndex = 0; aManagedProjectSectionIndex < aManagedProjectSectionCount; aManagedProjectSectionIndex++)
                        {
                            // Unlike the import, the exported value is the one GetKeyValuePair
                            // parsed, which is true only when the text after "=" is exactly "1".
                            if (OptionsFormDataManager_ManagedProjects.GetKeyValuePair(aManagedProjectSections.GetItem(aManagedProjectSectionIndex), out String aName, out Boolean aValue))
                            {
                                aIniFile.WriteBoolean(aManagedProjectGUID, aName, aValue);
                            }
                        }
                    }
                }
            }
        }

        #region OptionsFormFormsDataManager
        /// <summary>
        /// Follows the same save pattern as the general manager: write, flush, then list the file
        /// only if it exists.
        /// </summary>
        public override void SaveSettingsToFiles(RT_CommonInterfaces.IStrings aSettingsFiles)
        {
            String aFileName = GetIniFileName();
            RT_ClientServerInterface.IOptionsWriter optionsWriter = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsWriter_ForIniFile(aFileName);
            ExportManagedProjectsInfo(optionsWriter);
            optionsWriter.Flush();

            if (File.Exists(aFileName))
            {
                aSettingsFiles.Add(aFileName);
            }
        }

        public override void LoadSettingsFromFiles(RT_CommonInterfaces.IStrings aSettingsFiles, String aDocumentsInstallPath)
        {
            int aCount = aSettingsFiles.GetCount();
            for (int I = 0; I < aCount; I++)
            {
                String aFileName = aSettingsFiles.GetItem(I);
                // Only the first entry whose file name matches is considered. The loop stops there
                // even when that file is missing, so later entries with the same name are never
                // read.
                if (String.Equals(Path.GetFileName(aFileName), FileNameSysPrefManagedProjects, StringComparison.OrdinalIgnoreCase))
                {
                    if (File.Exists(aFileName))
                    {
                        RT_ClientServerInterface.IOptionsReader optionsReader = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsReader_FromIniFile(aFileName);
                        using (optionsReader as Dxp.Classes.Disposable)
                        {
                            ImportManagedProjectsInfo(optionsReader);
                        }
                    }
                    break;
                }
            }
        }

        public override void LoadSettingsFromPreviousVersion(int aPreviousVersionIndex)
        {
            String aPath = Dxp.Classes.OptionsManagerUtils.GetPrevSettings_PrefKeyRegRelPath(aPreviousVersionIndex);
            if (String.IsNullOrEmpty(aPath))
                return;

            // The reader is rooted at the previous version's Managed Projects key, so its
            // top-level sections are the GUIDs, the same layout the INI file uses.
            aPath = Path.Combine(aPath, "WorkspaceManager", SectionNameManagedProjects);
            RT_ClientServerInterface.IOptionsReader optionsReader = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsReader_FromRegistry(aPath);
            using (optionsReader as Dxp.Classes.Disposable)
            {
                ImportManagedProjectsInfo(optionsReader);
            }
        }
        #endregion // OptionsFormFormsDataManager

        /// <summary>
        /// Splits "name=value" text at the first "=" and accepts it only when the name starts with
        /// "IsShared_", ignoring case. For example, "IsShared_A=1" gives ("IsShared_A", true) and
        /// "IsShared_A=0" gives false with a true return. "LastIsShared=1", "=1" and text with no
        /// "=" return false with an empty name.
        /// </summary>
        internal static Boolean GetKeyValuePair(String aParameter, out String aName, out Boolean aValue)
        {
            aName = String.Empty;
            aValue = false;
            if (String.IsNullOrEmpty(aParameter))
                return false;

            Int32 aPos = aParameter.IndexOf("=");
            if (aPos < 0)
                return false;

            String aKey = aParameter.Substring(0, aPos);

            Boolean aResult = !String.IsNullOrEmpty(aKey) && aKey.StartsWith(OptionNameIsShared, StringComparison.OrdinalIgnoreCase);
            if (!aResult)
                return aResult;

            aName = aKey;
            // Only the exact text "1" counts as true; "true" or " 1" gives false.
            aValue = String.Equals(aParameter.Substring(aPos + 1), "1");
            return aResult;
        }
    }
    // ----------------------------------------------------------------------
    // TOptionsFormDataManager_ManagedProjects
    // ----------------------------------------------------------------------
}
