/*
 * Tracks @-mentions typed into a comment text box and turns them into mention placeholders and
 * content blocks. Typing the trigger starts mention mode, and each RawText edit re-derives
 * SearchText from the text between the '@' and the caret. The base class's search then reaches
 * SearchUsers, which queries a task provider, the project's user list, or workspace users and
 * groups. Ending a mention swaps the typed fragment for the chosen member's placeholder and
 * records the member in InsertedMentions. GetContent, GetAddedMentions and CheckInviteUsersAsync
 * later read that shared list together with rawText and mentionStartIndex.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Net.Mail;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Data;
using System.Text.RegularExpressions;
using Melnotro.Controls.Wpf;
using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.UI.Models;
using Autofac;
using Melnotro.Dxp.Classes;
using Melnotro.Comments.Helpers;
using Melnotro.Comments.Contracts.DataProvider;
using Melnotro.Comments.Contracts.Services;
using Melnotro.Comments.UI.Interfaces;
using Melnotro.Comments.UI.Utilities;
using TextBox = Melnotro.Controls.Wpf.TextBox;
using Window = System.Windows.Window;

namespace Melnotro.Comments.UI.ViewModels
{
    /// <summary>
    /// Implements ISuspendBlockConsumer so that SuspendCommands can disable StartMentionCommand
    /// until ReleaseSuspendBlock runs.
    /// </summary>
    public class MemberMentionManagerViewModel : MemberSearchBaseViewModel, ISuspendBlockConsumer
    {
        private readonly IComponentContext container;
        private readonly IUserManagerService userManagerService;
        private IProjectCommentServiceInternal commentsProvider;
        private IProjectTasksProvider tasksProvider;
        /// <summary>
        /// Non-null while commands are suspended; CommandsSuspended checks only this field.
        /// </summary>
        private SuspendBlock suspendBlock;
        private const char SpaceChar = ' ';
        public const char StartMentionTriggerSymbol = '@';
        /// <summary>
        /// Each workspace search cancels the previous source and replaces it, so a search that a
        /// newer one overtakes discards its results.
        /// </summary>
        private CancellationTokenSource mentionsCancellationSource;
        /// <summary>
        /// Index of the '@' in rawText for the current mention, or -1 before any mention starts;
        /// the member search text begins one character after it.
        /// </summary>
        private int mentionStartIndex = -1;
        /// <summary>
        /// Set after an insertion to the index just past the placeholder and its trailing space,
        /// which is also where the caret is placed.
        /// </summary>
        private int mentionEndIndex;
        private bool isMentionMode;
        private string rawText = string.Empty;
        private bool isMentionsPopupOpen;
        private TextBox targetTextBox;
        private Popup suggestionsPopup;
        public event EventHandler RawTextChanged;
        public event EventHandler<UserMentionAddedEventArgs> UserMentionAdded;
        private MentionMemberViewModel selectedMentionMember;

        public MemberMentionManagerViewModel(ICommentServiceInternal commentServiceInternal, IComponentContext container, IUserManagerService userManagerService)
        {
            this.container = container;
            this.userManagerService = userManagerService;

            // CanExecute is false while a suspend block exists, so mentions cannot start during
            // suspension.
            StartMentionCommand = new RelayCommand<object>(OnStartMention, _ => !CommandsSuspended());
            EndMentionPatternCommand = new SimpleCommand(OnEndMention);
            PreviewEndMentionPatternCommand = new RelayCommand<Char?>(OnPreviewEndMention);
            NavigateSuggestionsPopupCommand = new RelayCommand<Key>(OnNavigateSuggestionsPopup);
            SuggestionsPopupOpenCommand = new RelayCommand<object>(OnSuggestionsPopupOpen);
            InsertedMentions = new ObservableCollectionEx<MentionMemberViewModel>();
            // The view is the default view over InsertedMentions and is filtered to real users;
            // its change event refreshes IsEmptyMentionedUsers.
            MentionedUsers = CollectionViewSource.GetDefaultView(InsertedMentions);
            MentionedUsers.Filter = AssigneeSelectionFilter;
            MentionedUsers.CollectionChanged += MentionedUsersChanged;

            // The provider is read once here; SetCommentsProvider can replace it later.
            SetCommentsProvider(commentServiceInternal.CurrentProvider);
        }

        private bool CommandsSuspended()
        {
            return suspendBlock != null;
        }

        private void MentionedUsersChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged("IsEmptyMentionedUsers");
        }

        private void OnSuggestionsPopupOpen(object obj)
        {
            // The popup is kept so that arrow-key navigation can find the ListBox inside it.
            if (obj is Popup popup) {
                suggestionsPopup = popup;
            }
        }

        private void OnNavigateSuggestionsPopup(Key direction)
        {
            // Arrow keys are handled only while a mention is being typed and the suggestions popup
            // is open.
            if (!IsMentionMode || !isMentionsPopupOpen)
            {
                return;
            }

            if (suggestionsPopup != null) {
                var searchList = suggestionsPopup.Child.FindChild<ListBox>();
                if (searchList != null && searchList.Items.Count > 0) {
                    // With 3 items: Down from index 2 wraps to 0, and Down with no selection (-1)
                    // gives 0 because -1 is not the last index; Up from -1 or 0 gives 2.
                    var selIndex = searchList.SelectedIndex;
                    var lastIndex = searchList.Items.Count - 1;

                    if (direction == Key.Up) {
                        // Up from the first item wraps to the last, and Down from the last wraps
                        // to the first. With no selection, Up moves to the last item.
                        searchList.SelectedIndex = selIndex <= 0 ? lastIndex : selIndex - 1;
                    } else if (direction == Key.Down) {
                        searchList.SelectedIndex = selIndex == lastIndex ? 0 : selIndex + 1;
                    }

                    (searchList.ItemContainerGenerator.ContainerFromItem(searchList.SelectedItem) as
                        FrameworkElement)?.BringIntoView();
                }
            }
        }

        internal void SetCommentsProvider(IProjectCommentServiceInternal commentsProvider) {
            this.commentsProvider = commentsProvider;
        }

        private bool AssigneeSelectionFilter(object obj)
        {
            // Accepts only user members with a non-empty ID that passes IsNullOrEmptyGuid, so
            // groups and members built from a typed email address are filtered out.
            return obj is MentionMemberViewModel viewModel &&
                   viewModel.MemberType == TrusteeType.User &&
                   !string.IsNullOrEmpty(viewModel.MemberID) &&
                   !viewModel.MemberID.IsNullOrEmptyGuid();
        }

        public ICollectionView MentionedUsers { get; }

        public ObservableCollectionEx<MentionMemberViewModel> InsertedMentions { get; }

        public RelayCommand<object> StartMentionCommand { get; }

        public ICommand EndMentionPatternCommand { get; }

        public ICommand PreviewEndMentionPatternCommand { get; }

        public ICommand NavigateSuggestionsPopupCommand { get; }

        public RelayCommand<object> SuggestionsPopupOpenCommand { get; }

        /// <summary>
        /// First character of the search text, just after the '@'.
        /// </summary>
        private int MemberSearchStartIndex => mentionStartIndex + 1;

        private void OnStartMention(object arg)
        {
            // A second trigger inside an active mention is ignored, as is any trigger when the
            // provider is null or lacks the comments feature.
            if (IsMentionMode || commentsProvider?.IsComments20FeatureSupported != true)
            {
                return;
            }

            if (arg is TextBox textBox)
            {
                targetTextBox = textBox;
                // The '@' is taken to be the character just before the caret, e.g. text "Hi @"
                // with caret 4 gives index 3; the RawText setter later leaves mention mode if that
                // character is not '@'.
                mentionStartIndex = targetTextBox.CaretIndex - 1;
                IsMentionMode = true;
            }
        }

        /// <summary>
        /// Bound to the Space key during mention mode: a search text that parses as an email
        /// address ends the mention; otherwise the character is raised as a TextInput event on the
        /// box so it is typed as normal text and stays in the search.
        /// </summary>
        private void OnPreviewEndMention(Char? input)
        {
            if (TryParseAsEmailAddress(SearchText, out _))
            {
                OnEndMention();
                return;
            }
            
            if (input != null)
            {
                var e = new TextCompositionEventArgs(InputManager.Current.PrimaryKeyboardDevice, new TextComposition(InputManager.Current, targetTextBox, input.Value.ToString()));
                e.RoutedEvent = TextCompositionManager.TextInputEvent;
                targetTextBox?.RaiseEvent(e);
            }
        }
        
        private void OnEndMention()
        {
            if (IsMentionMode)
            {
                IsMentionsPopupOpen = false;

                // Choice order: the selected suggestion, then the first suggestion, then a member
                // built from the search text if it is an email address; if all are null nothing is
                // inserted but mention mode still ends.
                var mentionMember = SelectedMentionMember ?? SuggestedMembersSource.Cast<MentionMemberViewModel>().FirstOrDefault();

                if (mentionMember == null && TryParseAsEmailAddress(SearchText, out var memberFromEmailAddress))
                {
                    mentionMember = memberFromEmailAddress;
                }

                InsertMention(mentionMember);
                // Leaving mention mode clears the Enter, Space and arrow key bindings on the text
                // box.
                IsMentionMode = false;
            }

            // Focus is returned to the box even when no mention was active.
            targetTextBox?.Focus();
        }

        /// <summary>
        /// Any exception, from MailAddress rejecting the text or from Trim on null text, gives
        /// false; on success the member carries the parsed address as name and email, with the text
        /// of Guid.Empty as its user ID.
        /// </summary>
        private bool TryParseAsEmailAddress(string text, out MentionMemberViewModel memberFromEmailAddress)
        {
            try
            {
                var address = new MailAddress(text.Trim());
                var userInfo = new UserProfileInfo
                {
                    UserID = $"{Guid.Empty}",
                    UserName = address.Address,
                    EmailAddress = address.Address
                };
                memberFromEmailAddress = new MentionMemberViewModel(new UserMentionInfo(userInfo), container);
                return true;
            }
            catch
            {
            }

            memberFromEmailAddress = null;
            return false;
        }

        internal override void Reset()
        {
            // Mention mode is cleared before RawText is emptied, so the setter does not run its
            // mention checks on the empty text.
            base.Reset();

            IsMentionMode = false;
            IsMentionsPopupOpen = false;
            RawText = string.Empty;
            InsertedMentions.Clear();
            SelectedMentionMember = null;
            if(targetTextBox != null)
                targetTextBox.Text = string.Empty;
        }

        internal IEnumerable<Mention> GetAddedMentions()
        {
            // A half-typed mention is finished first, so it is inserted and counted.
            if (IsMentionMode)
            {
                OnEndMention();
            }

            List<Mention> result = new List<Mention>();
            // Only mentions whose placeholder still occurs in RawText (case-insensitive) are
            // returned, so mentions the user deleted from the text are dropped even though they
            // stay in InsertedMentions.
            var addedMentions = InsertedMentions.Where(m => RawText.IndexOf(m.PlaceholderString, StringComparison.OrdinalIgnoreCase) >= 0);

            foreach (var mention in addedMentions)
            {
                result.Add(new Mention
                {
                    OriginalString = mention.OriginalString,
                    MentionGuid = mention.MemberID,
                    MentionType = mention.MemberType,
                    OperationType = "add"
                });
            }
            return result;
        }

        public bool IsMentionsPopupOpen
        {
            get => isMentionsPopupOpen;
            set => Set(ref isMentionsPopupOpen, value);
        }

        public string RawText
        {
            get => rawText;
            set
            {
                Set(ref rawText, value);
                // During a mention, every edit either ends the mention or refreshes the search
                // text.
                if (rawText != null && IsMentionMode)
                {
                    // The length check runs before the index lookup: with '@' at 3, a text of
                    // length 3 gives 3 < 4 and ends the mention without reading rawText[3];
                    // deleting the '@' also ends it.
                    if (rawText.Length < MemberSearchStartIndex || !rawText[mentionStartIndex].Equals(StartMentionTriggerSymbol))
                    {
                        IsMentionMode = false;
                        IsMentionsPopupOpen = false;
                        SearchText = null;
                        SelectedMentionMember = null;
                    }
                    else
                    {
                        SearchMembers();
                    }
                }
                // Raised on every assignment, even when Set found the value unchanged.
                RawTextChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void SearchMembers() {
            var idx = targetTextBox?.CaretIndex ?? -1;
            if (idx >= MemberSearchStartIndex)
            {
                int len = idx - MemberSearchStartIndex;
                SearchText = rawText.Substring(MemberSearchStartIndex, len);
            }
            else
            {
                // Reached when the caret is before the search start or there is no text box (index
                // -1); the whole rest of the text becomes the search.
                SearchText = rawText.Substring(MemberSearchStartIndex);
            }
        }

        internal async Task<bool> CheckInviteUsersAsync(IEnumerable<Mention> userMentions, Window parentDialogWindow)
        {
            // Offline projects, reuse blocks and task-provider mode skip the permission check and
            // report success.
            if (commentsProvider.ProjectInfo.IsOffline || commentsProvider.ProjectInfo.IsReuseBlock || tasksProvider != null)
            {
                return true;
            }

            // Takes every GUID, including empty ones; only null or empty strings are removed
            // before the call.
            var usersWithExistingId = new HashSet<string>(userMentions.Select(m => m.MentionGuid));
            var usersWithoutId = new HashSet<string>(userMentions.Where(m => m.MentionGuid.IsNullOrEmptyGuid()).Select(m => m.OriginalString));

            var permissionsInfo = await userManagerService.GetProjectUsersPermission(commentsProvider.ProjectInfo,usersWithExistingId.Where(m => !string.IsNullOrEmpty(m)).ToArray(), usersWithoutId.ToArray());
            
            // A null permissions result is the only case that returns false.
            if (permissionsInfo == null)
            {
                return false;
            }

            // If the current user cannot share, mentions are accepted without opening a share
            // dialog.
            if (permissionsInfo.CurrentUserCanShare == false)
            {
                return true;
            }

            // Fills in IDs for mentions that had none by matching the typed string to a user name;
            // the Mention objects are changed in place, so the share filter below sees the new IDs
            // when userMentions yields the same objects again.
            foreach (var mention in userMentions.Where(m => m.MentionGuid.IsNullOrEmptyGuid()))
            {
                var userPermission =
                    permissionsInfo.UserPermissions.FirstOrDefault(s =>
                        mention.OriginalString.SameText(s.UserName));

                if (userPermission?.UserId != null)
                {
                    mention.MentionGuid = userPermission.UserId;
                }
            }

            // A mention needs sharing unless some user with access matches it by name or by ID; it
            // is passed by ID when it has one, otherwise by its typed string.
            var toShareMembers = userMentions.Where(mention => permissionsInfo.UserPermissions.Any(user => user.HasAccess && (user.UserName.SameText(mention.OriginalString) || user.UserId.SameText(mention.MentionGuid))) == false)
                .Select(mention => mention.MentionGuid.IsNullOrEmptyGuid() ? mention.OriginalString : mention.MentionGuid).ToArray();

            if (toShareMembers.Length > 0)
            {
                DxpHelper.OpenShareDialog(toShareMembers);
            }

            return true;
        }

        /// <summary>
        /// Reflects the filtered view, so a list holding only groups or email-only members still
        /// counts as empty.
        /// </summary>
        public bool IsEmptyMentionedUsers => MentionedUsers.IsEmpty;

        /// <summary>
        /// This is async void, so callers cannot await it; a failed lookup adds no members.
        /// Members are added without change notifications.
        /// </summary>
        internal async void LoadMentionedUsers(IEnumerable<string> userMentions)
        {
            if (userMentions.Any())
            {
                if(commentsProvider?.ProjectInfo != null)
                {
                    IEnumerable<UserProfileInfo> result;
                    try
                    {
                        result = await userManagerService.GetUsersInfoByID(userMentions.ToArray(), commentsProvider.ProjectInfo);
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    // Each profile is wrapped through the container with the mention info as
                    // constructor parameter 0; the projection is enumerated by
                    // AddRangeSuppressChangeEvents.
                    var loadedUsers = result.Select(u => container.Resolve<MentionMemberViewModel>(new PositionalParameter(0, new UserMentionInfo(u))));
                    InsertedMentions.AddRangeSuppressChangeEvents(loadedUsers);
                }
            }
        }

        /// <summary>
        /// Same as LoadMentionedUsers but for groups: a null or empty list is ignored, and the
        /// group info objects are passed to the view models unchanged.
        /// </summary>
        internal async void LoadMentionedGroups(IEnumerable<string> groups)
        {
            if (groups?.Any() == true)
            {
                if (commentsProvider?.ProjectInfo != null)
                {
                    var result = await userManagerService.GetGroupsInfoByID(groups.ToArray(), commentsProvider.ProjectInfo);
                    var loadedGroups = result.Select(u => container.Resolve<MentionMemberViewModel>(new PositionalParameter(0, u)));
                    InsertedMentions.AddRangeSuppressChangeEvents(loadedGroups);
                }
            }
        }

        /// <summary>
        /// The setter only stores the value and raises no change notification; OnEndMention prefers
        /// this member over the first suggestion.
        /// </summary>
        public MentionMemberViewModel SelectedMentionMember
        {
            get => selectedMentionMember;
            set
            {
                selectedMentionMember = value;
            }
        }

        /// <summary>
        /// Entering mention mode binds Enter, Space, Up and Down on the target box; any change
        /// clears all of the box's input bindings first, so leaving the mode removes them.
        /// </summary>
        public bool IsMentionMode
        {
            get => isMentionMode;
            private set
            {
                if (isMentionMode != value)
                {
                    isMentionMode = value;

                    targetTextBox?.InputBindings.Clear();

                    if (isMentionMode) {
                        targetTextBox?.InputBindings.Add(new KeyBinding(EndMentionPatternCommand, Key.Enter, ModifierKeys.None));
                        targetTextBox?.InputBindings.Add(
                            new KeyBinding(PreviewEndMentionPatternCommand, Key.Space, ModifierKeys.None)
                                {
                                    CommandParameter = SpaceChar
                                }
                        );

                        targetTextBox?.InputBindings.Add(
                            new KeyBinding(NavigateSuggestionsPopupCommand, Key.Down, ModifierKeys.None)
                                {
                                    CommandParameter = Key.Down
                                }
                            );
                        targetTextBox?.InputBindings.Add(
                            new KeyBinding(NavigateSuggestionsPopupCommand, Key.Up, ModifierKeys.None)
                                {
                                    CommandParameter = Key.Up
                                }
                        );

                        // Computes the initial search text, which is usually empty just after the
                        // '@'.
                        SearchMembers();
                    }
                }
            }
        }

        private void InsertMention(MentionMemberViewModel mentionMember)
        {
            if (mentionMember != null)
            {
                // Placeholder plus a trailing space, with a leading space added when the '@'
                // follows a non-space character: "x@an" becomes "x " followed by the placeholder
                // and a space.
                var text = mentionMember.PlaceholderString + SpaceChar;
                if (mentionStartIndex > 0)
                {

                    if (!rawText[mentionStartIndex - 1].Equals(SpaceChar))
                        text = text.Insert(0, SpaceChar.ToString());
                }

                // Removes the '@' and the search text (SearchText.Length + 1 characters), which
                // assumes the search text runs from the '@' to the caret; e.g. "Hi @an" with '@'
                // at 3 loses 3 characters.
                rawText = rawText.Remove(mentionStartIndex, SearchText.Length + 1);
                rawText = rawText.Insert(mentionStartIndex, text);
                // The field is written directly and the notification raised by hand, so the
                // setter's mention checks and RawTextChanged are skipped for this edit.
                RaisePropertyChanged(nameof(RawText));

                mentionEndIndex = mentionStartIndex + text.Length;
                targetTextBox.Select(mentionEndIndex, 0);

                // A member mentioned twice is stored once, compared with Equals.
                if (!InsertedMentions.Any(m => m.Equals(mentionMember)))
                {
                    InsertedMentions.Add(mentionMember);
                }

                SearchText = null;

                // UserMentionAdded fires only for members that pass the user filter, not for
                // groups or email-only members.
                if (AssigneeSelectionFilter(mentionMember))
                {
                    UserMentionAdded?.Invoke(this, new UserMentionAddedEventArgs(mentionMember));
                }
            }
        }

        protected override async Task SearchUsers(bool useKeyboardDelay = true)
        {
            // A null SearchText means no mention is active and no search runs; an empty string
            // still searches and opens the popup.
            if (SearchText != null)
            {
                IsMentionsPopupOpen = true;
                var sw = Stopwatch.StartNew();

                // Source priority: the task provider when set, then the project's user list for
                // projects shared with the current user, otherwise workspace users and groups.
                if (tasksProvider != null)
                {
                    await InvokeMemberSearch(SearchFromTaskProvider, useKeyboardDelay);
                }
                else if (commentsProvider.ProjectInfo.IsSharedWithMe)
                {
                    await InvokeMemberSearch(SearchAsExternalUser, useKeyboardDelay);
                }
                else
                {
                    await InvokeMemberSearch(SearchAsWorkspaceUser, useKeyboardDelay);
                }

                sw.Stop();
                PerformanceAnalytics.TrackServerPerformanceScopeFeatureValue("Place.Comment.LoadSuggestions", Convert.ToInt32(sw.ElapsedMilliseconds));
            }
        }

        /// <summary>
        /// Ignores SearchText and returns every user whose ID the provider supplies; an empty ID
        /// list skips the lookup.
        /// </summary>
        private async Task<List<MentionMemberViewModel>> SearchAsExternalUser()
        {
            var result = new List<MentionMemberViewModel>();
            var userIds = commentsProvider.GetUserIDs();
            
            if (userIds.Any()) {
                var users = (await userManagerService.GetUsersInfoByID(userIds.ToArray(), commentsProvider.ProjectInfo)).Select(user => new UserMentionInfo(user));
                result.AddRange(users.Select(user => container.Resolve<MentionMemberViewModel>(new PositionalParameter(0, user))));
            }
            return result;

        }

        private async Task<List<MentionMemberViewModel>> SearchAsWorkspaceUser()
        {
            var result = new List<MentionMemberViewModel>();

            // The local copy keeps this call's source, because a newer call replaces the field
            // while this one awaits.
            mentionsCancellationSource?.Cancel();
            mentionsCancellationSource = new CancellationTokenSource();
            var cancellationSource = mentionsCancellationSource;

            var listTasks = new List<Task<IEnumerable<MentionMemberInfo>>>();

            // Server users, external users (only when invitations are supported) and groups are
            // searched in parallel; the token only stops a task that has not started.
            var taskUsersOnServer = Task.Run(() => userManagerService.SearchServerOrganizationUsersAsync(SearchText, commentsProvider.ProjectInfo), mentionsCancellationSource.Token);
            listTasks.Add(taskUsersOnServer);
            

            if (commentsProvider.IsInvitationFeatureSupported)
            {
                var taskExternalUsers = Task.Run(() => userManagerService.SearchExternalUsersAsync(SearchText, commentsProvider.ProjectInfo), mentionsCancellationSource.Token);
                listTasks.Add(taskExternalUsers);
            }


            const bool searchActiveOnly = false;

            var taskGroupsSearch = Task.Run(() => userManagerService.SearchGroupsAsync(SearchText, searchActiveOnly, commentsProvider.ProjectInfo), mentionsCancellationSource.Token);
            listTasks.Add(taskGroupsSearch);

            // Failed searches are merged as skipped below instead of failing the whole lookup.
            try
            {
                await Task.WhenAll(listTasks);
            }
            catch (Exception)
            {
                // Failed searches are skipped when the results are merged below.
            }

            // A newer search cancelled this one while it waited, so an empty list is returned
            // rather than stale results.
            if (!cancellationSource.IsCancellationRequested)
            {
                // Keyed by member ID so a member found by several searches appears once; later
                // tasks in the list overwrite earlier entries.
                var resultCumulative = new Dictionary<string, MentionMemberInfo>();

                foreach (var task in listTasks)
                {
                    HandleSearchResult(task, resultCumulative);
                }

                result.AddRange(resultCumulative.Select(m => container.Resolve<MentionMemberViewModel>(new PositionalParameter(0, m.Value))));
            }

            return result;
        }

        private async Task<List<MentionMemberViewModel>> SearchFromTaskProvider()
        {
            var result = new List<MentionMemberViewModel>();
            var users = (await tasksProvider.SearchUsers(SearchText)).Select(user => new UserMentionInfo(user));

            result.AddRange(users.Select(user => container.Resolve<MentionMemberViewModel>(new PositionalParameter(0, user))));

            return result;
        }

        private void HandleSearchResult(Task<IEnumerable<MentionMemberInfo>> task, Dictionary<string, MentionMemberInfo> resultCombined)
        {
            if (resultCombined == null)
            {
                resultCombined = new Dictionary<string, MentionMemberInfo>();
            }

            // Faulted or null tasks add nothing; users without profile info are dropped, while
            // groups are always kept.
            if (task?.IsFaulted == false)
            {
                foreach(var res in task.Result)
                {
                    if(res is GroupMentionInfo group)
                    {
                        resultCombined[group.ID] = res;
                    } 
                    else if (res is UserMentionInfo user)
                    {
                        if(user.UserInfo != null)
                        {
                            resultCombined[user.ID] = res;
                        }
                    }
                }
            }
        }

        public AnnotationItemsList<ContentBlockModel> GetContent()
        {
            var insertedItems = new AnnotationItemsList<ContentBlockModel>();
            // With no mentions the whole text becomes one paragraph.
            if (InsertedMentions.Count == 0)
            {
                insertedItems.Add(ContentBlockModel.CreateParagraph(RawText));
                return insertedItems;
            }

            // Each placeholder is escaped and wrapped in a capture group, so Regex.Split keeps the
            // matched placeholders in its output, e.g. "Hi P1 and P2" gives "Hi ", "P1", " and ",
            // "P2", "" ; adjacent or trailing placeholders produce empty text parts.
            var pattern = string.Join("|", InsertedMentions.Select(mention => "(" + Regex.Escape(mention.PlaceholderString) + ")").ToArray());
            var parts = Regex.Split(rawText, pattern);
            var paragraph = new ParagraphContentBlockModel();

            foreach (var part in parts)
            {
                if (Regex.IsMatch(part, pattern))
                {
                    // Splitting is case-sensitive, but the member lookup uses SameText; the first
                    // member whose placeholder matches is used.
                    var mentionMember = InsertedMentions.FirstOrDefault(m => m.PlaceholderString.SameText(part));
                    paragraph.Content.Add(GetMentionContent(mentionMember));
                    continue;
                }

                paragraph.Content.Add(ContentBlockModel.CreateText(part));
            }

            insertedItems.Add(paragraph);

            return insertedItems;
        }

        /// <summary>
        /// Unlike GetAddedMentions, the mention stores the placeholder as its original string.
        /// </summary>
        private MentionContentBlockModel GetMentionContent(MentionMemberViewModel mentionMember)
        {
            return ContentBlockModel.CreateMention(new Mention
            {
                MentionGuid = mentionMember.MemberID,
                MentionType = mentionMember.MemberType,
                OriginalString = mentionMember.PlaceholderString,
                OperationType = "add"
            }, true);
        }

        internal void SetTaskProvider(IProjectTasksProvider projectTaskProvider)
        {
            tasksProvider = projectTaskProvider;
        }

        public IDisposable SuspendCommands()
        {
            // A second call while suspended returns the same block, so nested suspensions share
            // one object; ReleaseSuspendBlock sets the field back to null.
            return suspendBlock ?? (suspendBlock = new SuspendBlock(this));
        }

        public void ReleaseSuspendBlock()
        {
            suspendBlock = null;
        }
    }
}
