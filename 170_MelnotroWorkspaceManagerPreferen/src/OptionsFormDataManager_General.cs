/*
 * Saves and restores general workspace-manager preferences: three WsmPrefs flags, five client API
 * flags, and the reload-documents-modified-outside option stored as a string. Export writes them
 * to an INI file in the export-preferences folder. Import reads them from that INI file or from
 * earlier registry locations, split into a WorkspaceManager part for the WsmPrefs flags and a
 * Client part for the client values. Every read uses the current value as its default, so a
 * missing entry leaves that setting unchanged. Each public entry point then forwards the same call
 * to the internal options manager when one is available.
 */
using System.IO;

namespace Melnotro.WorkspaceManager.Preferences;

internal class OptionsFormDataManager_General : WSMOptionsFormDataManager
{
    private const string FileNameSysPrefGeneral = "WorkspaceManager_General.ini";
    private const string SectionSysPrefGeneral  = "SysPref_General";

    /// <summary>
    /// These keys are shared by the INI path and the registry path, so both read the same names;
    /// the three WsmPrefs keys are literals repeated in each method instead.
    /// </summary>
    private const string IdentSuppressStartupScreen        = "Suppress Startup Screen";
    private const string IdentOpenTasksIfNothingOpen       = "Open tasks if nothing open";
    private const string IdentUseSystemLocaleLanguage      = "Use System Locale Language";
    private const string IdentUseLocalizedDialogs          = "Use Localized Dialogs";
    private const string IdentUseLocalizedResources        = "Use Localized Resources";
    private const string IdentReloadDocumentsModifiedOutside = "ReloadDocumentsModifiedOutside";

    /// <summary>
    /// Looked up again on every access; callers use ?. on the result.
    /// </summary>
    private static RT_ClientServerInterface.IOptionsManager OptionsManager =>
        DXP.GlobalVars.Client.GetOptionsManager();

    /// <summary>
    /// The as-cast yields null when the internal options object lacks this interface, and every
    /// forwarding call is then skipped.
    /// </summary>
    private static RT_ClientServerInterface.IOptionsFormDataManager InternalOptionsManager =>
        DXP.GlobalVars.Client.GetInternalOptions() as RT_ClientServerInterface.IOptionsFormDataManager;

    /// <summary>
    /// This file is added to the list before the internal manager appends its own files.
    /// </summary>
    public override void SaveSettingsToFiles(RT_CommonInterfaces.IStrings aSettingsFiles)
    {
        string iniFileName = GetIniFileName();

        RT_ClientServerInterface.IOptionsWriter optionsWriter =
            OptionsManager?.GetOptionsWriter_ForIniFile(iniFileName);

        SaveToIniFile(optionsWriter, SectionSysPrefGeneral);

        optionsWriter.Flush();

        if (File.Exists(iniFileName))
            aSettingsFiles.Add(iniFileName);

        InternalOptionsManager?.SaveSettingsToFiles(aSettingsFiles);
    }

    /// <summary>
    /// Only the first entry with a matching name is loaded. The internal manager is called
    /// afterwards whether or not a match was found.
    /// </summary>
    public override void LoadSettingsFromFiles(RT_CommonInterfaces.IStrings aSettingsFiles, string aDocumentsInstallPath)
    {
        for (int i = 0, count = aSettingsFiles.GetCount(); i < count; i++)
        {
            string fileName = aSettingsFiles.GetItem(i);

            if (!DXP.StringUtils.SameText(Path.GetFileName(fileName), FileNameSysPrefGeneral))
                continue;

            if (!File.Exists(fileName))
                break;

            RT_ClientServerInterface.IOptionsReader optionsReader =
                OptionsManager?.GetOptionsReader_FromIniFile(fileName);

            using (optionsReader as Melnotro.Dxp.Classes.Disposable)
            {
                LoadFromIniFile(optionsReader, SectionSysPrefGeneral);
            }
            break;
        }

        InternalOptionsManager?.LoadSettingsFromFiles(aSettingsFiles, aDocumentsInstallPath);
    }

    /// <summary>
    /// Returns early when no registry path exists for the index, and the internal manager is not
    /// called in that case. Otherwise the WorkspaceManager and Client subpaths are read in turn.
    /// </summary>
    public override void LoadSettingsFromPreviousVersion(int aPreviousVersionIndex)
    {
        string regPath;

        regPath = Melnotro.Dxp.Classes.OptionsManagerUtils.GetPrevSettings_PrefKeyRegRelPath(aPreviousVersionIndex);

        if (string.IsNullOrEmpty(regPath))
            return;

        regPath = Path.Combine(regPath, "WorkspaceManager");

        RT_ClientServerInterface.IOptionsReader optionsReader = OptionsManager?.GetOptionsReader_FromRegistry(regPath);

        using (optionsReader as Melnotro.Dxp.Classes.Disposable)
        {
            LoadWorkspacePrefsFromRegsitryIniFile(optionsReader, "Workspace Preferences");
        }

        // The base path is fetched again from the index rather than reused, because regPath was
        // overwritten above.
        regPath = Path.Combine(Melnotro.Dxp.Classes.OptionsManagerUtils.GetPrevSettings_PrefKeyRegRelPath(aPreviousVersionIndex), "Client");

        optionsReader = OptionsManager?.GetOptionsReader_FromRegistry(regPath);

        using (optionsReader as Melnotro.Dxp.Classes.Disposable)
        {
            LoadClientPrefsFromRegsitryIniFile(optionsReader, "Client Preferences");
        }

        InternalOptionsManager?.LoadSettingsFromPreviousVersion(aPreviousVersionIndex);
    }

    /// <summary>
    /// Same two registry reads as the previous-version import, but rooted at the given registry
    /// path; aExtractedPath is only forwarded.
    /// </summary>
    public override void LoadSettingsFromPreR10DXPPrefs(string aRegistryPath, string aExtractedPath)
    {
        RT_ClientServerInterface.IOptionsReader optionsReader;
        optionsReader = OptionsManager?.GetOptionsReader_FromRegistry(Path.Combine(aRegistryPath, "WorkspaceManager"));

        using (optionsReader as Melnotro.Dxp.Classes.Disposable)
        {
            LoadWorkspacePrefsFromRegsitryIniFile(optionsReader, "Workspace Preferences");
        }

        optionsReader = OptionsManager?.GetOptionsReader_FromRegistry(Path.Combine(aRegistryPath, "Client"));

        using (optionsReader as Melnotro.Dxp.Classes.Disposable)
        {
            LoadClientPrefsFromRegsitryIniFile(optionsReader, "Client Preferences");
        }

        InternalOptionsManager?.LoadSettingsFromPreR10DXPPrefs(aRegistryPath, aExtractedPath);
    }

    private static string GetIniFileName() =>
        Path.Combine(DXP.GlobalVars.ClientAPI.SpecialFolder_ExportPreferences(), FileNameSysPrefGeneral);

    /// <summary>
    /// A null writer makes this a no-op.
    /// </summary>
    private void SaveToIniFile(RT_ClientServerInterface.IOptionsWriter aIniFile, string aSection)
    {
        if (aIniFile is null)
            return;

        RT_ClientServerInterface.IClientAPI_Interface clientAPI = DXP.GlobalVars.ClientAPI;

        aIniFile.WriteBoolean(aSection, "Reopen Workspace", WsmPrefs.GetReopenWorkspace());
        aIniFile.WriteBoolean(aSection, "Monitor Clipboard For DXP Only", WsmPrefs.GetMonitorClipboardForDXPOnly());
        aIniFile.WriteBoolean(aSection, "Use Left/Right Selection", WsmPrefs.GetUseLeftRightSelection());

        aIniFile.WriteBoolean(aSection, IdentSuppressStartupScreen, clientAPI.GetPrefSuppressStartupScreen());
        aIniFile.WriteBoolean(aSection, IdentOpenTasksIfNothingOpen, clientAPI.GetPrefOpenTasksIfNothingOpen());
        aIniFile.WriteBoolean(aSection, IdentUseSystemLocaleLanguage, clientAPI.GetUseSystemLocaleLanguage());
        aIniFile.WriteBoolean(aSection, IdentUseLocalizedDialogs, clientAPI.GetUseLocalizedDialogs());
        aIniFile.WriteBoolean(aSection, IdentUseLocalizedResources, clientAPI.GetUseLocalizedResources());

        // The enum value is cast to int and indexes ConfirmationOptionStrings, so that array's
        // order must follow the enum's ordinals.
        aIniFile.WriteString(aSection, IdentReloadDocumentsModifiedOutside,
            WorkspacePreferencesUtils.ConfirmationOptionStrings[(int)DXP.GlobalVars.ClientAPI
                .GetReloadDocumentsModifiedOutside()]);
    }

    /// <summary>
    /// Reads the same keys SaveToIniFile writes. For the confirmation option, the default is the
    /// string of the current option, and the text read is turned back into an option by
    /// StringToConfirmationOption.
    /// </summary>
    private void LoadFromIniFile(RT_ClientServerInterface.IOptionsReader aIniFile, string aSection)
    {
        RT_ClientServerInterface.IClientAPI_Interface clientAPI = DXP.GlobalVars.ClientAPI;

        WsmPrefs.SetReopenWorkspace(aIniFile.ReadBoolean(aSection, "Reopen Workspace",
            WsmPrefs.GetReopenWorkspace()));
        WsmPrefs.SetMonitorClipboardForDXPOnly(aIniFile.ReadBoolean(aSection, "Monitor Clipboard For DXP Only",
            WsmPrefs.GetMonitorClipboardForDXPOnly()));
        WsmPrefs.SetUseLeftRightSelection(aIniFile.ReadBoolean(aSection, "Use Left/Right Selection",
            WsmPrefs.GetUseLeftRightSelection()));

        clientAPI.SetPrefSuppressStartupScreen(aIniFile.ReadBoolean(aSection, IdentSuppressStartupScreen,
            clientAPI.GetPrefSuppressStartupScreen()));
        clientAPI.SetPrefOpenTasksIfNothingOpen(aIniFile.ReadBoolean(aSection, IdentOpenTasksIfNothingOpen,
            clientAPI.GetPrefOpenTasksIfNothingOpen()));
        clientAPI.SetUseSystemLocaleLanguage(aIniFile.ReadBoolean(aSection, IdentUseSystemLocaleLanguage,
            clientAPI.GetUseSystemLocaleLanguage()));
        clientAPI.SetUseLocalizedDialogs(aIniFile.ReadBoolean(aSection, IdentUseLocalizedDialogs,
            clientAPI.GetUseLocalizedDialogs()));
        clientAPI.SetUseLocalizedResources(aIniFile.ReadBoolean(aSection, IdentUseLocalizedResources,
            clientAPI.GetUseLocalizedResources()));

        clientAPI.SetReloadDocumentsModifiedOutside(WorkspacePreferencesUtils
            .StringToConfirmationOption(aIniFile.ReadString(aSection, IdentReloadDocumentsModifiedOutside,
                WorkspacePreferencesUtils.ConfirmationOptionStrings[(int)DXP.GlobalVars.ClientAPI
                    .GetReloadDocumentsModifiedOutside()])));
    }

    /// <summary>
    /// Reads only the three WsmPrefs flags, from the section the caller passes in.
    /// </summary>
    private void LoadWorkspacePrefsFromRegsitryIniFile(RT_ClientServerInterface.IOptionsReader aRegFile, string aSection)
    {
        WsmPrefs.SetReopenWorkspace(aRegFile.ReadBoolean(aSection, "Reopen Workspace",
            WsmPrefs.GetReopenWorkspace()));
        WsmPrefs.SetMonitorClipboardForDXPOnly(aRegFile.ReadBoolean(aSection, "Monitor Clipboard For DXP Only",
            WsmPrefs.GetMonitorClipboardForDXPOnly()));
        WsmPrefs.SetUseLeftRightSelection(aRegFile.ReadBoolean(aSection, "Use Left/Right Selection",
            WsmPrefs.GetUseLeftRightSelection()));
    }

    /// <summary>
    /// Reads the five client flags and the confirmation option with the same key names as the INI
    /// path.
    /// </summary>
    private void LoadClientPrefsFromRegsitryIniFile(RT_ClientServerInterface.IOptionsReader aRegFile, string aSection)
    {
        RT_ClientServerInterface.IClientAPI_Interface clientAPI = DXP.GlobalVars.ClientAPI;

        clientAPI.SetPrefSuppressStartupScreen(aRegFile.ReadBoolean(aSection, IdentSuppressStartupScreen,
            clientAPI.GetPrefSuppressStartupScreen()));
        clientAPI.SetPrefOpenTasksIfNothingOpen(aRegFile.ReadBoolean(aSection, IdentOpenTasksIfNothingOpen,
            clientAPI.GetPrefOpenTasksIfNothingOpen()));
        clientAPI.SetUseSystemLocaleLanguage(aRegFile.ReadBoolean(aSection, IdentUseSystemLocaleLanguage,
            clientAPI.GetUseSystemLocaleLanguage()));
        clientAPI.SetUseLocalizedDialogs(aRegFile.ReadBoolean(aSection, IdentUseLocalizedDialogs,
            clientAPI.GetUseLocalizedDialogs()));
        clientAPI.SetUseLocalizedResources(aRegFile.ReadBoolean(aSection, IdentUseLocalizedResources,
            clientAPI.GetUseLocalizedResources()));

        clientAPI.SetReloadDocumentsModifiedOutside(WorkspacePreferencesUtils
            .StringToConfirmationOption(aRegFile.ReadString(aSection, IdentReloadDocumentsModifiedOutside,
                WorkspacePreferencesUtils.ConfirmationOptionStrings[(int)DXP.GlobalVars.ClientAPI
                    .GetReloadDocumentsModifiedOutside()])));
    }
}
