/*
 * Moves the local history preferences between the preferences service and the options file handled
 * by OptionsFormDataManagerBase. Loading takes the service's current preferences as defaults,
 * overlays whatever the reader finds, and hands the result back to the service. Saving reads the
 * service's current preferences and writes three keys. The service object is therefore what both
 * directions meet at.
 */
using Melnotro.VersionControl.Contracts.Interfaces;
using Melnotro.VersionControl.DomainServices.Constants;
using RT_ClientServerInterface;
using RT_CommonInterfaces;

namespace Melnotro.VersionControl.DomainServices
{
    /// <summary>
    /// Keeps the local history page's settings (days before purging, the global repository, auto
    /// saves) in the LocalHistory section of DataManagement_LocalHistory.ini; a key the file lacks
    /// keeps the current value. An empty repository path is no global repository.
    /// </summary>
    internal class LocalHistoryOptionsFormDataManager : OptionsFormDataManagerBase, ILocalHistoryOptionsFormDataManager
    {
        /// <summary>
        /// Handed to the base constructor as the options file this manager reads and writes.
        /// </summary>
        const string FileNameLocalHistory = "DataManagement_LocalHistory.ini";

        private readonly IPreferencesLocalHistoryService preferencesService;

        public LocalHistoryOptionsFormDataManager(IClient client, IFileSystemService fileSystemService, IPreferencesLocalHistoryService preferencesService)
            : base(client, fileSystemService, FileNameLocalHistory)
        {
            this.preferencesService = preferencesService;
        }

        /// <summary>
        /// All three load hooks read the same keys. Settings from a previous version or from
        /// LoadPreR10DXPSettings are taken over unchanged, and the hooks' extra arguments are not
        /// used.
        /// </summary>
        protected override void LoadSettings(IOptionsReader optionsReader, IStrings settingsFiles) => Load(optionsReader);

        protected override void LoadPreviousSettings(IOptionsReader optionsReader, int previousVersionIndex) => Load(optionsReader);

        protected override void LoadPreR10DXPSettings(IOptionsReader optionsReader, string registryPath, string extractedPath) => Load(optionsReader);

        protected override void SaveSettings(IOptionsWriter optionsWriter, IStrings settingsFiles)
        {
            var preferences = preferencesService.GetLocalHistoryPreferences();
            optionsWriter.WriteInteger(VcsPreferenceSections.LocalHistory, "StartPurgingAfter", preferences.NumberOfDays);
            // With the global repository off, an empty path is written whatever
            // GlobalRepositoryPath holds, so the stored path also carries UseGlobalRepository;
            // there is no separate key for the flag.
            optionsWriter.WriteString(VcsPreferenceSections.LocalHistory, "GlobalRepositoryPath", preferences.UseGlobalRepository ? preferences.GlobalRepositoryPath : string.Empty);
            optionsWriter.WriteBoolean(VcsPreferenceSections.LocalHistory, "AddAutoSaves", preferences.AddAutoSaves);
        }

        private void Load(IOptionsReader optionsReader)
        {
            var preferences = preferencesService.GetLocalHistoryPreferences();
            preferences.NumberOfDays = optionsReader.ReadInteger(VcsPreferenceSections.LocalHistory, "StartPurgingAfter", preferences.NumberOfDays);
            // The default mirrors what SaveSettings would write, so a missing key keeps both flag
            // and path. With the flag true and path D:\Hist, no key yields D:\Hist and the flag
            // stays true. With the flag false, the default is empty and the flag stays false.
            var repositoryPath = optionsReader.ReadString(VcsPreferenceSections.LocalHistory, "GlobalRepositoryPath", preferences.UseGlobalRepository ? preferences.GlobalRepositoryPath : string.Empty);
            preferences.UseGlobalRepository = !string.IsNullOrEmpty(repositoryPath);
            // An empty stored path turns the global repository off but leaves the earlier
            // GlobalRepositoryPath in place instead of clearing it.
            if (preferences.UseGlobalRepository)
            {
                preferences.GlobalRepositoryPath = repositoryPath;
            }
            preferences.AddAutoSaves = optionsReader.ReadBoolean(VcsPreferenceSections.LocalHistory, "AddAutoSaves", preferences.AddAutoSaves);
            // Passing the edited object back through SaveSettings stores the loaded values whether
            // or not GetLocalHistoryPreferences returned a copy.
            preferencesService.SaveSettings(preferences);
        }
    }
}
