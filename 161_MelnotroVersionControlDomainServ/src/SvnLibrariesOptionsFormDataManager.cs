/*
 * Moves the SVN libraries preferences between the preferences service and the options file kept by
 * OptionsFormDataManagerBase. Every load hook runs the same Load, which reads each key with the
 * service's current value as its default and hands the result back to the service. SaveSettings
 * writes the service's current values.
 */
using Melnotro.VersionControl.Contracts.Interfaces;
using Melnotro.VersionControl.DomainServices.Constants;
using RT_ClientServerInterface;
using RT_CommonInterfaces;

namespace Melnotro.VersionControl.DomainServices
{
    /// <summary>
    /// Keeps the SVN libraries page's settings (working and cache folders, update threshold) in the
    /// SVNDbLib section of DataManagement_SVNLibraries.ini; a key the file lacks keeps the current value.
    /// </summary>
    internal class SvnLibrariesOptionsFormDataManager : OptionsFormDataManagerBase, ISvnLibrariesOptionsFormDataManager
    {
        /// <summary>
        /// Handed to the base constructor as the options file this manager reads and writes.
        /// </summary>
        const string FileNameSvnLibraries = "DataManagement_SVNLibraries.ini";

        private readonly IPreferencesSvnLibrariesService preferencesService;

        public SvnLibrariesOptionsFormDataManager(IClient client, IFileSystemService fileSystemService, IPreferencesSvnLibrariesService preferencesService)
            : base(client, fileSystemService, FileNameSvnLibraries)
        {
            this.preferencesService = preferencesService;
        }

        /// <summary>
        /// All three load hooks read the same keys, so a previous version's file or
        /// LoadPreR10DXPSettings is taken over unchanged; their extra arguments go unused.
        /// </summary>
        protected override void LoadSettings(IOptionsReader optionsReader, IStrings settingsFiles) => Load(optionsReader);

        protected override void LoadPreviousSettings(IOptionsReader optionsReader, int previousVersionIndex) => Load(optionsReader);

        protected override void LoadPreR10DXPSettings(IOptionsReader optionsReader, string registryPath, string extractedPath) => Load(optionsReader);

        protected override void SaveSettings(IOptionsWriter optionsWriter, IStrings settingsFiles)
        {
            var preferences = preferencesService.GetSvnLibrariesPreferences();
            // Null folders are written as empty strings.
            optionsWriter.WriteString(VcsPreferenceSections.SvnDbLib, "WorkingFolder", preferences.WorkingFolder ?? string.Empty);
            optionsWriter.WriteString(VcsPreferenceSections.SvnDbLib, "CacheFolder", preferences.CacheFolder ?? string.Empty);
            optionsWriter.WriteInteger(VcsPreferenceSections.SvnDbLib, "UpdateThreshold", preferences.UpdateThreshold);
        }

        private void Load(IOptionsReader optionsReader)
        {
            var preferences = preferencesService.GetSvnLibrariesPreferences();
            // An empty string read from the file is stored as it is; unlike the local history
            // path, it switches nothing off here.
            preferences.WorkingFolder = optionsReader.ReadString(VcsPreferenceSections.SvnDbLib, "WorkingFolder", preferences.WorkingFolder);
            preferences.CacheFolder = optionsReader.ReadString(VcsPreferenceSections.SvnDbLib, "CacheFolder", preferences.CacheFolder);
            // The threshold's range is not checked; whatever integer the file holds is kept.
            preferences.UpdateThreshold = optionsReader.ReadInteger(VcsPreferenceSections.SvnDbLib, "UpdateThreshold", preferences.UpdateThreshold);
            // Passing the object back through SaveSettings stores the loaded values whether or not
            // GetSvnLibrariesPreferences returned a copy.
            preferencesService.SaveSettings(preferences);
        }
    }
}
