/*
 * Vault name, repository location and default working copy, as passed to repository creation.
 */
namespace Melnotro.Vcs.Git.Contracts.Models
{
    public class RepositorySettings
    {
        public string VaultName { get; set; }
        public string RepositoryLocation { get; set; }
        public string DefaultWorkingCopy { get; set; }
    }
}
