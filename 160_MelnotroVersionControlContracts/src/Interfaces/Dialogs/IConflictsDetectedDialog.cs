/*
 * Server dialog carrying a settable set of conflicting file names.
 */
using RT_VCSFileNames;

namespace Melnotro.VersionControl.Contracts.Interfaces.Dialogs
{
    public interface IConflictsDetectedDialog : IWpfServerDialog
    {
        IVcsFileNames ConflictingFilesNames { get; set; }
    }
}
