/*
 * Server dialog reporting a selected RepositoryInfo plus two strings: a checkout path and a path
 * within the vault.
 */
using Melnotro.VersionControl.Contracts.Models;

namespace Melnotro.VersionControl.Contracts.Interfaces.Dialogs
{
    public interface ICheckoutDialog : IWpfServerDialog
    {
        RepositoryInfo SelectedDesignVault { get; }
        string GetCheckoutPath();
        string GetPathWithinVault();
    }
}
