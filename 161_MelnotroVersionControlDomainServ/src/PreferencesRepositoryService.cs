using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.Contracts.ProjectsService.DTO.Repository;
using Melnotro.VersionControl.Contracts.Interfaces;
using Melnotro.VersionControl.Contracts.Models;
using Rt_EDMS;
using RT_VCSFileNames;
using RT_VcsInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Melnotro.VersionControl.DomainServices
{
    public class PreferencesRepositoryService : IPreferencesRepositoryService
    {
        private readonly IVcsProviderManager vcsProviderManager;
        private readonly IProviderDefinitions providerDefinitions;
        private readonly IVcsPreferences vcsPreferences;
        /// <summary>
        /// Filled by GetRepositories with copies of hidden vaults; they are re-registered on every
        /// UpdateRepositoryState and counted in GetModified so the per-provider totals match.
        /// </summary>
        private readonly IList<IVcsDesignVault> hiddenDesignVaults = new List<IVcsDesignVault>();
        /// <summary>
        /// Read once in the constructor, so a change to the internal option only applies to a new
        /// instance.
        /// </summary>
        private readonly bool hideExternalRepositoriesLinks;
        /// <summary>
        /// Created on the first GetProjectsFromRepositoryAsync call and reused after that; if no
        /// projects service URL is available it stays null and creation is tried again on the next
        /// call.
        /// </summary>
        private ProjectsClientSM projectsClient = null;

        public PreferencesRepositoryService(IVcsProviderManager vcsProviderManager, IProviderDefinitions providerDefinitions, IVcsPreferences vcsPreferences)
        {
            this.vcsPreferences = vcsPreferences;

            this.vcsProviderManager = vcsProviderManager;
            this.providerDefinitions = providerDefinitions;
            this.hideExternalRepositoriesLinks = HideExternalRepositoriesLinks();
        }

        /// <summary>
        /// Returns true as soon as a provider's vault count differs, or when a visible repository
        /// of that provider differs from the next non-hidden registered vault, matched in order.
        /// Otherwise it returns baseValue; any exception gives false. Example: a provider with [A,
        /// H, B], where H is hidden, and a list [A', B']: the count is 3 against 2 visible plus 1
        /// hidden, then A' is compared with A, and j skips H so B' is compared with B.
        /// </summary>
        public bool GetModified(IList<Repository> repositories, bool baseValue)
        {
            try
            {
                var isModified = baseValue;

                foreach (var provider in vcsProviderManager.LoadedProviders)
                {
                    // If check whether the quantity of design wavlts is different
                    var shouldHaveLength = provider.RegisteredDesignVaultCount();
                    // Hidden vaults are still registered with the provider, so they are added to
                    // the visible count for the comparison to hold when nothing changed.
                    var actualLength = GetCountDesignVaultsOfProvider(repositories, provider);
                    if (shouldHaveLength != actualLength)
                    {
                        return true;
                    }

                    //Then check whether each design vault's data are equal.
                    var length = provider.RegisteredDesignVaultCount();
                    // j is shared across all repositories of this provider, so each registered
                    // vault is matched to at most one repository and matching stays in order.
                    var j = 0;

                    foreach (var repository in repositories)
                    {
                        // Only consider providers that can be managed in version control preferences.
                        if (repository.GetProvider() == provider)
                        {
                            IVcsDesignVault managedDesignVault = null;
                            while (j < length)
                            {
                                var currentDesignVault = provider.GetRegisteredDesignVault(j);
                                ++j;
                                
                                if (IsHiddenDesignVault(currentDesignVault))
                                    continue;

                                managedDesignVault = currentDesignVault;
                                break;
                            }

                            // A null here means this provider has more visible repositories than
                            // non-hidden registered vaults, which counts as a change.
                            if (managedDesignVault == null || !repository.IsEqual(managedDesignVault))
                            {
                                return true;
                            }
                        }
                    }
                }

                return isModified;
            }
            catch (Exception ex)
            {
                //Ignore this.
            }

            // Reached only when the try block threw.
            return false;
        }
        public IList<Repository> GetRepositories()
        {
            var repositories = new List<Repository>();
            // Cleared so repeated calls don't stack up duplicate hidden vaults, which would also
            // skew the counts in GetModified.
            hiddenDesignVaults.Clear();

            // Only consider supported providers to avoid accessing design vaults of external providers.
            foreach (var nativeProvider in vcsProviderManager.Providers)
            {
                for (int j = 0; j < nativeProvider.RegisteredDesignVaultCount(); j++)
                {
                    // Each entry is a copy, so edits made through the returned list don't touch
                    // the registered vaults until UpdateRepositoryState runs.
                    var newDesignVault = nativeProvider.VcsProvider.CreateDesignVault();
                    nativeProvider.VcsProvider.GetRegisteredDesignVault(j).CopyTo(newDesignVault);

                    if (IsHiddenDesignVault(newDesignVault))
                    {
                        // Do not add explicitly to the provider until saving the options (may be deleted).
                        hiddenDesignVaults.Add(newDesignVault);
                    }
                    else
                    {
                        repositories.Add(new Repository(newDesignVault));
                    }
                }
            }

            return repositories;
        }
        /// <summary>
        /// The order matters. Server deletions come first, because they need the registrations as
        /// they stand to find the vault-owned repositories missing from the list. Providers are
        /// then cleared and refilled with the visible repositories followed by the hidden ones, so
        /// hidden vaults end up after the visible ones in each provider's index order. Options are
        /// saved to storage only in the last loop.
        /// </summary>
        public void UpdateRepositoryState(IEnumerable<Repository> repositories)
        {
            /*
             * APOL-2774:: if user doesn't have rights to delete a repository and we deleted it (from the purpose of advanced delete)
             * then the repository must be added back into the repositories. If so so, the purpose of advanced delete is not accomplish.
             * The repository will disapear after restart. To handle this case, we need to perform a check and remove repositories
             * from repositories collection (that will be saved) that probably were removed from the purpose of advanced delete (appeared in URS, no rights to be deleted)
             */
            RemoveRepositoriesThatShoudBeRemovedByAdvancedDelete(repositories);

            ///Clear the list only when apply is press
            foreach (var provider in vcsProviderManager.LoadedProviders)
            {
                // Without this clear, each apply would register every vault a second time.
                provider.ClearRegisteredDesignVaults();
            }

            //Apply. Add the design vault.
            foreach (var repository in repositories)
            {
                var newDesignVault = repository.GetProvider().AddRegisteredDesignVault();
                repository.CopyTo(newDesignVault);
            }

            foreach (var hiddenDesignVault in hiddenDesignVaults)
            {
                var newDesignVault = hiddenDesignVault.GetProvider().AddRegisteredDesignVault();
                hiddenDesignVault.CopyTo(newDesignVault);
            }

            //Save all Providers info found in options to storage
            foreach (var provider in vcsProviderManager.LoadedProviders)
            {
                provider.SaveOptions();
            }
        }

        /// <summary>
        /// Does nothing unless an enterprise vault exists, it supports delete validation and the
        /// user is an admin. In that case every registered vault-owned vault with a set repository
        /// type that has no equal entry in repositories is removed from the server by its managed
        /// repository GUID.
        /// </summary>
        private void RemoveRepositoriesThatShoudBeRemovedByAdvancedDelete(IEnumerable<Repository> repositories)
        {
            var vault = DXP.Edms.GetDxpServerManager().GetEnterpriseVault();
            if (vault == null)
            {
                return;
            }

            var isDeleteRepositoryValidationSupported = IsDeleteRepositoryValidationSupported(vault);
            var isAdminUser = vault.GetIsAdminUser();

            ///We keed only datavaults that could be deleted.
            if (!isDeleteRepositoryValidationSupported || !isAdminUser)
            {
                return;
            }

            IVcsDesignVault currDesignVault = null;
            var repositoryManager = DXP.Edms.GetDxpServerManager().GetVCSManager();
            foreach (var provider in vcsProviderManager.LoadedProviders)
            {
                var designVaultCount = provider.RegisteredDesignVaultCount();
                for (int designvaultIdx = 0; designvaultIdx < designVaultCount; designvaultIdx++)
                {
                    currDesignVault = provider.GetRegisteredDesignVault(designvaultIdx);
                    // Both flags are already known to be true here, so this call effectively
                    // checks only the create kind and repository type.
                    if (CanBeRemovedWithValidation(currDesignVault, isDeleteRepositoryValidationSupported, isAdminUser))
                    {
                        if (!repositories.Any(repository => repository.IsEqual(currDesignVault)))
                        {
                            var guid = currDesignVault.GetManagedRepositoryGUID();
                            repositoryManager.RemoveRepositoryByGuid(guid);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Visible plus hidden entries for one provider; compared with RegisteredDesignVaultCount
        /// in GetModified.
        /// </summary>
        private int GetCountDesignVaultsOfProvider(IList<Repository> repositories, IVcsProvider provider)
        {
            return repositories.Count(repository => repository.GetProvider() == provider) + hiddenDesignVaults.Count(repository => repository.GetProvider() == provider);
        }

        /// <summary>
        /// Returns null when no provider of this type is loaded or when the properties form returns
        /// false. The new vault is not registered here; that happens only if the repository is
        /// later passed to UpdateRepositoryState.
        /// </summary>
        public Repository CreateRepository(TProviderType type, IVcsFileNames names, string newName, bool createNew)
        {
            Repository newRepository = null;

            var nativeProvider = vcsProviderManager.GetProviderByType(type);
            if (nativeProvider == null)
            {
                return newRepository;
            }

            var newDesignVault = nativeProvider.CreateDesignVault();
            newDesignVault.SetName(newName);

            if (newDesignVault.RunPropertiesForm(names, createNew))
            {
                newRepository = new Repository(newDesignVault);
            }

            return newRepository;
        }

        /// <summary>
        /// The Where is deferred, so the provider check runs again each time the result is
        /// enumerated.
        /// </summary>
        public IEnumerable<ProviderMetadata> GetExistingProvidersMetadata()
        {
            //Showing only existing providers in the list.
            return providerDefinitions.ProvidersMetadata.Where(x => vcsProviderManager.GetProviderByType(x.ProviderType) != null);
        }

        private bool IsHiddenDesignVault(IVcsDesignVault designVault)
        {
            var createKind = designVault.GetCreateKindKind();
            if (createKind == TCreateKind.kCreateKind_VaultSpecific || createKind == TCreateKind.kCreateKind_MelnotroServer)
            {
                return true;
            }

            if (!hideExternalRepositoriesLinks || createKind != TCreateKind.kCreateKind_VaultOwned || designVault.GetRepositoryType() != TRepositoryType.kRepositoryType_Git)
            {
                return false;
            }

            // External repository link local cache is maintained by MelnotroSharp on Data Source update.
            // they are meant to be visible only to refresh the repository listing, 
            // see MelnotroSharp:VersionControl\Services\RepositoryRepository.cs#L237
            if (designVault is IVcsDesignVault3 designVault3 && designVault3.GetIsAutogenerated())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false for a null repository or when no enterprise vault is available; otherwise
        /// it checks feature support, admin rights and the repository's kind.
        /// </summary>
        public bool CanBeRemovedWithValidation(Repository repository)
        {
            var vault = DXP.Edms.GetDxpServerManager().GetEnterpriseVault();
            if (repository == null || vault == null)
            {
                return false;
            }

            var isDeleteRepositoryValidationSupported = IsDeleteRepositoryValidationSupported(vault);
            var isAdminUser = vault.GetIsAdminUser();

            ///We keed only datavaults that could be deleted.
            return CanBeRemovedWithValidation(repository.GetNativeRepository(), isDeleteRepositoryValidationSupported, isAdminUser);
        }

        /// <summary>
        /// True if any provider has an activated vault created as a local native repository; null
        /// vaults are skipped.
        /// </summary>
        public bool HasActiveUnmanagedRepositories()
        {
            foreach (var provider in vcsProviderManager.Providers)
            {
                var designVaultCount = provider.RegisteredDesignVaultCount();
                for (int designvaultIdx = 0; designvaultIdx < designVaultCount; designvaultIdx++)
                {
                    var currDesignVault = provider.VcsProvider.GetRegisteredDesignVault(designvaultIdx);
                    if (currDesignVault != null && currDesignVault.GetCreateKindKind() == TCreateKind.kCreateKind_Local_NativeRepository && currDesignVault.GetActivated())
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// All four conditions must hold: the operation is supported, the user is an admin, the
        /// vault is vault-owned and its repository type is set.
        /// </summary>
        private bool CanBeRemovedWithValidation(IVcsDesignVault vcsDesignVault, bool isOperationSupported, bool isAdminUser)
        {
            if (vcsDesignVault == null)
            {
                return false;
            }

            var kind = vcsDesignVault.GetCreateKindKind();
            var type = vcsDesignVault.GetRepositoryType();

            return isOperationSupported && isAdminUser && kind == TCreateKind.kCreateKind_VaultOwned && type != TRepositoryType.kRepositoryType_Unset;
        }

        private bool IsDeleteRepositoryValidationSupported(IEDMS_Vault vault)
        {
            // The server is asked for the feature by name on every call; nothing is cached.
            return vault.IsFeatureSupported("DeleteRepositoryValidationSupport");
        }

        /// <summary>
        /// Returns null when no projects client can be built. Only the first page of five projects
        /// is requested; if the server reports more, "..." is appended. For example, a TotalCount
        /// of 12 gives five names plus "...".
        /// </summary>
        public async Task<List<string>> GetProjectsFromRepositoryAsync(Repository repository)
        {
            projectsClient = projectsClient ?? GetProjectsClient();
            if (projectsClient == null)
            {
                return null;
            }

            var pageSize = 5;
            var result = await projectsClient.GetProjectsByRepositoryGuid(repository.GetNativeRepository().GetManagedRepositoryGUID(), true, 0, pageSize);
            var projectNames = result.Projects.Select(p => p.NAME).ToList();
            if (result.TotalCount > pageSize)
            {
                projectNames.Add("...");
            }

            return projectNames;
        }

        private ProjectsClientSM GetProjectsClient()
        {
            // The null-conditional chain yields null if the server manager or discovery service is
            // missing, which the empty check below turns into a null client.
            var projectsServiceUrl = DXP.Edms.GetDxpServerManager()?.GetDiscoveryService()?.ProjectsServiceUrl();
            if (string.IsNullOrEmpty(projectsServiceUrl))
            {
                return null;
            }

            // The session ID may be null when no server manager is available.
            return new ProjectsClientSM(projectsServiceUrl) { SessionID = DXP.Edms.GetDxpServerManager()?.GetSessionID() };
        }

        private bool HideExternalRepositoriesLinks()
        {
            // A missing client, missing options or a null read all give false, so links stay
            // visible by default.
            return DXP.GlobalVars.Client?.GetInternalOptions()?.ReadBoolean("VCS.HideProjectExternalRepositoriesLinks") ?? false;
        }
    }
}
