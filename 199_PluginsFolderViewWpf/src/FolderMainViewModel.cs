/*
 * Serves as the view model behind a folder view, combining a folder details model and a revision
 * details model and exposing both through the folder view interface. The id and header view are
 * read straight from the folder details model. Revision details visibility is one flag, which the
 * interface methods show, hide or toggle with change notification.
 */
using Melnotro.Controls.Wpf;
using VaultExplorer.Common.Interfaces;
using VaultExplorer.Common.Interfaces.UI;
using VaultExplorer.Common.Wpf.ViewModels;

namespace Plugins.FolderView.Wpf
{
    public class FolderMainViewModel : NotifyPropertyChangedBase, IFolderViewMain, IViewWithHeaderPanel
    {
        /// <summary>
        /// This is set by the owning FolderMainView's constructor and stays null until then.
        /// </summary>
        public object ViewContent { get; internal set; }

        public IView HeaderView => FolderDetails.HeaderModel;

        /// <summary>
        /// The id is stored on FolderDetails, so both models always report the same value.
        /// </summary>
        public string Id 
        {
            get => FolderDetails.Id;
            set => FolderDetails.Id = value;
        }

        private bool isRevisionDetailsVisible;
        public bool IsRevisionDetailsVisible
        {
            get => isRevisionDetailsVisible;
            set => Set(ref isRevisionDetailsVisible, value);
        }

        IFolderDetailsView IFolderViewMain.FolderDetailsView => FolderDetails;

        IRevisionDetailsView IFolderViewMain.RevisionDetailsView => RevisionDetails;

        public FolderDetailsViewModel FolderDetails { get; } = new FolderDetailsViewModel();

        public RevisionAllDetailsViewModel RevisionDetails { get; } = new RevisionAllDetailsViewModel();

        void IFolderViewMain.HideRevisionDetails() => IsRevisionDetailsVisible = false;

        /// <summary>
        /// This flips the current value, so two calls in a row restore the original visibility.
        /// </summary>
        void IFolderViewMain.ShowHideRevisionDetails() => IsRevisionDetailsVisible = !IsRevisionDetailsVisible;

        void IFolderViewMain.ShowRevisionDetails() => IsRevisionDetailsVisible = true;
    }
}
