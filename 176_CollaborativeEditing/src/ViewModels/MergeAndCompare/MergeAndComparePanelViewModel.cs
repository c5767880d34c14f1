/*
 * Holds the state of the compare-and-merge panel: the parent navigator, repository and messenger
 * passed in, the current two-way or three-way result, the counts and texts the panel binds to, and
 * lazily created commands. ShowStateBefore, ShowOnPcb, ZoomLevel and IsZoomEnabled have no fields;
 * they read and write the repository directly. Several read-only properties are computed from the
 * counts and repository flags and are refreshed through UpdateStatus in the companion methods.
 */
using System;
using System.Linq;
using Melnotro.Controls.Wpf;
using CollaborativeEditing.Enums;
using Infrastructure.Messaging.Interfaces;
using CollaborativeEditing.Interfaces;
using CollaborativeEditing.Interfaces.Compare;
using CollaborativeEditing.Interfaces.ViewModels;
using CollaborativeEditing.Interfaces.VCS;
using CollaborativeEditing.ViewModels.Changes;
using AnalyticsMonitor = TeldeZa.Contracts.AnalyticsMonitor;
using CollaborativeEditing.Resources;
using RT_Comparison.Interfaces;
using CollaborativeEditing.Helpers;
using TeldeZa.Contracts.Serialization;
using TeldeZa.Contracts;
using Localization = CollaborativeEditing.Resources.Resources;

namespace CollaborativeEditing.ViewModels.MergeAndCompare
{
    public partial class MergeAndComparePanelViewModel : ChildItemViewModel
    {
        #region Fields
        private readonly ICollaborativeEditingViewModel parentViewModel;
        private readonly IRepository repository;
        private readonly IMessenger messenger;

        /// <summary>
        /// Three-way result from a compare of three open boards or from a remote compare; cleared
        /// by cancel, merge and every new compare.
        /// </summary>
        private IThreeWayCompareResult remoteCompareResult;
        /// <summary>
        /// Two-way result from a base compare or a compare of two open boards.
        /// </summary>
        private ITwoWayCompareResult localCompareResult;

        /// <summary>
        /// Written directly by OnMove and by the merge's finally block, without notification; the
        /// HasBeenCompared setter wraps it with notification.
        /// </summary>
        private bool hasBeenCompared;
        private bool hasConflicts;
        private bool isRefreshAvailable;
        private string refreshStatus;
        private string showStateBeforeStatus;
        private bool isSettingsPopupOpened;
        /// <summary>
        /// Number of conflicts with a chosen action; it is compared with conflictsCount to decide
        /// HasUnresolvedConflicts.
        /// </summary>
        private int resolvedCount;
        private int conflictsCount;
        private int changesCount;
        private string currentResolveAction;
        private CommitInformationViewModel commitInformation;
        /// <summary>
        /// Changes and conflicts hold the grouped view models, compareDataSource is the flat list
        /// of stubs and groups that forms the tree, and currentItems is the selection that drives
        /// highlighting.
        /// </summary>
        private ObservableCollectionEx<ChangesGroupViewModel> changes;
        private ObservableCollectionEx<ConflictsGroupViewModel> conflicts;
        private ObservableCollectionEx<BaseChangeViewModel> compareDataSource;
        private ObservableCollectionEx<BaseChangeViewModel> currentItems;
        private string messageText;
        private string noChangesMessage;
        private bool isMessageVisible;
        private bool isMainButtonVisible;
        private System.Windows.Input.ICommand mainButtonCommand;
        /// <value>Compared panel main button text</value>
        private string mainButtonText;
        private System.Windows.Input.ICommand mergeCommand;
        private System.Windows.Input.ICommand changeResolveConflictCommand;
        private System.Windows.Input.ICommand cancelCompareCommand;
        private System.Windows.Input.ICommand refreshComparisonCommand;
        /// <summary>
        /// Update local version from server command
        /// </summary>
        private System.Windows.Input.ICommand updateFromServerCommand;
        /// <summary>
        /// Save changes to the server command
        /// </summary>
        private System.Windows.Input.ICommand saveToServerCommand;
        #endregion

        #region Constructors
        /// <summary>
        /// The repository must be stored first, because the setters below write to it. The
        /// collections must exist before Subscribe hooks CurrentItems.
        /// </summary>
        public MergeAndComparePanelViewModel(
            ICollaborativeEditingViewModel parentViewModel, IRepository repository, IMessenger messenger)
        {
            this.repository = repository;
            this.parentViewModel = parentViewModel;
            this.messenger = messenger;

            ShowStateBeforeStatus = Localization.ViewModel_HoldToShowStateBefore;
            // Both assignments go to the repository, so creating a panel resets these display
            // flags there.
            ShowStateBefore = false;
            IsZoomEnabled = false;

            CurrentItems = new ObservableCollectionEx<BaseChangeViewModel>();
            Changes = new ObservableCollectionEx<ChangesGroupViewModel>();
            Conflicts = new ObservableCollectionEx<ConflictsGroupViewModel>();
            CompareDataSource = new ObservableCollectionEx<BaseChangeViewModel>();

            Subscribe();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Value lives in the repository; setting it stores it there and notifies the binding.
        /// </summary>
        public bool ShowStateBefore
        {
            get
            {
                return repository.ShowStateBefore;
            }
            set
            {
                repository.ShowStateBefore = value;
                RaisePropertyChanged("ShowStateBefore");
            }
        }

        public bool ShowOnPcb
        {
            get
            {
                return repository.ShowOnPcb;
            }
            set
            {
                repository.ShowOnPcb = value;
            }
        }

        public int ZoomLevel
        {
            get
            {
                return repository.ZoomLevel;
            }
            set
            {
                repository.ZoomLevel = value;
            }
        }

        public bool IsZoomEnabled
        {
            get
            {
                return repository.IsZoomEnabled;
            }
            set
            {
                repository.IsZoomEnabled = value;
                RaisePropertyChanged("IsZoomEnabled");

                // Turning zoom on after a compare re-highlights the selection, or every difference
                // when nothing is selected.
                if (repository.IsZoomEnabled && HasBeenCompared)
                {
                    if (CurrentItems is not null && CurrentItems.Any())
                    {
                        HighlightSelection();
                    }
                    else
                    {
                        HighlightAll();
                    }
                }
            }
        }

        public bool HasBeenCompared
        {
            get
            {
                return hasBeenCompared;
            }
            set
            {
                // Set raises the notification that the direct field writes in OnMove and merge
                // skip.
                Set(ref hasBeenCompared, value);
            }
        }

        public bool HasConflicts { get => hasConflicts; set => Set(ref hasConflicts, value); }
        public bool IsRefreshAvailable { get => isRefreshAvailable; set => Set(ref isRefreshAvailable, value); }
        public string RefreshStatus { get => refreshStatus; set => Set(ref refreshStatus, value); }
        public string ShowStateBeforeStatus { get => showStateBeforeStatus; set => Set(ref showStateBeforeStatus, value); }
        public bool IsSettingsPopupOpened
        {
            get
            {
                return isSettingsPopupOpened;
            }
            set
            {
                // Opening or closing the popup also notifies ShowOnPcb, ZoomLevel and
                // IsZoomEnabled, whose values are read from the repository.
                SetAndNotifyChangedProperties(ref isSettingsPopupOpened, value, nameof(ShowOnPcb), nameof(ZoomLevel), nameof(IsZoomEnabled));
            }
        }
        public bool HasChanges => ChangesCount > 0;
        /// <summary>
        /// Example: 5 conflicts with 3 resolved is unresolved; without conflicts it is false
        /// whatever the counts.
        /// </summary>
        public bool HasUnresolvedConflicts => HasConflicts && ResolvedCount != ConflictsCount;
        /// <summary>
        /// True when nothing is listed yet the repository reports a conflicting state; merge is
        /// then enabled and only marks the document merged.
        /// </summary>
        public bool HasNoLogicalChanges => !HasChanges && !HasConflicts && repository.IsInConflictingState();
        public string ConflictsStatus => HasConflicts
            ? string.Format(Localization.DataModel_ConflictDetected, ConflictsCount) : string.Empty;
        /// <summary>
        /// Checks run in order: conflicts show resolved over total, then the no-logical-changes
        /// text, then the no-changes text.
        /// </summary>
        public string CompareStatus
        {
            get
            {
                if (HasConflicts)
                {
                    return string.Format(
                        Localization.DataModel_ConflictsResolved, ResolvedCount, ConflictsCount);
                }
                if (HasNoLogicalChanges)
                {
                    return Localization.DataModel_NoConflictsFound;
                }

                if (HasChanges == false)
                {
                    return Localization.ViewModel_NoChangesFound;
                }
                return Localization.DataModel_NoConflictsFound;
            }
        }
        public int ResolvedCount { get => resolvedCount; set => Set(ref resolvedCount, value); }
        public int ConflictsCount { get => conflictsCount; set => Set(ref conflictsCount, value); }
        public int ChangesCount { get => changesCount; set => Set(ref changesCount, value); }
        public string CurrentResolveAction { get => currentResolveAction; set => Set(ref currentResolveAction, value); }
        public CommitInformationViewModel CommitInformation { get => commitInformation; set => Set(ref commitInformation, value); }
        public ObservableCollectionEx<ChangesGroupViewModel> Changes { get => changes; set => Set(ref changes, value); }
        public ObservableCollectionEx<ConflictsGroupViewModel> Conflicts { get => conflicts; set => Set(ref conflicts, value); }
        public ObservableCollectionEx<BaseChangeViewModel> CompareDataSource { get => compareDataSource; set => Set(ref compareDataSource, value); }
        public ObservableCollectionEx<BaseChangeViewModel> CurrentItems { get => currentItems; set => Set(ref currentItems, value); }
        public string MessageText { get => messageText; set => Set(ref messageText, value); }
        public string NoChangesMessage { get => noChangesMessage; set => Set(ref noChangesMessage, value); }
        public bool IsMessageVisible { get => isMessageVisible; set => Set(ref isMessageVisible, value); }

        /// <value>Compared panel user button visibility. Can be either 'Update from server' or 'Save to Server' button</value>
        public bool IsMainButtonVisible { get => isMainButtonVisible; set => Set(ref isMainButtonVisible, value); }
        /// <summary>
        /// Merge is possible when the repository or current document is modified, a local conflict
        /// exists, or the last compare was local.
        /// </summary>
        public bool CanExecuteMerge => repository.IsModified()
            || repository.IsCurrentDocumentModified()
            || repository.IsLocalConflict() || WasLocalCompare();

        /// <value>
        /// Indicates whether `Update from server` button should be shown
        /// </value>
        public bool ShowUpdateButton => !CanExecuteMerge && repository.IsOutOfDate();

        /// <value>
        /// Indicates whether `Save to Server` button should be shown
        /// </value>
        public bool ShowSaveToServerButton => repository.IsModified() && !repository.IsMergedLocally() && !repository.IsOutOfDate();
        public System.Windows.Input.ICommand MainButtonCommand { get => mainButtonCommand; set => Set(ref mainButtonCommand, value); }
        /// <value>Compared panel button text</value>
        public string MainButtonText { get => mainButtonText; set => Set(ref mainButtonText, value); }
        /// <summary>
        /// Each command is created on first access and cached in its field; merge availability
        /// comes from CanExecuteMergeCommand.
        /// </summary>
        public System.Windows.Input.ICommand MergeCommand => mergeCommand ?? (mergeCommand = new SimpleCommand(ExecuteMergeCommand, CanExecuteMergeCommand));
        public System.Windows.Input.ICommand ChangeResolveConflictCommand => changeResolveConflictCommand
                    ?? (changeResolveConflictCommand = new RelayCommand<ResolveConflictAction>(ExecuteChangeResolveConflictActionCommand));
        public System.Windows.Input.ICommand CancelCompareCommand => cancelCompareCommand ?? (cancelCompareCommand = new SimpleCommand(CancelCompare));
        public System.Windows.Input.ICommand RefreshComparisonCommand => refreshComparisonCommand
                    ?? (refreshComparisonCommand = new SimpleCommand(ExecuteRefreshComparisonCommand));

        /// <summary>
        /// Update local version from server command
        /// </summary>
        public System.Windows.Input.ICommand UpdateFromServerCommand
            => updateFromServerCommand ?? (updateFromServerCommand = new SimpleCommand(UpdateFromServer, CanUpdateFromServer));

        /// <summary>
        /// Save changes to the server command
        /// </summary>
        public System.Windows.Input.ICommand SaveToServerCommand
            => saveToServerCommand ?? (saveToServerCommand = new SimpleCommand(SaveToServer, CanSaveToServer));

        /// <summary>
        /// Identifies this panel to the parent as the Compared view.
        /// </summary>
        public override ViewKind Kind => ViewKind.Compared;
        #endregion
    }
}
