/*
 * Exposes the design vault chosen in a checkout dialog, the local checkout path and the path
 * within that vault.
 */
using Melnotro.Dxp.Classes.Wpf;
using Melnotro.VersionControl.Contracts.Models;

namespace Melnotro.VersionControl.Contracts.Interfaces.ViewModels
{
    public interface ICheckoutViewModel : IDialogViewModel
    {
        RepositoryInfo SelectedDesignVault { get; }

        string GetCheckoutPath();
        string GetPathWithinVault();
    }
}
