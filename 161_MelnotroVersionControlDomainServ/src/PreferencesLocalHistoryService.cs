/*
 * Connects local-history preference objects with the workspace's local history manager, and copies
 * some values into the shared VCS preferences. SaveSettings pushes the purge days, the global
 * repository path and the auto-save flag into the manager, then reads the stored path back into
 * vcsPreferences. GetLocalHistoryPreferences builds the object back from the manager;
 * GetDefaultLocalHistoryPreferences returns fixed values. When no global path is stored, both
 * getters fall back to a "Repository" folder under the client's application data folder.
 */
using Melnotro.VersionControl.Contracts.Interfaces;
using Melnotro.VersionControl.Contracts.Models;
using RT_ClientServerInterface;
using System.IO;

namespace Melnotro.VersionControl.DomainServices
{
    public class PreferencesLocalHistoryService : IPreferencesLocalHistoryService
    {
        private readonly IClient client;
        private readonly IVcsPreferences vcsPreferences;
        /// <summary>
        /// Fetched from the workspace once, in the constructor; all reads and writes below go
        /// through this one manager.
        /// </summary>
        private readonly RT_LocalHistory.ILocalHistoryManager localHistoryManager;

        public PreferencesLocalHistoryService(IClient client, IDXPWorkSpace workSpace, IVcsPreferences vcsPreferences)
        {
            this.client = client;
            localHistoryManager = workSpace.DM_LocalHistoryManager();
            this.vcsPreferences = vcsPreferences;
        }
        public void SaveSettings(ILocalHistoryPreferences localHistory)
        {
            vcsPreferences.StartPurgingAfter = localHistory.NumberOfDays;
            localHistoryManager.SetStartPurgingAfter(localHistory.NumberOfDays);

            if (localHistory.UseGlobalRepository)
            {
                // Environment variables in the entered path are expanded before storing, so the
                // manager holds the expanded form.
                localHistoryManager.SetGlobalRepositoryPath(Melnotro.Dxp.Classes.SettingsUtils.GetExpandedEnvironmentPath(localHistory.GlobalRepositoryPath));
            }
            else
            {
                // An empty path is how "no global repository" is stored;
                // GetLocalHistoryPreferences derives UseGlobalRepository from whether this value
                // is empty.
                localHistoryManager.SetGlobalRepositoryPath(string.Empty);
            }

            localHistoryManager.SetAddAutoSaves(localHistory.AddAutoSaves);
            // Read back from the manager instead of the input, so vcsPreferences gets the expanded
            // path, or empty when the global repository is off.
            vcsPreferences.GlobalRepositoryPath = localHistoryManager.GetGlobalRepositoryPath();
        }

        public ILocalHistoryPreferences GetLocalHistoryPreferences()
        {
            // UseGlobalRepository is true exactly when the manager holds a non-empty path, yet
            // GlobalRepositoryPath still falls back to the default folder, so callers get a path
            // even when the option is off.
            return new LocalHistoryPreferences
            {
                AddAutoSaves = localHistoryManager.GetAddAutoSaves(),
                UseGlobalRepository = !string.IsNullOrEmpty(localHistoryManager.GetGlobalRepositoryPath()),
                NumberOfDays = localHistoryManager.GetStartPurgingAfter(),
                GlobalRepositoryPath = GetRepositoryPath()
            };
        }

        public ILocalHistoryPreferences GetDefaultLocalHistoryPreferences()
        {
            // Nothing here is written to the manager; the values only take effect if the caller
            // passes this object to SaveSettings.
            return new LocalHistoryPreferences
            {
                AddAutoSaves = false,
                UseGlobalRepository = false,
                NumberOfDays = 7,
                GlobalRepositoryPath = GetRepositoryPath(true)
            };
        }
        /// <summary>
        /// With isDefault true the manager is not consulted at all.
        /// </summary>
        private string GetRepositoryPath(bool isDefault = false)
        {
            if (isDefault)
            {
                return GetDefaultRepositoryPath();
            }
            var globalRepositoryPath = localHistoryManager.GetGlobalRepositoryPath();
            if (string.IsNullOrEmpty(globalRepositoryPath))
            {
                globalRepositoryPath = GetDefaultRepositoryPath();
            }

            return globalRepositoryPath;
        }

        private string GetDefaultRepositoryPath()
        {
            const string rootFolder = "Repository";
            // For an application data folder D the result is D combined with "Repository".
            return Path.Combine(client.GetClientAPI().SpecialFolder_MelnotroApplicationData(), rootFolder);
        }
    }
}
