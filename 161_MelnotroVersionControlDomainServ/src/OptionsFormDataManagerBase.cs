using System.IO;
using System.Linq;
using Melnotro.VersionControl.Contracts.Interfaces;
using RT_ClientServerInterface;
using RT_CommonInterfaces;

namespace Melnotro.VersionControl.DomainServices
{
    /// <summary>
    /// An options page's data kept in one ini file: exported to the host's export-preferences
    /// folder, imported from the exported files that name it, from a previous version's application
    /// data folder or from the folder pre-R10 preferences were extracted to. The page reads and
    /// writes its own sections.
    /// </summary>
    public abstract class OptionsFormDataManagerBase : IOptionsFormDataManager
    {
        private readonly IClient client;
        private readonly IFileSystemService fileSystemService;
        private readonly string fileName;

        protected OptionsFormDataManagerBase(IClient client, IFileSystemService fileSystemService, string fileName)
        {
            this.client = client;
            this.fileSystemService = fileSystemService;
            this.fileName = fileName;
        }

        protected abstract void LoadSettings(IOptionsReader optionsReader, IStrings settingsFiles);

        protected abstract void LoadPreviousSettings(IOptionsReader optionsReader, int previousVersionIndex);

        protected abstract void LoadPreR10DXPSettings(IOptionsReader optionsReader, string registryPath, string extractedPath);

        protected abstract void SaveSettings(IOptionsWriter optionsWriter, IStrings settingsFiles);

        public void SaveSettingsToFiles(IStrings settingsFiles)
        {
            // The file is added to the list so the host exports it with the others.
            var settingsPath = Path.Combine(client.GetClientAPI().SpecialFolder_ExportPreferences(), fileName);
            settingsFiles.Add(settingsPath);
            SaveSettings(client.GetOptionsManager().GetOptionsWriter_ForIniFile(settingsPath), settingsFiles);
        }

        /// <summary>
        /// Nothing is read when none of the files is this page's.
        /// </summary>
        public void LoadSettingsFromFiles(IStrings settingsFiles, string documentsInstallPath)
        {
            var settingsPath = Enumerable.Range(0, settingsFiles.GetCount())
                .Select(settingsFiles.GetItem)
                .FirstOrDefault(path => string.Equals(fileSystemService.GetFileName(path), fileName, System.StringComparison.OrdinalIgnoreCase));
            if (settingsPath != null && fileSystemService.IsFileExists(settingsPath))
            {
                LoadSettings(client.GetOptionsManager().GetOptionsReader_FromIniFile(settingsPath), settingsFiles);
            }
        }

        public void LoadSettingsFromPreviousVersion(int previousVersionIndex)
        {
            var settingsPath = Path.Combine(client.GetClientAPI().GetPrevSettings_SpecialFolder_MelnotroApplicationData(previousVersionIndex), fileName);
            if (fileSystemService.IsFileExists(settingsPath))
            {
                LoadPreviousSettings(client.GetOptionsManager().GetOptionsReader_FromIniFile(settingsPath), previousVersionIndex);
            }
        }

        public void LoadSettingsFromPreR10DXPPrefs(string registryPath, string extractedPath)
        {
            var settingsPath = Path.Combine(extractedPath ?? string.Empty, fileName);
            if (fileSystemService.IsFileExists(settingsPath))
            {
                LoadPreR10DXPSettings(client.GetOptionsManager().GetOptionsReader_FromIniFile(settingsPath), registryPath, extractedPath);
            }
        }
    }
}
