/*
 * Exposes the collaboration panel model to the view. Every state property reads straight from the
 * imported Panel, and every command forwards to one of its action methods, so this object itself
 * stores only the design-change selection and the current notification. The constructor fills the
 * Panel import first and then subscribes to its PropertyChanged. CollaborationUIPropertyChanged
 * turns those events into this object's own change notifications, sometimes several for one panel
 * property. Selection changes flow the other way, into the panel's change-indication action, and
 * the selection is emptied whenever the panel leaves the last-revision-expanded state.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Input;
using Melnotro.Designer.Mechatronic.Contracts.Design.Changes;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.UI2.Models;
using Melnotro.Designer.Mechatronic.UI2;

namespace Melnotro.Designer.Mechatronic.UI2.ViewModels
{
    public class CollaborationPanelVM : INotifyPropertyChanged
    {
        #region Data members

        /// <summary>
        /// Filled by SatisfyImportsOnce in the constructor and null until then, so nothing may use
        /// it before that call.
        /// </summary>
        [Import]
        private Panel panel;

        /// <summary>
        /// Created here and never reassigned, so the CollectionChanged subscription made in the
        /// constructor stays attached for the object's lifetime.
        /// </summary>
        private ObservableCollection<DesignChangeItemsViewModel> selectedDesignChanges =
            new ObservableCollection<DesignChangeItemsViewModel>();

        #endregion

        #region Public members

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsPlatform
        {
            get { return panel.IsPlatform; }
        }

        public bool ConnectedToProject
        {
            get { return panel.IsConnected; }
        }

        public bool DisconnectedProjectPlugin
        {
            // Phys Designer as Plugin by definition has no ability to connect to any project platform
            // and connection must be established by Phys Designer as Platform only. 
            get { return !panel.IsConnected && !panel.IsPlatform; }
        }

        /// <summary>
        /// Together with DisconnectedProjectPlugin this splits the disconnected case by IsPlatform:
        /// at most one of the two is true, and both are false while connected.
        /// </summary>
        public bool DisconnectedProjectPlatform
        {
            get { return !panel.IsConnected && panel.IsPlatform; }
        }

        public bool ActionInProgress
        {
            get { return panel.ActionInProgress; }
        }

        /// <summary>
        /// Shows the current project name, and is re-raised both when that name changes and when
        /// the connection state changes.
        /// </summary>
        public string StatusMessage
        {
            get { return panel.CurrentProjectName; }
        }

        public string UserName { get; private set; }

        public bool ToolsMenuAvailable
        {
            get { return panel.ToolsMenuAvailable; }
        }

        public bool LogoutAvailable
        {
            get { return panel.LogoutAvailable; }
        }

        /// <summary>
        /// The three visibility flags compare PanelState against three different UiState values, so
        /// at most one of them is true at a time.
        /// </summary>
        public bool DesignChangesVisible
        {
            get { return panel.PanelState == Panel.UiState.LastRevisionExpanded; }
        }

        public bool PostPanelVisible
        {
            get { return panel.PanelState == Panel.UiState.PostPanelExpanded; }
        }

        public bool NotificationPanelVisible
        {
            get { return panel.PanelState == Panel.UiState.NewNotificationReceived; }
        }

        public System.Collections.Generic.IList<DesignChangeItemsViewModel> DesignChanges
        {
            get { return panel.DesignChanges; }
        }

        public ObservableCollection<DesignChangeItemsViewModel> SelectedDesignChanges
        {
            get { return selectedDesignChanges; }
        }

        public NotificationVM Notification { get; private set; }

        public string PostComment
        {
            get { return panel.PostComment; }
            set { panel.PostComment = value; }
        }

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
        #endregion

        #region Initialization

        public CollaborationPanelVM()
        {
            // Must run before the subscription below, because this call is what assigns panel.
            UiFactory.ComponentCompositionServiceInstance.SatisfyImportsOnce(this);
            panel.PropertyChanged += CollaborationUIPropertyChanged;

            CreateFromRepositoryCommand =
                new Command(() => { panel.CreateFromRepositoryAction(); });

            CreateNewBoardCommand =
                new Command(() => { panel.CreateNewBoardAction(); });

            PullCommand =
                new Command(() => { panel.PullAction(); });

            PushCommand =
                new Command(() => { panel.PushAction(); });

            DiscardChangesCommand =
                new Command(() => { panel.DiscardChangesAction(); });

            AcceptChangesCommand =
                new Command(() => { panel.ApplyChangesAction(); });

            PostDesignCommand =
                new Command(() => { panel.PostAction(); });

            CancelPostDesignCommand =
                new Command(() => { panel.CancelPushAction(); });

            ViewNewChangesCommand =
                new Command(() => { panel.ViewChangesAction(); });

            ShowSettingsCommand =
                new Command(() => { panel.ShowSettingsAction(); });

            LogoutCommand =
                new Command(() => { panel.LogoutAction(); });

            // Unlike the other commands, this one passes its parameter through;
            // SelectedDesignChanges_CollectionChanged executes it in code with an array of the
            // selected items' changes.
            ShowChangeIndication =
                new Command(parameter => { panel.ShowChangeIndicationAction(parameter); });

            // These two invoke delegates stored on the panel rather than calling its methods, so
            // the panel must have assigned them before the command runs.
            NewProjectPlatformCommand =
                new Command(() => { panel.NewProjectPlatformAction.Invoke(); });

            OpenProjectPlatformCommand =
                new Command(() => { panel.OpenProjectPlatformAction.Invoke();});

            SelectedDesignChanges.CollectionChanged += SelectedDesignChanges_CollectionChanged;
        }

        /// <summary>
        /// Handles every kind of change, including Clear, by flattening the Changes of all items
        /// still selected into one array. For example, selecting two items with 3 and 2 changes
        /// sends 5 changes, and clearing the selection sends an empty array.
        /// </summary>
        private void SelectedDesignChanges_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            ShowChangeIndication.Execute(SelectedDesignChanges.SelectMany(vm=>vm.Changes).ToArray());
        }

        #endregion

        #region Data binding

        /// <summary>
        /// Maps panel property names to the names this view model exposes; names not listed are
        /// ignored, so bindings to IsPlatform or ToolsMenuAvailable get no refresh from here.
        /// IsConnected is re-raised as four properties, three of which are computed from
        /// panel.IsConnected.
        /// </summary>
        private void CollaborationUIPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "PanelState":
                    OnPanelStateChanged();
                    break;
                case "IsConnected":
                    RaisePropertyChanged("ConnectedToProject");
                    RaisePropertyChanged("StatusMessage");
                    RaisePropertyChanged("DisconnectedProjectPlugin");
                    RaisePropertyChanged("DisconnectedProjectPlatform");
                    break;
                case "CurrentProjectName":
                    RaisePropertyChanged("StatusMessage");
                    break;
                case "DesignChanges":
                    OnDesignChangesChanged();
                    break;
                case "LastRevisionOppositeDomain":
                    OnLastRevisionoppositeDomainChanged();
                    break;
                case "ActionInProgress":
                    RaisePropertyChanged("ActionInProgress");
                    break;
                case "PostComment":
                    RaisePropertyChanged("PostComment");
                    break;
                case "LogoutAvailable":
                    RaisePropertyChanged("LogoutAvailable");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// NotificationVM copies the revision's values when built, so a fresh instance is made on
        /// each change, or null when the panel has no such revision.
        /// </summary>
        private void OnLastRevisionoppositeDomainChanged()
        {
            Notification = panel.LastRevisionOppositeDomain != null
                ? new NotificationVM(panel)
                : null;
            RaisePropertyChanged("Notification");
        }

        /// <summary>
        /// Leaving the LastRevisionExpanded state empties the selection, which through
        /// SelectedDesignChanges_CollectionChanged sends an empty change list to the panel.
        /// </summary>
        private void OnPanelStateChanged()
        {
            RaisePropertyChanged("DesignChangesVisible");
            RaisePropertyChanged("PostPanelVisible");
            RaisePropertyChanged("NotificationPanelVisible");

            if (!DesignChangesVisible)
            {
                SelectedDesignChanges.Clear();
            }
        }

        /// <summary>
        /// Applies the same clearing rule as OnPanelStateChanged, here when the panel reports that
        /// its design changes have changed.
        /// </summary>
        private void OnDesignChangesChanged()
        {
            RaisePropertyChanged("DesignChanges");            
            RaisePropertyChanged("DesignChangesVisible");

            if (!DesignChangesVisible)
            {
                SelectedDesignChanges.Clear();
            }
        }

        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
