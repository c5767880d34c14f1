/*
 * Search box that shows breadcrumbs for a folder tree's current folder while it is neither
 * searching nor being edited. Gaining focus turns on edit mode and losing focus turns it off; edit
 * mode hides the breadcrumbs. The up button and a hotkey message both move the breadcrumbs to the
 * parent folder. Visibility is re-announced whenever edit mode, the root-hiding flag, search
 * cancellation or the breadcrumb list changes.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Dxp.Classes;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Breadcrumbs;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Interfaces;
using DevExpress.Mvvm;
using System.Collections.Specialized;
using System.Windows.Input;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.SearchBox
{
    public class SearchBoxWithBreadcrumbsViewModel : SearchBoxViewModel
    {
        private readonly IFolderTreeViewModel folderTree;
        
        public SearchBoxWithBreadcrumbsViewModel(IFolderTreeViewModel folderTree)
        {
            this.folderTree = folderTree;

            BreadcrumbNavigator = new BreadcrumbNavigatorViewModel(folderTree);
            BreadcrumbNavigator.Breadcrumbs.CollectionChanged += Breadcrumbs_CollectionChanged;

            GotFocusCommand = new SimpleCommand(OnGotFocus);
            LostFocusCommand = new SimpleCommand(OnLostFocus);
            UpCommand = new SimpleCommand(OnUp);

            // Any HotkeyMessage sent through the default messenger triggers the up action, and the
            // message's contents are not checked.
            Messenger.Default.Register<HotkeyMessage>(this, m => { OnUp(); });
        }        

        public BreadcrumbNavigatorViewModel BreadcrumbNavigator { get; }

        #region Commands
        public ICommand LoadedCommand { get; }
        public ICommand GotFocusCommand { get; }
        public ICommand LostFocusCommand { get; }
        public ICommand UpCommand { get; }
        #endregion

        private bool isEditMode;
        public bool IsEditMode
        {
            get => isEditMode;
            // Also notifies IsBreadcrumbsVisible, which is computed from this flag.
            set => SetAndNotifyChangedProperties(ref isEditMode, value, nameof(IsEditMode), nameof(IsBreadcrumbsVisible));
        }

        /// <summary>
        /// For example, when not editing or searching, with HideBreadcrumbWhenAtRoot true and a
        /// single root breadcrumb, this gives false; with two breadcrumbs it gives true.
        /// </summary>
        public bool IsBreadcrumbsVisible => !IsEditMode && !IsSearchMode &&
            !(HideBreadcrumbWhenAtRoot && BreadcrumbNavigator.Breadcrumbs.Count == 1);

        private bool hideBreadcrumbWhenAtRoot;
        public bool HideBreadcrumbWhenAtRoot
        {
            get => hideBreadcrumbWhenAtRoot;
            set => SetAndNotifyChangedProperties(ref hideBreadcrumbWhenAtRoot, value, nameof(HideBreadcrumbWhenAtRoot), nameof(IsBreadcrumbsVisible));
        }

        /// <summary>
        /// Null when the tree has no parent folder, which leaves the button without a tooltip.
        /// </summary>
        public string UpButtonToolTip => folderTree.ParentFolderName is null ? null : $"Up to \"{folderTree.ParentFolderName}\" (Alt + Up Arrow)";

        public void Update(IFolderViewModel folder)
        {
            BreadcrumbNavigator.Update(folder);
            // The tooltip is computed, so it has to be re-announced after the folder changes.
            OnPropertyChanged(nameof(UpButtonToolTip));
        }

        private void OnGotFocus()
        {
            IsEditMode = true;
        }

        private void OnLostFocus()
        {
            IsEditMode = false;
        }

        private void OnUp()
        {
            BreadcrumbNavigator.NavigateToParentFolder();
            OnPropertyChanged(nameof(UpButtonToolTip));
        }

        protected override void CancelSearch()
        {
            base.CancelSearch();
            // Cancelling a search can change IsSearchMode, which feeds breadcrumb visibility, so
            // visibility is re-announced here.
            RaisePropertyChanged(nameof(IsBreadcrumbsVisible));
        }

        private void Breadcrumbs_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RaisePropertyChanged(nameof(IsBreadcrumbsVisible));
        }
    }

}
