/*
 * Loads and saves which VCS providers are enabled, as booleans in the "Providers" section of the
 * options file named below, through the base class's reader and writer. It also passes each
 * provider's own settings to that provider's option-page data manager. The three load paths share
 * Load and differ only in the callback that loads provider-specific settings. The ptLocalOnly
 * provider is skipped both when loading and when saving.
 */
using Melnotro.VersionControl.Contracts.Interfaces;
using RT_ClientServerInterface;
using RT_CommonInterfaces;
using System.Linq;

namespace Melnotro.VersionControl.DomainServices
{
    internal class VersionControlOptionsFormDataManager : OptionsFormDataManagerBase, IVersionControlOptionsFormDataManager
    {
        /// <summary>
        /// Handed to the base constructor as the options file this manager reads and writes.
        /// </summary>
        const string FileNameVcsProviders = "DataManagement_VersionControl.ini";
        const string SectionVcsProviders = "Providers";

        private readonly IVcsProviderManager providerManager;
        private readonly IProviderDefinitions providerDefinitions;
        private readonly IVcsPreferences vcsPreferences;

        public VersionControlOptionsFormDataManager(IClient client, IFileSystemService fileSystemService, IVcsProviderManager providerManager, IProviderDefinitions providerDefinitions, IVcsPreferences vcsPreferences) : base(client, fileSystemService, FileNameVcsProviders)
        {
            this.providerManager = providerManager;
            this.providerDefinitions = providerDefinitions;
            this.vcsPreferences = vcsPreferences;
        }

        protected override void LoadSettings(IOptionsReader optionsReader, IStrings settingsFiles)
        {
            Load(optionsReader, x => x.LoadSettingsFromFiles(settingsFiles, string.Empty));
        }

        protected override void LoadPreviousSettings(IOptionsReader optionsReader, int previousVersionIndex)
        {
            Load(optionsReader, x => x.LoadSettingsFromPreviousVersion(previousVersionIndex));
        }

        protected override void LoadPreR10DXPSettings(IOptionsReader optionsReader, string registryPath, string extractedPath)
        {
            Load(optionsReader, x => x.LoadSettingsFromPreR10DXPPrefs(registryPath, extractedPath));
        }

        protected override void SaveSettings(IOptionsWriter optionsWriter, IStrings settingsFiles)
        {
            // The enabled flag is written for every provider except ptLocalOnly. The provider's
            // own settings are saved to the same files only when a loaded provider with an option
            // page exists.
            foreach (var metadata in providerDefinitions.ProvidersMetadata.Where(x => x.ProviderType != RT_VcsInterfaces.TProviderType.ptLocalOnly))
            {
                optionsWriter.WriteBoolean(SectionVcsProviders, metadata.Id, vcsPreferences.GetProviderEnabled(metadata.ProviderType));
                var optionsFormDataManager = providerManager.GetProviderByType(metadata.ProviderType)?.GetOptionPage()?.OptionsFormDataManager();
                optionsFormDataManager?.SaveSettingsToFiles(settingsFiles);
            }
        }

        private void Load(IOptionsReader optionsReader, System.Action<IOptionsFormDataManager> loadProviderSettingsCallback)
        {
            //We are not loading or saving IsEnabled status for master provider
            foreach (var metadata in providerDefinitions.ProvidersMetadata.Where(x => x.ProviderType != RT_VcsInterfaces.TProviderType.ptLocalOnly))
            {
                // The current enabled state is the fallback, so a missing key leaves the provider
                // as it was.
                var isEnabled = optionsReader.ReadBoolean(SectionVcsProviders, metadata.Id, vcsPreferences.GetProviderEnabled(metadata.ProviderType));
                vcsPreferences.SetProviderEnabled(metadata.ProviderType, isEnabled);
                // A missing provider or option page yields null, and then only the enabled flag is
                // loaded for that provider.
                var optionsFormDataManager = providerManager.GetProviderByType(metadata.ProviderType)?.GetOptionPage()?.OptionsFormDataManager();
                if (optionsFormDataManager != null)
                {
                    loadProviderSettingsCallback(optionsFormDataManager);
                }
            }
        }
    }
}
