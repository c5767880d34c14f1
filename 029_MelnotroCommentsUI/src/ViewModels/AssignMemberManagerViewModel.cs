/*
 * Holds the assignee chosen for a comment thread and searches for candidate users. LoadAssignee
 * sets the assignee from the thread and records the loaded ID, which IsAssigneeChanged later
 * compares against. AssignCommand and LoadAssignee both go through SetAssignee, which also drops
 * any pending proposal. Searches run through the base class's InvokeMemberSearch with
 * SearchMembers, which asks the task provider when one is set and otherwise the current comment
 * provider's project users. Reset clears the assignee, the proposal and the loaded ID, but keeps
 * the task provider.
 */
using Autofac;
using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.DataProvider;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.Contracts.Services;
using Melnotro.Comments.UI.Models;
using Melnotro.Controls.Wpf;

namespace Melnotro.Comments.UI.ViewModels
{
    /// <summary>
    /// The assignee of the thread shown: searched among the project's users (or the task provider's,
    /// for a task), picked, or proposed (pending) to be saved with the next reply. Picking raises
    /// AssignCompleted; a proposal raises it as pending.
    /// </summary>
    public class AssignMemberManagerViewModel : MemberSearchBaseViewModel
    {
        private readonly ICommentServiceInternal commentServiceInternal;
        private readonly IComponentContext container;
        private readonly IUserManagerService userManagerService;
        /// <summary>
        /// Set by SetTaskProvider. When it is not null, searches go to it instead of the
        /// organization users, and Reset leaves it in place.
        /// </summary>
        private IProjectTasksProvider tasksProvider;
        private MentionMemberViewModel assignee;
        private MentionMemberViewModel pendingAssignee;
        /// <summary>
        /// Null when the thread had no assignee. In that case, choosing any member counts as a
        /// change, while leaving the assignee empty does not.
        /// </summary>
        private string loadedAssigneeId;

        public AssignMemberManagerViewModel(ICommentServiceInternal commentServiceInternal, IComponentContext container, IUserManagerService userManagerService)
        {
            this.commentServiceInternal = commentServiceInternal;
            this.container = container;
            this.userManagerService = userManagerService;
            // Picking a member from the list always raises AssignCompleted.
            AssignCommand = new RelayCommand<MentionMemberViewModel>(member => SetAssignee(member, notify: true));
        }

        public event EventHandler<AssignCompletedEventArgs> AssignCompleted;

        public RelayCommand<MentionMemberViewModel> AssignCommand { get; }

        public MentionMemberViewModel Assignee
        {
            get => assignee;
            private set => Set(ref assignee, value);
        }

        public MentionMemberViewModel PendingAssignee
        {
            get => pendingAssignee;
            set
            {
                // The event fires only when Set reports a change and the new value is not null, so
                // clearing the proposal raises nothing.
                if (Set(ref pendingAssignee, value) && value != null)
                    AssignCompleted?.Invoke(this, new AssignCompletedEventArgs(isPending: true));
            }
        }

        /// <summary>Whether the assignee differs from the one loaded with the thread.</summary>
        public bool IsAssigneeChanged => !string.Equals(Assignee?.MemberID, loadedAssigneeId, StringComparison.OrdinalIgnoreCase);

        public void SetTaskProvider(IProjectTasksProvider projectTasksProvider) => tasksProvider = projectTasksProvider;

        /// <summary>Shows the thread's assignee (none for no user); noNotification: raises no AssignCompleted.</summary>
        public void LoadAssignee(UserProfileInfo userInfo, bool noNotification)
        {
            loadedAssigneeId = userInfo?.UserID;
            // A null user or an empty ID means no assignee. Otherwise a member view model is
            // resolved from the container, with the user passed as its first constructor argument.
            var member = string.IsNullOrEmpty(userInfo?.UserID) ? null : container.Resolve<MentionMemberViewModel>(new PositionalParameter(0, new UserMentionInfo(userInfo)));
            SetAssignee(member, !noNotification);
        }

        internal override void Reset()
        {
            base.Reset();
            Assignee = null;
            // The field is written directly, bypassing the setter, so the reset raises no
            // AssignCompleted.
            pendingAssignee = null;
            loadedAssigneeId = null;
        }

        private void SetAssignee(MentionMemberViewModel member, bool notify)
        {
            Assignee = member;
            // The proposal is dropped through the field, so the PendingAssignee setter and its
            // event are skipped.
            pendingAssignee = null;
            if (notify)
                AssignCompleted?.Invoke(this, new AssignCompletedEventArgs(isPending: false));
        }

        protected override async Task SearchUsers(bool keyboardDelay = true)
        {
            // A null search text skips the search, while an empty text still runs one.
            if (SearchText == null)
                return;
            await InvokeMemberSearch(SearchMembers, keyboardDelay);
        }

        private async Task<List<MentionMemberViewModel>> SearchMembers()
        {
            IEnumerable<UserProfileInfo> users;
            if (tasksProvider != null)
            {
                users = await tasksProvider.SearchUsers(SearchText);
            }
            else
            {
                var provider = commentServiceInternal.CurrentProvider;
                // Without a current provider the result is empty. Server results that are not
                // UserMentionInfo are dropped by OfType before their user info is taken.
                users = provider == null
                    ? Enumerable.Empty<UserProfileInfo>()
                    : (await userManagerService.SearchServerOrganizationUsersAsync(SearchText, provider.ProjectInfo)).OfType<UserMentionInfo>().Select(user => user.UserInfo);
            }
            // Each user becomes a new MentionMemberViewModel resolved from the container, and the
            // list is built fully before it is returned.
            return users.Select(user => container.Resolve<MentionMemberViewModel>(new PositionalParameter(0, new UserMentionInfo(user)))).ToList();
        }
    }
}
