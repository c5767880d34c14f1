/*
 * Exports and restores the desktop window layout through the client's layout save/load manager,
 * which writes and reads the layout file itself. This class only passes file paths along and sends
 * previous-version imports straight to that manager.
 */
using System.IO;
using Melnotro.Dxp.Classes;
using Melnotro.Com;
using RT_ClientServerInterface;
using RT_CommonInterfaces;


namespace Melnotro.WorkspaceManager.Preferences
{
    class OptionsFormDataManager_DesktopLayout : WSMOptionsFormDataManager
    {
        public OptionsFormDataManager_DesktopLayout()
        {
        }

        public override void SaveSettingsToFiles(IStrings aSettingsFiles)
        {
            string lSettingsLayoutFile = DXP.GlobalVars.Client.GetLayoutSaveLoadManager().SaveLayout_ToFileForExport();
            //  returning Settings file
            if (File.Exists(lSettingsLayoutFile))
            {
                aSettingsFiles.Add(lSettingsLayoutFile);
            }
        }

        /// <summary>
        /// Uses only the first list entry, whatever its name. An empty list leaves the path empty,
        /// File.Exists returns false and no layout is restored.
        /// </summary>
        public override void LoadSettingsFromFiles(IStrings aSettingsFiles, string aDocumentsInstallPath)
        {
            string lSettingsLayoutFile = string.Empty;
            if (aSettingsFiles.GetCount() > 0)
            {
                lSettingsLayoutFile = aSettingsFiles.GetItem(0);
            }
            if (File.Exists(lSettingsLayoutFile))
            {
                DXP.GlobalVars.Client.GetLayoutSaveLoadManager().RestoreLayout_FromFile(lSettingsLayoutFile);
            }
        }

        public override void LoadSettingsFromPreviousVersion(int aPreviousVersionIndex)
        {
            DXP.GlobalVars.Client.GetLayoutSaveLoadManager().RestoreLayout_FromPreviousVersion(aPreviousVersionIndex);
        }

    }
}
