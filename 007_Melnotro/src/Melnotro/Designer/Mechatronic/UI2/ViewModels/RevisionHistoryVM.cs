/*
 * Keeps a paged list of the current project's revisions. Whenever the imported Panel reports a
 * connection or project-name change, RefreshRevisionHystory clears the list, reads the total count
 * and fetches the page at the highest indices. LoadMessagesCommand then appends the pages below it
 * through LoadMoreMessages. Both paths get the connection from IServerConnectionService and the
 * project from IProjectService, and load nothing when either is missing. IsLoading brackets the
 * fetches for the view.
 */
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.UI2.Models;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Input;

namespace Melnotro.Designer.Mechatronic.UI2.ViewModels
{
    public class RevisionHistoryVM : INotifyPropertyChanged
    {
        #region Data members
        /// <summary>
        /// All four imports are filled by SatisfyImportsOnce in the constructor, before panel is
        /// subscribed to.
        /// </summary>
        [Import]
        private IRepositoryService repositoryService;
        [Import]
        private IProjectService projectService;
        [Import]
        private IServerConnectionService serverConnectionService;
        [Import]
        private Panel panel;

        /// <summary>
        /// Page size used by both the initial load and each LoadMoreMessages call.
        /// </summary>
        private const int RevisionItemsInPage = 10;
        private string userID;
        private int totalRevisionsCount;
        private bool isLoading;
        /// <summary>
        /// Created lazily by LoadMessagesCommand and reused afterwards.
        /// </summary>
        private ICommand loadMessagesCommand = null;
        #endregion
        #region Public members

        public event PropertyChangedEventHandler PropertyChanged;

        public ObservableCollection<RevisionItemVM> RevisionListItems { get; private set; }
        public bool IsVisible { get { return panel.IsConnected; } }

        /// <summary>
        /// False once every counted revision has been loaded, and also when the total is 0.
        /// </summary>
        public bool IsExistMoreRevisions
        {
            get { return RevisionListItems.Count < TotalRevisionsCount; }
        }

        public int TotalRevisionsCount
        {
            get
            {
                return totalRevisionsCount;
            }
            set
            {
                totalRevisionsCount = value;
                RaisePropertyChanged("TotalRevisionsCount");
            }
        }

        public string UserID
        {
            get
            {
                return userID;
            }
            set
            {
                userID = value;
                RaisePropertyChanged("UserName");
            }
        }

        public bool IsLoading
        {
            get => isLoading;
            private set
            {
                isLoading = value;
                RaisePropertyChanged(nameof(IsLoading));
            }
        }

        public ICommand LoadMessagesCommand =>
            loadMessagesCommand ??
            (loadMessagesCommand = new Command(OnLoadMessagesCommand));
        #endregion

        #region Initialization

        public RevisionHistoryVM()
        {
            UiFactory.ComponentCompositionServiceInstance.SatisfyImportsOnce(this);
            panel.PropertyChanged += CollaborationUIPropertyChanged;
            RevisionListItems = new ObservableCollection<RevisionItemVM>();
        }

        #endregion

        public void LoadMoreMessages()
        {
            try
            {
                IsLoading = true;
                // IsLoading is set before these early returns; the finally block clears it on
                // every exit.
                if (projectService.CurrentProject == null)
                {
                    return;
                }

                ServerConnectionData connectionData = serverConnectionService.CheckConnectionStatus(false, false);
                if (connectionData == null)
                {
                    return;
                }

                // Worked example with 25 revisions: the refresh loaded indices 15 to 24, so here
                // 15 remain and 10 are requested from index 5. The next call finds 5 remaining and
                // requests 5 from index 0, after which IsExistMoreRevisions is false.
                int countItemsForUpdate = TotalRevisionsCount - RevisionListItems.Count;
                int countRevisions = (countItemsForUpdate < RevisionItemsInPage) ? countItemsForUpdate : RevisionItemsInPage;
                int startRevisionIndex = countItemsForUpdate - countRevisions;

                var items = repositoryService.GetRevisions(connectionData, projectService.CurrentProject, null, startRevisionIndex, countRevisions);

                if (items != null)
                {
                    // Each page is reversed before appending, so within a page the higher indices
                    // come first, and each later page continues below the previous one.
                    foreach (var item in items.Reverse())
                    {
                        RevisionListItems.Add(new RevisionItemVM(item, UserID));
                    }
                }
                RaisePropertyChanged("IsExistMoreRevisions");
            }
            finally
            {
                IsLoading = false;
            }
        }

        #region Data binding

        /// <summary>
        /// Both handled names trigger a full reload; only IsConnected also affects IsVisible.
        /// </summary>
        private void CollaborationUIPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "IsConnected":
                    RefreshRevisionHystory();
                    RaisePropertyChanged("IsVisible");
                    break;
                case "CurrentProjectName":
                    RefreshRevisionHystory();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Runs synchronously inside the panel's event handler. It always clears the list first, so
        /// a lost connection or a missing project leaves an empty list with a total of 0.
        /// </summary>
        private void RefreshRevisionHystory()
        {
            ServerConnectionData connectionData = serverConnectionService.CheckConnectionStatus(false, false);
            RevisionListItems.Clear();

            if (connectionData == null || projectService.CurrentProject == null)
            {
                TotalRevisionsCount = 0;
                UserID = "";
                RaisePropertyChanged("IsExistMoreRevisions");
            }
            else
            {
                UserID = connectionData.UserID;

                TotalRevisionsCount = repositoryService.GetRevisionCount(connectionData, projectService.CurrentProject, null);

                // For example, 7 revisions give a page of 7 from index 0, and 25 give a page of 10
                // from index 15.
                int countRevisions = (TotalRevisionsCount < RevisionItemsInPage) ? TotalRevisionsCount : RevisionItemsInPage;
                int startRevisionIndex = TotalRevisionsCount - countRevisions;

                IsLoading = true;
                var items = repositoryService.GetRevisions(connectionData, projectService.CurrentProject, null, startRevisionIndex, countRevisions);

                if (items != null)
                {
                    foreach (var item in items.Reverse())
                    {
                        RevisionListItems.Add(new RevisionItemVM(item, UserID));
                    }
                }
                RaisePropertyChanged("IsExistMoreRevisions");
                IsLoading = false;
            }

        }

        private void OnLoadMessagesCommand()
        {
            // Queued on the application dispatcher rather than run inline, so the command returns
            // at once and the load runs later on the UI thread.
            System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() => LoadMoreMessages()));
        }

        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
