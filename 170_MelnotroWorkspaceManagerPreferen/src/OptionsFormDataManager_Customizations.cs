/*
 * Exports and imports the client's UI customizations by delegating to DXP.GlobalVars.Client. On
 * export it lists the customization file it produced, plus a sibling file with the .RAF extension
 * when one exists. On import only the first listed file is used. The by-mode variant maps the
 * import mode to a flag, so merge and overwrite imports share one path. Older versions are read
 * from a folder path rather than a file.
 */
using System.IO;
using RT_ClientServerInterface;
using RT_CommonInterfaces;
using rt_basic;

namespace Melnotro.WorkspaceManager.Preferences;

internal class OptionsFormDataManager_Customizations : WSMOptionsFormDataManager, IOptionsFormDataManagerExt
{
    public OptionsFormDataManager_Customizations()
    {
    }

    public override void SaveSettingsToFiles(IStrings aSettingsFiles)
    {
        string exportFile = DXP.GlobalVars.Client.SaveCustomizationsForExport();
        if (File.Exists(exportFile))
        {
            aSettingsFiles.Add(exportFile);
        }
        // The .RAF file is looked for beside the export file under the same base name, and is
        // listed only if the client wrote it.
        string path = Path.ChangeExtension(exportFile, ".RAF");
        if (File.Exists(path))
        {
            aSettingsFiles.Add(path);
        }
    }

    public override void LoadSettingsFromFiles(IStrings aSettingsFiles, string aDocumentsInstallPath)
    {
        // With an empty list the client receives string.Empty as the path.
        string filePath = string.Empty;
        if (aSettingsFiles.GetCount() > 0)
        {
            filePath = aSettingsFiles.GetItem(0);
        }
        DXP.GlobalVars.Client.LoadCustomizationsFromFile(filePath);
    }

    public override void LoadSettingsFromPreviousVersion(int aPreviousVersionIndex)
    {
        string prevSettings_SpecialFolder_MelnotroApplicationData = Dxp.Classes.SettingsUtils.GetPrevSettings_SpecialFolder_MelnotroApplicationData(aPreviousVersionIndex);
        // Combining with "." appends a dot segment to the previous version's application-data
        // folder before the client loads customizations from it.
        DXP.GlobalVars.Client.LoadCustomizationsFromPath(Path.Combine(prevSettings_SpecialFolder_MelnotroApplicationData, "."));
    }

    public override void LoadSettingsFromPreR10DXPPrefs(string aRegistryPath, string aExtractedPath)
    {
        DXP.GlobalVars.Client.LoadCustomizationsFromPath(Path.Combine(aExtractedPath, "."));
    }

    public void LoadSettingsFromFilesByMode(IStrings argSettingsFiles, string argDocumentsInstallPath, TOptionsRecImportMode argImportMode)
    {
        string argPath = string.Empty;
        if (argSettingsFiles.GetCount() > 0)
        {
            argPath = argSettingsFiles.GetItem(0);
        }
        // The flag is true for every mode except orImportOverwrite.
        DXP.GlobalVars.Client.LoadCustomizationsFromFileByMode(argPath, argImportMode != TOptionsRecImportMode.orImportOverwrite);
    }
}
