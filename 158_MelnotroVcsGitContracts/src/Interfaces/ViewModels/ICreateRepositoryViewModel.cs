/*
 * Holds the vault name and the chosen folder for repository creation.
 */
namespace Melnotro.Vcs.Git.Contracts.Interfaces.ViewModels
{
    public interface ICreateRepositoryViewModel
    {
        string VaultName { get; set; }
        string SelectedRepositoryFolder { get; set; }
    }
}
