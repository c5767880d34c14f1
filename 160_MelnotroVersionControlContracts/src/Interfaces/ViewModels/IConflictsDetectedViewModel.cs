/*
 * Dialog view model that carries the set of conflicting file names for display.
 */
using Melnotro.Dxp.Classes.Wpf;
using RT_VCSFileNames;

namespace Melnotro.VersionControl.Contracts.Interfaces.ViewModels
{
    public interface IConflictsDetectedViewModel : IDialogViewModel
    {
        IVcsFileNames ConflictingFilesNames { get; set; }
    }
}
