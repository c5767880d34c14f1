/*
 * Holds the version-control settings in memory and moves them to and from the host's global
 * options store under the VersionControl server name, grouped into sections. The constructor
 * imports at once, so a new instance already shows the stored values; setters change memory only
 * until ExportToIni runs. Provider switches live in a dictionary keyed by provider type but are
 * stored under each provider's Id. IsVcsEnabled and GetSvnProvider build on these switches and on
 * the provider manager.
 */
using System.IO;
using System.Linq;
using Melnotro.VersionControl.Contracts.Interfaces;
using Melnotro.VersionControl.DomainServices.Constants;
using RT_ClientServerInterface;
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.DomainServices
{
    /// <summary>
    /// The version-control preferences, kept in the host's global options of the VersionControl
    /// server: which providers are enabled (by the provider's id; a provider not stored takes its
    /// default), the local history and the SVN database libraries' folders, the storage manager's
    /// switch. The values are read when imported and written when exported.
    /// </summary>
    public class VcsPreferences : IVcsPreferences
    {
        private const string ServerName = "VersionControl";
        private readonly IClient client;
        private readonly IProviderDefinitions providerDefinitions;
        private readonly IVcsProviderManager providerManager;
        /// <summary>
        /// Filled at import only for the providers listed in the definitions; any other type falls
        /// back in GetProviderEnabled.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<TProviderType, bool> providerEnabled = new();
        private bool hideNotInProject;

        public VcsPreferences(IClient client, IProviderDefinitions providerDefinitions, IVcsProviderManager providerManager)
        {
            this.client = client;
            this.providerDefinitions = providerDefinitions;
            this.providerManager = providerManager;
            ImportFromIni();
        }

        /// <summary>
        /// The initialisers act as defaults: each read below passes the current value as its
        /// fallback, so a missing key keeps 30 here.
        /// </summary>
        public int StartPurgingAfter { get; set; } = 30;
        public string GlobalRepositoryPath { get; set; } = string.Empty;
        public bool AddAutoSaves { get; set; }
        public string SvnDbLibRepositoryWorkingFolder { get; set; }
        public string SvnDbLibRepositoryWorkingFolderNotExpanded { get; set; }
        public string SvnDbLibRepositoryCacheFolder { get; set; }
        public string SvnDbLibRepositoryCacheFolderNotExpanded { get; set; }
        public int SvnDbLibUpdateThreshold { get; set; } = 5;
        public IVcsProject SVNDbLibWorkingFolderVCSProject { get; set; }

        public void ImportFromIni()
        {
            var reader = client?.GetOptionsManager()?.GetGlobalOptionsReader(ServerName);
            // Without a client, an options manager or a reader, nothing is read and every value
            // keeps its current one.
            if (reader == null)
                return;
            // Cleared first so that a provider dropped from the definitions does not keep an old
            // switch.
            providerEnabled.Clear();
            foreach (var metadata in providerDefinitions.ProvidersMetadata)
                providerEnabled[metadata.ProviderType] = reader.ReadBoolean(VcsPreferenceSections.Providers, metadata.Id, metadata.DefaultEnabled);
            StartPurgingAfter = reader.ReadInteger(VcsPreferenceSections.LocalHistory, nameof(StartPurgingAfter), StartPurgingAfter);
            GlobalRepositoryPath = reader.ReadString(VcsPreferenceSections.LocalHistory, nameof(GlobalRepositoryPath), GlobalRepositoryPath);
            AddAutoSaves = reader.ReadBoolean(VcsPreferenceSections.LocalHistory, nameof(AddAutoSaves), AddAutoSaves);
            // The stored folders keep their environment variables (for example %APPDATA%\x); the
            // expanded copies below are the ones used on disk. When no value is stored, the
            // default path under the application data folder is used.
            SvnDbLibRepositoryWorkingFolderNotExpanded = reader.ReadString(VcsPreferenceSections.SvnDbLib, "WorkingFolder", DefaultSvnDBLibRepositoryWorkingFolder());
            SvnDbLibRepositoryCacheFolderNotExpanded = reader.ReadString(VcsPreferenceSections.SvnDbLib, "CacheFolder", DefaultSvnDBLibRepositoryCacheFolder());
            SvnDbLibRepositoryWorkingFolder = System.Environment.ExpandEnvironmentVariables(SvnDbLibRepositoryWorkingFolderNotExpanded);
            SvnDbLibRepositoryCacheFolder = System.Environment.ExpandEnvironmentVariables(SvnDbLibRepositoryCacheFolderNotExpanded);
            SvnDbLibUpdateThreshold = reader.ReadInteger(VcsPreferenceSections.SvnDbLib, "UpdateThreshold", SvnDbLibUpdateThreshold);
            // This switch falls back to false rather than to its current value, so a missing key
            // turns it off on every import.
            hideNotInProject = reader.ReadBoolean(VcsPreferenceSections.StorageManager, "HideNotInProject", false);
        }

        public void ExportToIni()
        {
            var writer = client?.GetOptionsManager()?.GetGlobalOptionsWriter(ServerName);
            // Without a writer nothing is stored, and the in-memory values stay as they are.
            if (writer == null)
                return;
            foreach (var metadata in providerDefinitions.ProvidersMetadata)
                writer.WriteBoolean(VcsPreferenceSections.Providers, metadata.Id, GetProviderEnabled(metadata.ProviderType));
            writer.WriteInteger(VcsPreferenceSections.LocalHistory, nameof(StartPurgingAfter), StartPurgingAfter);
            writer.WriteString(VcsPreferenceSections.LocalHistory, nameof(GlobalRepositoryPath), GlobalRepositoryPath ?? string.Empty);
            writer.WriteBoolean(VcsPreferenceSections.LocalHistory, nameof(AddAutoSaves), AddAutoSaves);
            writer.WriteString(VcsPreferenceSections.SvnDbLib, "WorkingFolder", SvnDbLibRepositoryWorkingFolder ?? string.Empty);
            writer.WriteString(VcsPreferenceSections.SvnDbLib, "CacheFolder", SvnDbLibRepositoryCacheFolder ?? string.Empty);
            writer.WriteInteger(VcsPreferenceSections.SvnDbLib, "UpdateThreshold", SvnDbLibUpdateThreshold);
            writer.WriteBoolean(VcsPreferenceSections.StorageManager, "HideNotInProject", hideNotInProject);
        }

        /// <summary>A provider never stored takes its definition's default; one without a definition is off.</summary>
        public bool GetProviderEnabled(TProviderType providerType) =>
            providerEnabled.TryGetValue(providerType, out var enabled) ? enabled : providerDefinitions.GetProviderByType(providerType)?.DefaultEnabled ?? false;

        /// <summary>
        /// Changes memory only; ExportToIni stores it. A type missing from the definitions is kept
        /// here but is never written.
        /// </summary>
        public void SetProviderEnabled(TProviderType type, bool value) => providerEnabled[type] = value;

        public string DefaultSvnDBLibRepositoryWorkingFolder() =>
            Path.Combine(client?.GetClientAPI()?.SpecialFolder_MelnotroApplicationData() ?? string.Empty, VcsPreferenceDefaults.SVNDBLibWorkingFolderName);

        public string DefaultSvnDBLibRepositoryCacheFolder() =>
            Path.Combine(client?.GetClientAPI()?.SpecialFolder_MelnotroApplicationData() ?? string.Empty, VcsPreferenceDefaults.SVNDBLibCacheFolderName);

        /// <summary>Version control is on while any provider other than the local-only one is enabled.</summary>
        public bool IsVcsEnabled() =>
            providerDefinitions.ProvidersMetadata.Any(m => m.ProviderType != TProviderType.ptLocalOnly && GetProviderEnabled(m.ProviderType));

        /// <summary>
        /// SVNU is tried before SVN. A provider of another kind, or no provider, gives null through
        /// the as cast.
        /// </summary>
        public ISVNVcsProvider GetSvnProvider() =>
            (providerManager.GetProviderByType(TProviderType.ptSVNU) ?? providerManager.GetProviderByType(TProviderType.ptSVN)) as ISVNVcsProvider;

        /// <summary>
        /// Answers from memory; the value reaches the options store only through ExportToIni.
        /// </summary>
        public bool GetHideNotInProject() => hideNotInProject;

        public void SetHideNotInProject(bool value) => hideNotInProject = value;
    }
}
