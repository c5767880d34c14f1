using System.Threading.Tasks;
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using Melnotro.ProjectDialogs.UI.ViewModels.ShareDialog.Enums;
using Melnotro.ProjectDialogs.UI.ViewModels.ShareDialog.MainPane;

namespace Melnotro.ProjectDialogs.UI.ViewModels.ShareDialog
{
    /// <summary>
    /// The share dialog of a project: what is shared (the project, unless only a snapshot can be),
    /// whether the project is on the server, and its panes.
    /// </summary>
    public class ShareDialogViewModel : NotifyPropertyChangedBase
    {
        public ShareDialogViewModel(ShareNavigationPaneViewModel navigationPane)
        {
            NavigationPane = navigationPane;
        }

        public ShareNavigationPaneViewModel NavigationPane { get; }

        public ShareProjectModel Model { get; private set; }

        /// <summary>A project without a managed project's GUID is local.</summary>
        public ProjectState ProjectState => string.IsNullOrEmpty(Model?.ServerGuid) ? ProjectState.Local : ProjectState.Server;

        public Task Init(ShareProjectModel model)
        {
            Model = model;
            OnPropertyChanged(nameof(ProjectState));
            NavigationPane.SelectedCategory = ProjectState == ProjectState.Server || model.IsSnapshotDisabled ? ShareCategoryType.Project : ShareCategoryType.Snapshot;
            return ProjectState == ProjectState.Server && NavigationPane.Panes[ShareCategoryType.Project] is ShareProjectViewModel project
                ? project.Init(model)
                : Task.CompletedTask;
        }
    }
}
