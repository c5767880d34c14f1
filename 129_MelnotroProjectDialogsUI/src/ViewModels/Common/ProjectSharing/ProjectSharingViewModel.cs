using Melnotro.Controls.Wpf;

namespace Melnotro.ProjectDialogs.UI.ViewModels.Common.ProjectSharing
{
    /// <summary>The members a project is shared with, as rows whose access may be changed.</summary>
    public class ProjectSharingViewModel : NotifyPropertyChangedBase
    {
        public ObservableCollectionEx<ShareProjectMemberViewModel> Members { get; } = new ObservableCollectionEx<ShareProjectMemberViewModel>();
    }
}
