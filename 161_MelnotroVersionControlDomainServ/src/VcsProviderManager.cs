/*
 * Keeps the list of version control providers loaded from enabled plugin folders and from the
 * system folder, and answers lookups over it. The constructor fills the list through Initialize,
 * and RefreshProviders runs it again with checkExisting set. AddProviders skips any provider whose
 * metadata Id is already present, so entries are only appended, never removed or replaced. Lookups
 * by type, folder or design vault criteria take the first match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.VersionControl.Contracts.Interfaces;
using Melnotro.VersionControl.Contracts.Models;
using RT_ClientServerInterface;
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.DomainServices
{
    public class VcsProviderManager : IVcsProviderManager
    {
        private readonly IClient client;
        private readonly IProviderLoader providerLoader;
        private readonly IProviderDefinitions providerDefinitions;

        /// <summary>
        /// Holds providers in load order: plugin registry records first, then the system folder, so
        /// earlier entries win every first-match lookup.
        /// </summary>
        private readonly List<NativeProvider> providers = new List<NativeProvider>();

        public VcsProviderManager(IClient client, IProviderLoader providerLoader, IProviderDefinitions providerDefinitions)
        {
            this.client = client;
            this.providerLoader = providerLoader;
            this.providerDefinitions = providerDefinitions;
            Initialize();
        }

        public int Count => providers.Count;

        /// <summary>
        /// Only loaded providers are listed here, while Providers and Count also include those that
        /// failed to load.
        /// </summary>
        public IEnumerable<IVcsProvider> LoadedProviders => providers.Where(x => x.Loaded).Select(x => x.VcsProvider);

        public IEnumerable<NativeProvider> Providers => providers;

        public void ReloadOptions()
        {
            foreach (var provider in LoadedProviders)
            {
                provider.ReloadOptions();
            }
        }

        public IVcsProvider GetProviderByType(TProviderType type)
        {
            var provider = providers.FirstOrDefault(x => type == x.Metadata.ProviderType);
            return provider?.VcsProvider;
        }

        /// <summary>
        /// Used only by Events, do not use!
        /// </summary>
        public void RefreshProviders()
        {
            Initialize(true);
        }

        /// <summary>
        /// Providers are tried in the definitions' order, skipping those whose type is the default
        /// value. The first non-null vault for the folder is returned, and null when none matches.
        /// </summary>
        public IVcsDesignVault DesignVaultForFolder(string folderPath)
        {
            var folderProviders = providerDefinitions.ProvidersMetadata.Where(x => default(TProviderType) != x.ProviderType);
            foreach (var folderProvider in folderProviders)
            {
                var provider = GetProviderByType(folderProvider.ProviderType);
                var designVault = provider?.DesignVaultForFolder(folderPath);
                if (designVault != null)
                {
                    return designVault;
                }
            }
            return null;
        }

        /// <summary>
        /// Registered vaults are scanned provider by provider in list order; the first vault that
        /// satisfies criteria is returned, or null if none does.
        /// </summary>
        public IVcsDesignVault GetDesignVault(Func<IVcsDesignVault, bool> criteria)
        {
            foreach (var provider in Providers)
            {
                var registeredDesignVaultCount = provider.RegisteredDesignVaultCount();
                for (var j = 0; j < registeredDesignVaultCount; j++)
                {
                    var dxpDesignVault = provider.VcsProvider.GetRegisteredDesignVault(j);

                    if (criteria(dxpDesignVault))
                    {
                        return dxpDesignVault;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// With no plugin registry the method returns before loading anything, including the
        /// system-folder providers. The registry stays locked while it is enumerated, and the
        /// finally block unlocks it even if loading throws. Only records whose status is the
        /// default value are loaded.
        /// </summary>
        private void Initialize(bool checkExisting = false)
        {
            var registry = client.GetPluginsRegistry();
            if(registry == null)
            {
                return;
            }
            registry.Lock();
            try
            {
                for (var i = 0; i < registry.GetCount(); i++)
                {
                    var record = registry.GetItem(i);
                    if (record.GetStatus() != default(TPluginsStatus))
                    {
                        continue;
                    }
                    AddProviders(providerLoader.LoadProvidersFromFolder(record.GetPath(), checkExisting));
                }
            }
            finally
            {
                registry.Unlock();
            }
            // native providers
            var api = client.GetClientAPI();
            if (api != null)
            {
                AddProviders(providerLoader.LoadProvidersFromFolder(api.SpecialFolder_MelnotroSystem(), checkExisting));
            }
        }

        /// <summary>
        /// A loaded provider's type comes from the definition matching its runtime name; an
        /// unloaded one falls back to its metadata.
        /// </summary>
        public TProviderType GetProviderType(NativeProvider provider)
        {
            if (provider.Loaded)
            {
                return providerDefinitions.GetProviderByName(provider.VcsProvider.GetName()).ProviderType;
            }

            return provider.Metadata.ProviderType;
        }

        private void AddProviders(List<NativeProvider> loadedProviders)
        {
            foreach (var loadedProvider in loadedProviders)
            {
                var loadedProviderName = loadedProvider.Metadata.Id;
                // Ids are compared ordinally and case-sensitively, so a repeated Id keeps the
                // provider that was loaded first.
                if (!providers.Any(x => string.Equals(x.Metadata.Id, loadedProviderName)))
                {
                    providers.Add(loadedProvider);
                }
            }
        }
    }
}
