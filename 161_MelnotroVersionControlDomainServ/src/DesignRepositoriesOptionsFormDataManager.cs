using System.Linq;
using Melnotro.VersionControl.Contracts.Interfaces;
using Melnotro.VersionControl.Contracts.Models;
using Melnotro.VersionControl.DomainServices.Constants;
using RT_ClientServerInterface;
using RT_CommonInterfaces;

namespace Melnotro.VersionControl.DomainServices
{
    /// <summary>
    /// Keeps the design repositories page's data, the design vaults registered with each loaded
    /// provider, in the DesignVaults section of DataManagement_DesignVaults.ini: per provider (by its
    /// id) the count and each vault's values as the providers keep them. The vaults read replace the
    /// provider's and are saved to its options; a provider the file names no count for keeps its own.
    /// </summary>
    internal class DesignRepositoriesOptionsFormDataManager : OptionsFormDataManagerBase, IDesignRepositoriesOptionsFormDataManager
    {
        const string FileNameDesignVaults = "DataManagement_DesignVaults.ini";

        private readonly IVcsProviderManager providerManager;

        public DesignRepositoriesOptionsFormDataManager(IClient client, IFileSystemService fileSystemService, IVcsProviderManager providerManager)
            : base(client, fileSystemService, FileNameDesignVaults)
        {
            this.providerManager = providerManager;
        }

        protected override void LoadSettings(IOptionsReader optionsReader, IStrings settingsFiles) => Load(optionsReader);

        protected override void LoadPreviousSettings(IOptionsReader optionsReader, int previousVersionIndex) => Load(optionsReader);

        protected override void LoadPreR10DXPSettings(IOptionsReader optionsReader, string registryPath, string extractedPath) => Load(optionsReader);

        protected override void SaveSettings(IOptionsWriter optionsWriter, IStrings settingsFiles)
        {
            foreach (var provider in providerManager.Providers.Where(x => x.Loaded))
            {
                var count = provider.RegisteredDesignVaultCount();
                optionsWriter.WriteInteger(VcsPreferenceSections.DesignVaults, provider.Metadata.Id + ".DesignVaultCount", count);
                for (var i = 0; i < count; i++)
                {
                    (provider.VcsProvider.GetRegisteredDesignVault(i) as AbstractVcsDesignVault)?.SaveToIni(optionsWriter, VcsPreferenceSections.DesignVaults, Prefix(provider, i));
                }
            }
        }

        private void Load(IOptionsReader optionsReader)
        {
            foreach (var provider in providerManager.Providers.Where(x => x.Loaded))
            {
                var count = optionsReader.ReadInteger(VcsPreferenceSections.DesignVaults, provider.Metadata.Id + ".DesignVaultCount", -1);
                if (count < 0)
                {
                    continue;
                }

                provider.VcsProvider.ClearRegisteredDesignVaults();
                for (var i = 0; i < count; i++)
                {
                    (provider.VcsProvider.AddRegisteredDesignVault() as AbstractVcsDesignVault)?.LoadFromIni(optionsReader, VcsPreferenceSections.DesignVaults, Prefix(provider, i));
                }

                provider.VcsProvider.SaveOptions();
            }
        }

        private static string Prefix(NativeProvider provider, int index) => provider.Metadata.Id + ".DesignVault" + index + ".";
    }
}
