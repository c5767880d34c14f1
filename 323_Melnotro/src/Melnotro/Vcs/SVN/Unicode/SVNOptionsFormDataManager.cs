/*
 * Moves the SVN version setting between the SVNPreferences singleton and settings files. Export
 * writes it to a fixed ini file name and lists that file. Import finds the file with that name in
 * the list and reads the value back. Migration loads the whole SVN section from a previous
 * version's stored preferences, and both load paths then persist the result with SaveToIni.
 */
using System;
using System.Linq;
using DXP;
using System.IO;
using Melnotro.ResourceUtils;


namespace Melnotro.Vcs.SVN.Unicode
{
    class SvnOptionsFormDataManager : OptionsFormDataManager
    {
        private const string PreferencesFileName = "DataManagement_VersionControl_SVN.ini";

        public override void SaveSettingsToFiles(IStrings settingsFiles)
        {
            // The preferences file goes in the client's export-preferences folder under a fixed
            // name, which LoadSettingsFromFiles later matches.
            var prefPath = Path.Combine(IClientHelper.GetClientAPI(GlobalVars.Client).SpecialFolder_ExportPreferences(), PreferencesFileName);
            var writer = IOptionsManagerHelper.GetOptionsWriter_ForIniFile(IClientHelper.GetOptionsManager(GlobalVars.Client), prefPath);
            var svnVersionId = SVNPreferences.GetInstance().SvnVersion;

            writer.WriteString("SVN", "SVNVersion", svnVersionId);
            // Flushed before the existence check, because the file is only listed once it is on
            // disk.
            writer.Flush();

            if (Path.IsPathRooted(prefPath) && File.Exists(prefPath))
            {
                settingsFiles.Add(prefPath);
            }
        }

        public override void LoadSettingsFromFiles(IStrings settingsFiles, string documentsInstallPath)
        {
            // Picks the first listed file whose name matches, ignoring case; FirstOrDefault gives
            // null when none matches.
            var prefPath = Enumerable.Range(0, settingsFiles.GetCount())
                .Select(i => settingsFiles.GetItem(i))
                .FirstOrDefault(s => string.Equals(Path.GetFileName(s), PreferencesFileName, StringComparison.OrdinalIgnoreCase));
            var reader = IOptionsManagerHelper.GetOptionsReader_FromIniFile(IClientHelper.GetOptionsManager(GlobalVars.Client), prefPath);
            // A missing key falls back to version 1.9.
            var svnVersionId = reader.ReadString("SVN", "SVNVersion", "1.9");
            SVNPreferences.GetInstance().SvnVersion = svnVersionId;
            
            SVNPreferences.GetInstance().SaveToIni();
        }

        public override void LoadSettingsFromPreviousVersion(int previousVersionIndex)
        {
            var previousPreferencesPath = IClientHelper.GetClientAPI(GlobalVars.Client).GetPrevSettings_SpecialKey_SoftwareMelnotroAppDXP(previousVersionIndex);
            if (String.IsNullOrEmpty(previousPreferencesPath))
            {
                return;
            }
            // Preferences from the previous version are read from its VersionControl subkey.
            previousPreferencesPath += @"\Preferences\VersionControl";

            var reader = IOptionsManagerHelper.GetOptionsReader(IClientHelper.GetOptionsManager(GlobalVars.Client), "#", "#" + previousPreferencesPath);
            SVNPreferences.GetInstance().LoadFromIni(reader, "SVN");
            SVNPreferences.GetInstance().SaveToIni();
        }
    }
}
