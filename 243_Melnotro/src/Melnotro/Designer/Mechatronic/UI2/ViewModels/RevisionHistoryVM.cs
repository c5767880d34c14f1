/*
 * Shows a project's revision history in pages of ten, newest first. A change to the panel's
 * connection or current project rebuilds the list from the server: the count is fetched and the
 * last page is loaded. LoadMessagesCommand then appends older pages one at a time until the list
 * holds TotalRevisionsCount items. IsLoading brackets each fetch, and UserID, taken from the
 * server connection, marks which revisions belong to the current user.
 */
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.UI2.Models;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.ComponentModel.Composition;
using System.Windows.Input;

namespace Melnotro.Designer.Mechatronic.UI2.ViewModels
{
    public class RevisionHistoryVM : INotifyPropertyChanged
    {
        [Import]
        private IRepositoryService repositoryService;
        [Import]
        private IProjectService projectService;
        [Import]
        private Contracts.IServerConnectionService serverConnectionService;

        /// <summary>
        /// Set by SatisfyImportsOnce along with the services above; the constructor subscribes to
        /// it right after that call.
        /// </summary>
        [Import]
        Panel panel;

        private const int RevisionItemsInPage = 10;
        private string userID;
        private int totalRevisionsCount;
        private bool isLoading;

        private ICommand loadMessagesCommand;

        public event PropertyChangedEventHandler PropertyChanged;

        public ObservableCollection<RevisionItemVM> RevisionListItems { get; private set; }

        public bool IsVisible => panel.IsConnected;

        /// <summary>
        /// False once every revision counted on the server has been loaded, or when the count is
        /// zero.
        /// </summary>
        public bool IsExistMoreRevisions => RevisionListItems.Count < TotalRevisionsCount;

        public int TotalRevisionsCount
        {
            get => totalRevisionsCount; set
            {
                totalRevisionsCount = value;
                RaisePropertyChanged("TotalRevisionsCount");
            }
        }

        public string UserID
        {
            get => userID;

            set
            {
                userID = value;
                RaisePropertyChanged("UserName");
            }
        }

        public bool IsLoading { get => isLoading; private set
            {
                isLoading = value;
                RaisePropertyChanged("IsLoading");
            }
        }

        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public ICommand LoadMessagesCommand => loadMessagesCommand ?? (loadMessagesCommand = new Command(OnLoadMessagesCommand));

        private void OnLoadMessagesCommand()
        {
            // Queues the load on the application's dispatcher instead of running it inside the
            // command call.
            Application.Current.Dispatcher.BeginInvoke(new System.Action(() =>
            {
                LoadMoreMessages();
            }));
        }

        public RevisionHistoryVM()
        {
            UiFactory.ComponentCompositionServiceInstance.SatisfyImportsOnce(this);
            panel.PropertyChanged += CollaborationUIPropertyChanged;

            RevisionListItems = new ObservableCollection<RevisionItemVM>();
        }

        public void LoadMoreMessages()
        {
            try
            {
                // Set before the early returns, so the finally block pairs every start with a
                // reset.
                IsLoading = true;
                if (projectService.CurrentProject == null)
                    return;
                var connection = serverConnectionService.CheckConnectionStatus(false, false);
                if (connection == null)
                    return;

                // Pages are taken from the end, moving backwards. Example: with 25 in total and 10
                // loaded, 15 remain, so 10 are fetched from index 5; the next call leaves 5 and
                // fetches 5 from index 0.
                int uploadCount = TotalRevisionsCount - RevisionListItems.Count;
                var count = uploadCount < RevisionItemsInPage ? uploadCount : RevisionItemsInPage;
                var index = uploadCount - count;
                var revisions = repositoryService.GetRevisions(connection, projectService.CurrentProject, null, index, count);

                if (revisions is object)
                {
                    // Each page is reversed before it is appended, in the same way
                    // RefreshRevisionHystory adds the first page.
                    foreach (var revision in revisions.Reverse())
                    {
                        RevisionListItems.Add(new RevisionItemVM(revision, UserID));
                    }
                }

                RaisePropertyChanged("IsExistMoreRevisions");
            }
            finally { IsLoading = false; }
        }

        #region UI array changes event processing
        void CollaborationUIPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // Either a connection change or a project switch makes the loaded list stale, so
                // both rebuild it.
                case nameof(Panel.IsConnected):
                case nameof(Panel.CurrentProjectName):
                    RefreshRevisionHystory();
                    break;
            }

            if (e.PropertyName == nameof(Panel.IsConnected))
                RaisePropertyChanged(nameof(IsVisible));
        }

        private void RefreshRevisionHystory()
        {
            var serverConnection = serverConnectionService.CheckConnectionStatus(false, false);
            // The list is emptied before the checks, so losing the connection or the project
            // leaves an empty history with a count of zero.
            RevisionListItems.Clear();
            if (serverConnection == null || projectService.CurrentProject == null)
            {
                TotalRevisionsCount = 0;
                UserID = "";
                RaisePropertyChanged("IsExistMoreRevisions");
                return;
            }

            UserID = serverConnection.UserID;

            TotalRevisionsCount = repositoryService
                    .GetRevisionCount(serverConnection, projectService.CurrentProject);

            // Loads only the newest page: 25 revisions give count 10 and index 15, while 4
            // revisions give count 4 and index 0.
            int count = TotalRevisionsCount < RevisionItemsInPage ? TotalRevisionsCount : RevisionItemsInPage;
            int index = TotalRevisionsCount - count;

            IsLoading = true;

            var revisions = repositoryService
                .GetRevisions(serverConnection, projectService.CurrentProject, null, index, count);

            if (revisions != null)
                foreach (var revision in revisions.Reverse())
                {
                    RevisionListItems.Add(new RevisionItemVM(revision, UserID));
                }

            RaisePropertyChanged("IsExistMoreRevisions");

            IsLoading = false;
        }
        #endregion

        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
