/*
 * Holds a project's external files for the dialog and how many there are.
 */
using Melnotro.Controls.Wpf;
using RT_ClientServerInterface;

namespace Melnotro.ProjectDialogs.UI.ViewModels.ProjectExternalFilesDialog
{
    /// <summary>The dialog telling of a project's files kept outside its folder.</summary>
    public class ProjectExternalFilesDialogViewModel : NotifyPropertyChangedBase
    {
        public IExternalFiles ExternalFiles { get; private set; }

        public int Count => ExternalFiles?.Count() ?? 0;

        public void Initialize(IExternalFiles externalFiles)
        {
            ExternalFiles = externalFiles;
            // Count is computed from ExternalFiles, so its change is raised here by hand; it stays
            // zero while ExternalFiles is null.
            OnPropertyChanged(nameof(Count));
        }
    }
}
