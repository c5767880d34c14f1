/*
 * Stores four recovery and autosave preferences held in WsmPrefs in a single ini file in the
 * export-preferences folder, and loads them back from one of three sources. The sources are a list
 * of settings files, the registry key of a previous version, or an older registry path. Every load
 * funnels through LoadFromIniFile, which accepts any IOptionsReader, so file and registry sources
 * share the same key names. File reads use the "SysPref_Backup" section, while both registry
 * sources read the "Workspace Preferences" section.
 */
using System;
using System.IO;
using RT_ClientServerInterface;
using RT_CommonInterfaces;

namespace Melnotro.WorkspaceManager.Preferences;

internal class OptionsFormDataManager_Backup : WSMOptionsFormDataManager
{
    private const string FileNameSysPrefBackup = "WorkspaceManager_Backup.ini";

    private const string SectionSysPrefBackup = "SysPref_Backup";

    public OptionsFormDataManager_Backup()
    {
    }

    /// <summary>
    /// The file name is fixed, so each save to the same export folder overwrites the previous
    /// backup settings file.
    /// </summary>
    private string GetIniFileName()
    {
        return Path.Combine(DXP.GlobalVars.ClientApi.SpecialFolder_ExportPreferences(), FileNameSysPrefBackup);
    }

    /// <summary>
    /// Each read passes the current WsmPrefs value as its default, so a missing key leaves that
    /// preference unchanged instead of resetting it.
    /// </summary>
    private void LoadFromIniFile(IOptionsReader aIniFile, string aSection)
    {
        WsmPrefs.SetCreateRecovery(aIniFile.ReadBoolean(aSection, "Create recovery", WsmPrefs.GetCreateRecovery()));
        WsmPrefs.SetRecoveryInterval(aIniFile.ReadInteger(aSection, "Recovery interval", WsmPrefs.GetRecoveryInterval()));
        WsmPrefs.SetNumberAutoSaveVersions(aIniFile.ReadInteger(aSection, "Number of autosave versions", WsmPrefs.GetNumberAutoSaveVersions()));
        WsmPrefs.SetDefaultRecoveryPathNotExpanded(aIniFile.ReadString(aSection, "Default Recovery Path", WsmPrefs.GetDefaultRecoveryPathNotExpanded()));
    }

    /// <summary>
    /// Uses the same four key names as LoadFromIniFile; a key renamed here must also be renamed
    /// there or the value will not load back.
    /// </summary>
    private void SaveToIniFile(IOptionsWriter aIniFile, string aSection)
    {
        aIniFile.WriteBoolean(aSection, "Create recovery", WsmPrefs.GetCreateRecovery());
        aIniFile.WriteInteger(aSection, "Recovery interval", WsmPrefs.GetRecoveryInterval());
        aIniFile.WriteInteger(aSection, "Number of autosave versions", WsmPrefs.GetNumberAutoSaveVersions());
        aIniFile.WriteString(aSection, "Default Recovery Path", WsmPrefs.GetDefaultRecoveryPathNotExpanded());
    }

    public override void SaveSettingsToFiles(IStrings aSettingsFiles)
    {
        string iniFileName = GetIniFileName();
        IOptionsWriter optionsWriter_ForIniFile = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsWriter_ForIniFile(iniFileName);
        SaveToIniFile(optionsWriter_ForIniFile, SectionSysPrefBackup);
        // Flush comes before the existence check, so the path is listed only when the writer has
        // produced the file.
        optionsWriter_ForIniFile.Flush();
        if (File.Exists(iniFileName))
        {
            aSettingsFiles.Add(iniFileName);
        }
    }

    public override void LoadSettingsFromFiles(IStrings aSettingsFiles, string aDocumentsInstallPath)
    {
        int count = aSettingsFiles.GetCount();
        for (int i = 0; i < count; i++)
        {
            string item = aSettingsFiles.GetItem(i);
            // Entries are matched by bare file name, ignoring directory and letter case, so only
            // the backup ini is picked out of a mixed list.
            if (!string.Equals(Path.GetFileName(item), FileNameSysPrefBackup, StringComparison.OrdinalIgnoreCase))
            {
                continue;
            }
            if (!File.Exists(item))
            {
                // The first name match ends the search even if that file is missing; later
                // duplicates are never tried and no preferences change.
                break;
            }
            IOptionsReader optionsReader_FromIniFile = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsReader_FromIniFile(item);
            // If the reader is not a Dxp.Classes.Disposable, the as-cast yields null and the using
            // block runs without disposing anything.
            using (optionsReader_FromIniFile as Dxp.Classes.Disposable)
            {
                LoadFromIniFile(optionsReader_FromIniFile, SectionSysPrefBackup);
            }
            break;
        }
    }

    public override void LoadSettingsFromPreviousVersion(int aPreviousVersionIndex)
    {
        string prevSettings_PrefKeyRegRelPath = Dxp.Classes.OptionsManagerUtils.GetPrevSettings_PrefKeyRegRelPath(aPreviousVersionIndex);
        // An empty or null relative path means there is no previous version to read, and nothing
        // is loaded.
        if (!string.IsNullOrEmpty(prevSettings_PrefKeyRegRelPath))
        {
            // Appends the WorkspaceManager subkey beneath the previous version's preference key.
            prevSettings_PrefKeyRegRelPath = Path.Combine(prevSettings_PrefKeyRegRelPath, "WorkspaceManager");
            IOptionsReader optionsReader_FromRegistry = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsReader_FromRegistry(prevSettings_PrefKeyRegRelPath);
            using (optionsReader_FromRegistry as Dxp.Classes.Disposable)
            {
                LoadFromIniFile(optionsReader_FromRegistry, "Workspace Preferences");
            }
        }
    }

    public override void LoadSettingsFromPreR10DXPPrefs(string aRegistryPath, string aExtractedPath)
    {
        IOptionsReader optionsReader_FromRegistry = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsReader_FromRegistry(Path.Combine(aRegistryPath, "WorkspaceManager"));
        using (optionsReader_FromRegistry as Dxp.Classes.Disposable)
        {
            LoadFromIniFile(optionsReader_FromRegistry, "Workspace Preferences");
        }
    }
}
