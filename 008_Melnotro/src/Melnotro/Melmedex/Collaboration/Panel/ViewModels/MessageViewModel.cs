/*
 * Represents one collaboration message in the history panel. The constructor works out the
 * advanced-history licence and summary visibility, then starts two background loads: change
 * applications and validation issues. Each load fetches through the repository service on a worker
 * thread and refills an observable collection on the WPF dispatcher. It then raises notifications
 * for the flags derived from that collection. Expansion is only possible while the summary is
 * visible, and it drives the background and border brushes. LinkedClone makes a copy that shares
 * both collections with the original. Equality follows the message GUID.
 */
using Melnotro.Melmedex.Collaboration.Common;
using Melnotro.Melmedex.Collaboration.Common.Infrastructure;
using Melnotro.Melmedex.Collaboration.Common.Model;
using Melnotro.Melmedex.Collaboration.Panel.ViewModels.Common;
using Melnotro.Controls.Wpf.Helpers;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Analitycs;
using Melnotro.Designer.Mechatronic.Contracts.Repository;
using Melnotro.Designer.Mechatronic.Contracts.Utilities;
using Melnotro.Designer.Mechatronic.UI2.ViewModels;
using Melnotro.Designer.Mechatronic.Utils;
using Melnotro.Sdk.DxpAppServer.CollaborationServiceProxy;
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Melnotro.Melmedex.Collaboration.Panel.ViewModels
{
    public class MessageViewModel : BaseViewModel
    {
        private readonly IRepositoryService repositoryService;
        private readonly Melnotro.Designer.Mechatronic.Contracts.IServerConnectionService connectionService;
        private readonly IUserManagerService userManagerService;
        private readonly IAnalyticsService analyticsService;

        private bool isexpanded;
        private bool issssuesOpened;

        /// <summary>
        /// These MEF-imported fields are not set by the constructor. IsMyMessage and MessageDomain
        /// dereference them, so those properties need an instance that MEF has composed.
        /// </summary>
        [Import] private Melnotro.Melmedex.Collaboration.Common.IServerConnectionService serverConnectionService;
        [Import] private ICollaborationDataSource collaborationDataSource;

        public bool IsSummaryVisible { get; set; }
        public string Summary { get; set; }

        public bool IsMERevision { get; set; }

        public bool IsEERevision => !IsMERevision;

        /// <summary>
        /// A mirror of IsExpanded. Setting it goes through the IsExpanded setter, so the same
        /// gating and notifications apply.
        /// </summary>
        public bool IsCollapsed
        {
            get => !IsExpanded;
            set => IsExpanded = !value;
        }

        public bool IsExpanded
        {
            get => isexpanded;
            set
            {
                // While the summary is hidden, expand and collapse requests are dropped silently
                // and the item keeps its current state.
                if (!IsSummaryVisible) return;

                if (isexpanded == value) return;

                isexpanded = value;

                // Only expanding is tracked, never collapsing. DoNotTrackExpand suppresses it, and
                // a null analytics service skips it.
                if (!DoNotTrackExpand && isexpanded)
                {
                    analyticsService?.TrackEvent("MelmedexCollaboration.AdvancedHistoryExpand");
                }

                OnPropertyChanged(nameof(IsExpanded));
                OnPropertyChanged(nameof(IsCollapsed));
                // Background and Border are both computed from IsCollapsed, so they must be
                // re-raised whenever the expansion changes.
                OnPropertyChanged(nameof(Background));
                OnPropertyChanged(nameof(Border));
            }
        }

        public bool DoNotTrackExpand { get; set; }

        public bool HasHistoryLicense { get; private set; }

        public bool NoHistoryLicense => !HasHistoryLicense;

        public bool CommentExist => !string.IsNullOrEmpty(Message.Comment);

        /// <summary>
        /// The comment may be a JSON MessageInfo or plain text. {"Comment":"Fixed"} yields "Fixed".
        /// Plain "Fixed" fails to parse, so the raw text is returned unchanged.
        /// </summary>
        public string CommentText
        {
            get
            {
                if (string.IsNullOrEmpty(Message.Comment))
                {
                    return null;
                }

                try
                {
                    var info = JsonConvert.DeserializeObject<MessageInfo>(Message.Comment);
                    return info.Comment;
                }
                catch (Exception)
                {
                    return Message.Comment;
                }
            }
        }

        public Brush Background
        {
            get
            {
                if (IsCollapsed)
                {
                    return Brushes.Transparent;
                }

                // When expanded, the brush is looked up by resource key. When collapsed, the item
                // is drawn with no fill.
                return ResourceHelper.GetSolidBrushByKey("ControlBackgroundHoverBrush");
            }
        }

        public Brush Border
        {
            get
            {
                if (IsCollapsed) return Brushes.Transparent;
                return ResourceHelper.GetSolidBrushByKey("HeaderBackgroundBrush");
            }
        }

        public bool IsIssuesOpened
        {
            get => issssuesOpened;
            set
            {
                if (issssuesOpened == value)
                {
                    return;
                }

                issssuesOpened = value;
                OnPropertyChanged(nameof(IsIssuesOpened));
            }
        }

        public string IssuesTitle => Properties.LocalizedStrings.PushValidationIssues;

        public bool ApplicationsLoaded { get; set; }

        /// <summary>
        /// None of these issue flags has a setter. ReloadIssues raises their notifications after
        /// refilling Issues.
        /// </summary>
        public bool HasIssues => Issues.Any();

        public int IssuesCount => Issues?.Count ?? 0;

        public bool IsError => Issues.Any(i => i.IsError);

        /// <summary>
        /// All() is true on an empty sequence, so IsInfo is true when there are no issues at all.
        /// </summary>
        public bool IsInfo => Issues.All(i => i.IsInfo);

        /// <summary>
        /// An error outranks a warning: with one error and one warning, IsError is true and
        /// IsWarning is false.
        /// </summary>
        public bool IsWarning => !IsError && Issues.Any(i => i.IsWarning);

        /// <summary>
        /// The private setter lets LinkedClone point a copy at the original's collection instance.
        /// </summary>
        public ObservableCollection<ChangeApplicationViewModel> Applications { get; private set; } =
            new ObservableCollection<ChangeApplicationViewModel>();

        public ObservableCollection<IssueDescriptorVM> Issues { get; private set; } =
            new ObservableCollection<IssueDescriptorVM>();

        public MessageViewModel(bool iseerevision, Message message, UserProfileData userProfile,
            IUserManagerService userManagerService, IRepositoryService repositoryService,
            Melnotro.Designer.Mechatronic.Contracts.IServerConnectionService connectionService, IAnalyticsService analyticsService)
        {
            Message = message;
            UserProfile = userProfile;
            ShowHideMessage = false;
            this.repositoryService = repositoryService;
            this.connectionService = connectionService;
            this.userManagerService = userManagerService;
            this.analyticsService = analyticsService;
            IsMERevision = !iseerevision;

            // A local setting can switch the licence off completely. Otherwise either feature name
            // is enough. With a null connection service, both comparisons to true fail, so there
            // is no licence.
            HasHistoryLicense = !LocalSettingsUtils.DisableAdvancedHistory &&
                                (connectionService?.IsFeatureAllowed(
                                    "Melnotro_AFS_MCAD_AdvancedHistory") == true ||
                                connectionService?.IsFeatureAllowed(
                                    "Melnotro_AFS_MCAD_AdvancedHistory.ALPHA") == true);

            // The summary shows only when the vault supports advanced history and the licence
            // check passed.
            IsSummaryVisible = connectionService?.DoesVaultSupportMCADAdvancedHistory(connectionService.Connection) ==
                               true && HasHistoryLicense;

            // Both calls start background work, so the object is returned before applications or
            // issues have arrived.
            ReloadApplications();
            ReloadIssues();
        }

        public MessageViewModel LinkedClone()
        {
            // MemberwiseClone copies every field shallowly. That includes the services and the
            // delegate fields behind the HideMessage and ViewChanges events, so the copy starts
            // with the same subscribers.
            var clone = (MessageViewModel)MemberwiseClone();
            clone.Issues = Issues;
            clone.Applications = Applications;
            // The original's collection holds this handler. Any later refill of the shared list
            // therefore updates the clone's flags and summary as well, not only the original's.
            Applications.CollectionChanged += clone.Applications_CollectionChanged;

            return clone;
        }

        private void Applications_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // This repeats the post-load steps of LoadApplications for the clone. It runs once per
            // collection event, so a Clear followed by three Adds runs it four times.
            ApplicationsLoaded = true;

            if (!WasEverApplied)
            {
                IsExpanded = false;
            }

            OnPropertyChanged(nameof(WasEverApplied));
            OnPropertyChanged(nameof(HasRejections));
            OnPropertyChanged(nameof(IsAccepted));
            UpdateSummary();
        }

        public void ReloadApplications()
        {
            // Applications are only fetched while the summary is visible. Otherwise Summary keeps
            // its value and Applications stays empty.
            if (connectionService != null && repositoryService != null && IsSummaryVisible)
            {
                Task.Run(() =>
                {
                    LoadApplications();
                });

                // A placeholder that UpdateSummary, or the error text from LoadApplications,
                // replaces once the load finishes.
                Summary = Properties.LocalizedStrings.Loadingapplications;
                OnPropertyChanged(nameof(Summary));
            }
        }

        public void ReloadIssues()
        {
            // Unlike ReloadApplications, this does not depend on IsSummaryVisible, so issues load
            // even without the licence.
            if (connectionService != null && repositoryService != null)
            {
                Task.Run(() =>
                {
                    var issues = repositoryService.GetIssues(connectionService.Connection, Message.ProjectGuid,
                        Message.Guid);
                    // Issues is refilled on the dispatcher thread, and every derived issue
                    // property is raised so the bindings re-read it.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        Issues.Clear();
                        foreach (var issue in issues)
                        {
                            Issues.Add(new IssueDescriptorVM(issue));
                        }

                        OnPropertyChanged(nameof(HasIssues));
                        OnPropertyChanged(nameof(IsWarning));
                        OnPropertyChanged(nameof(IsError));
                        OnPropertyChanged(nameof(IsInfo));
                        OnPropertyChanged(nameof(IssuesTitle));
                        OnPropertyChanged(nameof(IssuesCount));
                    });
                });
            }
        }

        public bool WasEverApplied => Applications.Count > 0;

        public bool HasRejections => Applications.Any(a => a.IsRejected);

        /// <summary>
        /// The Any() check makes IsAccepted false when nothing was applied. All() alone would
        /// return true for an empty list.
        /// </summary>
        public bool IsAccepted => Applications.Any() && Applications.All(a => a.Accepted);

        private void LoadApplications()
        {
            try
            {
                // Runs on the worker thread from ReloadApplications. A throw here, or inside the
                // dispatcher block, ends up in the catch below.
                var applications = repositoryService.GetChangesApplications(connectionService.Connection,
                    Message.ProjectGuid, Message.Guid);
                Application.Current.Dispatcher.Invoke(() =>
                {
                    Applications.Clear();
                    // Newest applications come first. Each child gets this instance so that, if it
                    // is rejected, it can call UpdateSummary after loading its own items.
                    foreach (var application in applications.OrderByDescending(a => a.CreatedAt))
                    {
                        Applications.Add(new ChangeApplicationViewModel(this, application, repositoryService,
                            connectionService)
                            {
                                User = userManagerService.GetUserProfileDataByGuid(application.UserId),
                                CreatedAt = DateTimeUtilities.UtcToLocalTime(application.CreatedAt),
                                IsMEApplication = IsEERevision
                            });
                    }
                });
            }
            catch (Exception ex)
            {
                // On failure the exception text is shown as the summary, and the flags below are
                // left unchanged.
                Summary = ex.Message;
                OnPropertyChanged(nameof(Summary));
                return;
            }

            {
                // Runs on the worker thread after Invoke returns, so Applications is already
                // filled. If nothing was ever applied, the item collapses.
                ApplicationsLoaded = true;
                if (!WasEverApplied)
                {
                    IsExpanded = false;
                }

                OnPropertyChanged(nameof(WasEverApplied));
                OnPropertyChanged(nameof(HasRejections));
                OnPropertyChanged(nameof(IsAccepted));
                UpdateSummary();
            }
        }

        public event EventHandler<EventArgs> HideMessage;
        public event EventHandler<EventArgs> ViewChanges;

        #region Hide command

        private ICommand hideMessageCommand;

        /// <summary>
        /// The command is created on first read and reused after that.
        /// </summary>
        public ICommand HideMessageCommand =>
            hideMessageCommand ?? (hideMessageCommand = new Command(OnHideMessage));

        #endregion

        #region View command

        private ICommand viewChangesCommand;

        public ICommand ViewChangesCommand =>
            viewChangesCommand ?? (viewChangesCommand = new Command(OnViewChanges));

        #endregion

        #region OnHandlers

        protected virtual void OnHideMessage()
        {
            HideMessage?.Invoke(this, new EventArgs());
        }

        protected virtual void OnViewChanges()
        {
            ViewChanges?.Invoke(this, new EventArgs());
        }

        #endregion

        #region Get,Set

        private bool showHideMessage;

        public bool ShowHideMessage
        {
            get => showHideMessage;
            set
            {
                if (value != showHideMessage)
                {
                    showHideMessage = value;
                    OnPropertyChanged(nameof(ShowHideMessage));
                }
            }
        }

        public Message Message { get; }

        public UserProfileData UserProfile { get; }

        /// <summary>
        /// The current user id is compared with the message creator's GUID, ignoring case.
        /// </summary>
        public bool IsMyMessage => string.Equals(serverConnectionService.ServerConnectionInfo.CurrentUserId,
            Message.CreatedByGuid,
            StringComparison.OrdinalIgnoreCase);

        public string CreatedAtFormatedValue =>
            new UI.Converters.HistoryDateToStringConverter().Convert(DateTimeUtilities.UtcToLocalTime(Message.CreatedAtUtc),
                null, null, null) as string;

        public DateTime CreatedAt => DateTimeUtilities.UtcToLocalTime(Message.CreatedAtUtc);

        /// <summary>
        /// Unlike CreatedAt, this stays in UTC.
        /// </summary>
        public DateTime MessageCreatedAt => Message.CreatedAtUtc;

        public string MessageCreatedTimeAgo => CommonUtils.GetTimeAgo(Message.CreatedAtUtc);

        public Domain MessageDomain => collaborationDataSource.GetDomainByGuid(Message.DomainGuid);

        public string ProjectName => Message?.ProjectName;

        #endregion

        #region Overrides

        public override bool Equals(object obj)
        {
            MessageViewModel messageItemViewModel = obj as MessageViewModel;
            if (messageItemViewModel == null)
            {
                return false;
            }

            // Two view models are equal when their message GUIDs match, ignoring case.
            return string.Equals(messageItemViewModel.Message.Guid, Message.Guid, StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            return Message.GetHashCode();
        }

        #endregion

        public void UpdateSummary()
        {
            // With no applications, the text depends on the revision side: an ME revision shows
            // the ECAD wording. With three applications, the count 3 is formatted into the "pull
            // actions" string.
            if (!WasEverApplied)
            {
                Summary = IsMERevision
                    ? Properties.LocalizedStrings.NoPullActionsECAD
                    : Properties.LocalizedStrings.NoPullActionsMCAD;
            }
            else
            {
                Summary = string.Format(Properties.LocalizedStrings._0pullactions, Applications.Count);
            }

            OnPropertyChanged(nameof(Summary));
        }
    }
}
