/*
 * Adapts the composed Panel model into bindable state and commands for the collaboration panel
 * view. The constructor fills the imported panel, subscribes to its PropertyChanged and wraps each
 * panel action in a Command. Most binding properties read straight from the panel, so the view
 * only sees new values when CollaborationUIPropertyChanged re-raises them under this class's own
 * names. A locally owned SelectedDesignChanges collection drives change highlighting: each edit to
 * it flattens the selected items' Changes and runs ShowChangeIndication, and panel state changes
 * that hide the changes list empty it.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Input;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Design.Changes;
using Melnotro.Designer.Mechatronic.Contracts.Utilities;
using Melnotro.Designer.Mechatronic.Plugin.Infrastructure;
using Melnotro.Designer.Mechatronic.UI2.Models;

namespace Melnotro.Designer.Mechatronic.UI2.ViewModels
{
    public class CollaborationPanelVM : INotifyPropertyChanged
    {
        /// <summary>
        /// Filled by SatisfyImportsOnce in the constructor; every property and command dereferences
        /// it, so nothing here works before that call.
        /// </summary>
        [Import]
        private Panel panel;

        /// <summary>
        /// Owned by this view model rather than the panel; the view edits it, and the
        /// CollectionChanged handler turns each edit into a change-indication request.
        /// </summary>
        private ObservableCollection<DesignChangeItemsViewModel> selectedDesignChanges = new ObservableCollection<DesignChangeItemsViewModel>();

        public event PropertyChangedEventHandler PropertyChanged;

        #region Binding properties

        public bool IsPlatform => panel.IsPlatform;
        public bool ConnectedToProject => panel.IsConnected;
        /// <summary>
        /// The two Disconnected flags split the disconnected case by IsPlatform, so at most one of
        /// them is true at a time.
        /// </summary>
        public bool DisconnectedProjectPlugin => !panel.IsConnected && !panel.IsPlatform;
        public bool DisconnectedProjectPlatform => !panel.IsConnected && panel.IsPlatform;
        public bool ActionInProgress => panel.ActionInProgress;
        public string StatusMessage => panel.CurrentProjectName;
        public string UserName { get; private set; }
        public bool ToolsMenuAvailable => panel.ToolsMenuAvailable;
        public bool LogoutAvailable => panel.LogoutAvailable;

        /// <summary>
        /// The three visibility flags compare the same PanelState, so at most one is true;
        /// OnPanelStateChanged re-raises them together.
        /// </summary>
        public bool DesignChangesVisible => panel.PanelState == Panel.UiState.LastRevisionExpanded;
        public bool PostPanelVisible => panel.PanelState == Panel.UiState.PostPanelExpanded;
        public bool NotificationPanelVisible => panel.PanelState == Panel.UiState.NewNotificationReceived;

        /// <summary>
        /// Exposes the panel's own list, and it is re-raised when the panel reports a new
        /// DesignChanges value.
        /// </summary>
        public IList<DesignChangeItemsViewModel> DesignChanges => panel.DesignChanges;

        public ObservableCollection<DesignChangeItemsViewModel> SelectedDesignChanges => selectedDesignChanges;

        /// <summary>
        /// Null whenever the panel has no LastRevisionOppositeDomain.
        /// </summary>
        public NotificationVM Notification { get; private set; }

        public string PostComment
        {
            get => panel.PostComment;
            set => panel.PostComment = value;
        }
        #endregion

        #region Commands
        public ICommand CreateFromRepositoryCommand { get; private set; }
        public ICommand CreateNewBoardCommand { get; private set; }
        public ICommand PullCommand { get; private set; }
        public ICommand PushCommand { get; private set; }
        public ICommand DiscardChangesCommand { get; private set; }
        public ICommand AcceptChangesCommand { get; private set; }
        public ICommand PostDesignCommand { get; private set; }
        public ICommand CancelPostDesignCommand { get; private set; }
        public ICommand ViewNewChangesCommand { get; private set; }
        public ICommand ShowSettingsCommand { get; private set; }
        public ICommand LogoutCommand { get; private set; }
        public ICommand ShowChangeIndication { get; private set; }

        public ICommand NewProjectPlatformCommand { get; private set; }

        public ICommand OpenProjectPlatformCommand { get; private set; }

        public CollaborationPanelVM()
        {
            // Must run before the subscription below, because the panel field is null until the
            // imports are satisfied.
            UiFactory.ComponentCompositionServiceInstance.SatisfyImportsOnce(this);

            panel.PropertyChanged += CollaborationUIPropertyChanged;

            CreateFromRepositoryCommand = new Command(() => panel.CreateFromRepositoryAction());
            CreateNewBoardCommand = new Command(() => panel.CreateNewBoardAction());
            PullCommand = new Command(() => panel.PullAction());
            PushCommand = new Command(() => panel.PushAction());
            DiscardChangesCommand = new Command(() => panel.DiscardChangesAction());
            AcceptChangesCommand = new Command(() => panel.ApplyChangesAction());
            PostDesignCommand = new Command(() => panel.PostAction());
            CancelPostDesignCommand = new Command(() => panel.CancelPushAction());
            ViewNewChangesCommand = new Command(() => panel.ViewChangesAction());
            ShowSettingsCommand = new Command(() => panel.ShowSettingsAction());
            LogoutCommand = new Command(() => panel.LogoutAction());
            // Unlike the other commands, this one forwards its parameter, which lets the selection
            // handler send an array of changes.
            ShowChangeIndication = new Command((parameter) => panel.ShowChangeIndicationAction(parameter));
            NewProjectPlatformCommand = new Command(() => panel.NewProjectPlatformAction());
            OpenProjectPlatformCommand = new Command(() => panel.OpenProjectPlatformAction());

            SelectedDesignChanges.CollectionChanged += SelectedDesignChanges_CollectionChanged;
        }

        /// <summary>
        /// Runs on every add, remove or clear. For example, selecting two items with three and two
        /// Changes sends one array of five, and clearing a selection sends an empty array.
        /// </summary>
        void SelectedDesignChanges_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            ShowChangeIndication.Execute(SelectedDesignChanges.SelectMany(vm => vm.Changes).ToArray());
        }
        #endregion

        #region UI array changes event processing
        /// <summary>
        /// Maps panel property names to the view-model properties that depend on them; names not
        /// listed here are not re-raised.
        /// </summary>
        void CollaborationUIPropertyChanged(object sender, PropertyChangedEventArgs e)
        {           
            switch (e.PropertyName)
            {
                case nameof(Panel.IsConnected):
                    // A connection change also affects StatusMessage and both Disconnected flags,
                    // so all four are raised.
                    RaisePropertyChanged(nameof(ConnectedToProject));
                    RaisePropertyChanged(nameof(StatusMessage));
                    RaisePropertyChanged(nameof(DisconnectedProjectPlugin));
                    RaisePropertyChanged(nameof(DisconnectedProjectPlatform));
                    break;
                case nameof(Panel.CurrentProjectName):
                    RaisePropertyChanged(nameof(StatusMessage));
                    break;
                case nameof(Panel.DesignChanges):
                    OnDesignChangesChanged();
                    break;
                case nameof(Panel.LastRevisionOppositeDomain):
                    OnLastRevisionoppositeDomainChanged();
                    break;
                case nameof(Panel.ActionInProgress):
                    RaisePropertyChanged(nameof(ActionInProgress));
                    break;
                case nameof(Panel.PostComment):
                    RaisePropertyChanged(nameof(PostComment));
                    break;
                case nameof(Panel.LogoutAvailable):
                    RaisePropertyChanged(nameof(LogoutAvailable));
                    break;
                case nameof(Panel.PanelState):
                    OnPanelStateChanged();
                    break;
            }
        }

        private void OnLastRevisionoppositeDomainChanged()
        {
            // A fresh NotificationVM is built on each change because it copies the revision data
            // only once, in its constructor.
            Notification = panel.LastRevisionOppositeDomain != null ? new NotificationVM(panel) : null;
            RaisePropertyChanged(nameof(Notification));
        }

        private void OnPanelStateChanged()
        {
            RaisePropertyChanged(nameof(DesignChangesVisible));
            RaisePropertyChanged(nameof(PostPanelVisible));
            RaisePropertyChanged(nameof(NotificationPanelVisible));


            // Leaving the changes view drops the selection, which through CollectionChanged sends
            // an empty array to ShowChangeIndication.
            if (!DesignChangesVisible)
            {
                SelectedDesignChanges.Clear();
            }
        }

        private void OnDesignChangesChanged()
        {
            // The visibility flag is raised along with the list, and the selection is emptied
            // under the same rule as in OnPanelStateChanged.
            RaisePropertyChanged(nameof(DesignChanges));
            RaisePropertyChanged(nameof(DesignChangesVisible));
            if (!DesignChangesVisible)
            {
                SelectedDesignChanges.Clear();
            }
        }
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
