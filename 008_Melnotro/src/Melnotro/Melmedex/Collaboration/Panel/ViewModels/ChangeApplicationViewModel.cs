/*
 * Shows one change application, a recorded attempt to apply a message's changes, in the message
 * history. An application counts as rejected only when its own comment is non-empty. A rejected
 * one fetches its change items on a worker task and hands them to the UI thread. There they are
 * sorted by state into rejected and applied lists, change notifications are raised, and the owning
 * MessageViewModel refreshes its summary. An accepted application loads no items and starts with
 * its applied list shown.
 */
using Melnotro.Melmedex.Collaboration.Common.Model;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Repository;
using Melnotro.Designer.Mechatronic.UI2.ViewModels;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace Melnotro.Melmedex.Collaboration.Panel.ViewModels
{
    public class ChangeApplicationViewModel : ViewModelBase
    {
        private readonly ChangeApplication changeApplication;
        private readonly IRepositoryService repositoryService;
        private readonly IServerConnectionService connectionService;
        private bool appliedItemsShown;
        private MessageViewModel messageViewModel;

        public UserProfileData User { get; set; }

        public string Title { get; set; }

        public bool IsMEApplication { get; set; }

        public bool IsEEApplication => !IsMEApplication;

        public DateTime CreatedAt { get; set; }

        /// <summary>
        /// Rejection comes only from the application comment: null or "" means accepted, and any
        /// other text means rejected, whatever the item states are.
        /// </summary>
        public bool IsRejected => !string.IsNullOrEmpty(changeApplication.Comment);

        public bool Accepted => !IsRejected;

        /// <summary>
        /// The argument is the live applied count. With three applied items the localized format
        /// gets 3. Bindings only see a new value when LoadRejectedItems raises the notification.
        /// </summary>
        public string ShowAcceptedChangesStr => string.Format(Properties.LocalizedStrings.ShowAcceptedChanges__0_, AppliedItems.Count);

        public bool AppliedItemsHidden => !AppliedItemsShown;

        public bool AppliedItemsShown
        {
            get => appliedItemsShown;
            // Both names are raised because AppliedItemsHidden is the inverse and has no setter of
            // its own. Setting the current value returns early and raises nothing.
            set
            {
                if (appliedItemsShown == value)
                {
                    return;
                }

                appliedItemsShown = value;
                OnPropertyChanged(nameof(AppliedItemsHidden));
                OnPropertyChanged(nameof(AppliedItemsShown));
            }
        }

        public ObservableCollection<RejectedChangeItem> Items { get; } = new ObservableCollection<RejectedChangeItem>();
        public ObservableCollection<AppliedChangeItem> AppliedItems { get; } = new ObservableCollection<AppliedChangeItem>();

        public ChangeApplicationViewModel(MessageViewModel messageViewModel, ChangeApplication changeApplication, IRepositoryService repositoryService,
            IServerConnectionService connectionService)
        {
            // changeApplication must be assigned before IsRejected is read below, because that
            // property dereferences it.
            this.changeApplication = changeApplication;
            this.repositoryService = repositoryService;
            this.connectionService = connectionService;
            this.messageViewModel = messageViewModel;

            if (IsRejected)
            {
                // The load runs on the thread pool and is not awaited, so the constructor returns
                // before any items exist.
                Task.Run(() => LoadRejectedItems());
            }
            else
            {
                // Writes the backing field directly, so no PropertyChanged is raised while the
                // object is being built.
                appliedItemsShown = true;
            }
        }

        private void LoadRejectedItems()
        {
            // A blocking repository call on the worker thread, keyed by the owner message's
            // project GUID and this application.
            var items = repositoryService.GetChangeApplicationItems(connectionService.Connection, messageViewModel.Message.ProjectGuid, changeApplication);
            // WPF-bound ObservableCollections must be changed on the dispatcher thread. Invoke
            // blocks the worker until this block has run.
            Application.Current.Dispatcher.Invoke(() =>
            {
                Items.Clear();
                foreach (var item in items)
                {
                    // States are matched as exact, case-sensitive strings. An item whose state is
                    // neither "Rejected" nor "Applied" goes into neither list.
                    if (item.State == "Rejected")
                    {
                        // The description joins type and id. ChangeType "Modified" with ObjectId
                        // "42" gives "Modified: 42".
                        Items.Add(new RejectedChangeItem { 
                            ChangeDescription = item.ChangeType + ": " + item.ObjectId,
                            ChangeType = item.ChangeType,
                            Comment = item.Comment
                        });
                    }
                    if (item.State == "Applied")
                    {
                        AppliedItems.Add(new AppliedChangeItem {
                            ChangeDescription = item.ChangeType + ": " + item.ObjectId,
                            ChangeType = item.ChangeType
                        });
                    }
                }

                // These are computed properties with no setters, so bindings only refresh when
                // they are raised explicitly here.
                OnPropertyChanged(nameof(Accepted));
                OnPropertyChanged(nameof(IsRejected));
                OnPropertyChanged(nameof(ShowAcceptedChangesStr));

                // Lets the owning message recompute its summary text once this application's items
                // are in.
                messageViewModel.UpdateSummary();
            });
        }
    }
}
