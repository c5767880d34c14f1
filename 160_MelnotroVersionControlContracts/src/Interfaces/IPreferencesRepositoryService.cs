/*
 * Repository entries are built from a TProviderType, an IVcsFileNames list and a new name, while
 * the providers already present are described by ProviderMetadata. Whether an entry can be removed
 * is checked one repository at a time, and a repository's project names come back as a task.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Melnotro.VersionControl.Contracts.Models;
using RT_VCSFileNames;
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    /// <summary>
    /// The design repositories page's list of registered vaults: read, compared, created and
    /// applied to the providers.
    /// </summary>
    public interface IPreferencesRepositoryService
    {
        bool GetModified(IList<Repository> repositories, bool baseValue);
        /// <summary>
        /// The IList this returns is the same list type that GetModified and UpdateRepositoryState
        /// accept.
        /// </summary>
        IList<Repository> GetRepositories();
        void UpdateRepositoryState(IEnumerable<Repository> repositories);
        Repository CreateRepository(TProviderType type, IVcsFileNames names, string newName, bool createNew);
        IEnumerable<ProviderMetadata> GetExistingProvidersMetadata();
        bool CanBeRemovedWithValidation(Repository repository);
        bool HasActiveUnmanagedRepositories();
        Task<List<string>> GetProjectsFromRepositoryAsync(Repository repository);
    }
}
