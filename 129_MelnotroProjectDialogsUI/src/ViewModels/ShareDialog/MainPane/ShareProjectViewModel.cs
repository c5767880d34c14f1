using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using Autofac;
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using Melnotro.ProjectDialogs.Interfaces.Dto.Share;
using Melnotro.ProjectDialogs.UI.ViewModels.Common;
using Melnotro.ProjectDialogs.UI.ViewModels.Common.ProjectSharing;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.Projects;
using Melnotro.Sdk.DxpAppServer.SecurityServiceProxy;

namespace Melnotro.ProjectDialogs.UI.ViewModels.ShareDialog.MainPane
{
    /// <summary>
    /// The share dialog's pane of a managed project: whom it is shared with (one row per member,
    /// each row's access changeable), the members to add (found users and groups, or e-mail
    /// addresses) with the access they get and a note, and the sharing itself through the projects
    /// service. While not connected it shows the cloud workspace panel's state.
    /// </summary>
    public class ShareProjectViewModel : Melnotro365ViewModel
    {
        private readonly IProjectsProvider projectsProvider;
        private readonly IShareMembersProvider shareMembersProvider;
        private readonly IMessageBoxService messageBoxService;
        private bool isLoadingShares;
        private bool isSharingProgress;
        private string note;
        private ShareAction shareAction = ShareAction.GrantView;

        public ShareProjectViewModel(IActiveConnectionProvider connectionProvider, IMainDialogService dialogService, IProjectService projectService,
            IProjectsProvider projectsProvider, IShareMembersProvider shareMembersProvider, IMessageBoxService messageBoxService,
            IVersionControlProvider versionControlProvider, ITaskDialogProvider taskDialogProvider, ILifetimeScope scope)
            : base(connectionProvider, dialogService, projectService)
        {
            this.projectsProvider = projectsProvider;
            this.shareMembersProvider = shareMembersProvider;
            this.messageBoxService = messageBoxService;
            ShareCommand = new AsyncCommand(() => Share("Share"), () => !IsSharingProgress);
        }

        /// <summary>The project shared; set by Init.</summary>
        public ShareProjectModel Model { get; private set; }

        public AsyncCommand ShareCommand { get; }

        public ObservableCollectionEx<ShareProjectMemberViewModel> ProjectShares { get; } = new ObservableCollectionEx<ShareProjectMemberViewModel>();

        /// <summary>The members to add: found users and groups (ShareMemberViewModel) or typed e-mail addresses (string).</summary>
        public ObservableCollectionEx<object> NewMembers { get; } = new ObservableCollectionEx<object>();

        /// <summary>The users and groups found for the text typed.</summary>
        public ObservableCollectionEx<ShareMemberViewModel> SuggestionShareMembers { get; } = new ObservableCollectionEx<ShareMemberViewModel>();

        /// <summary>The access the new members get.</summary>
        public ShareAction ShareAction { get => shareAction; set => Set(ref shareAction, value); }

        /// <summary>The note the invited members are sent.</summary>
        public string Note { get => note; set => Set(ref note, value); }

        public bool IsLoadingShares { get => isLoadingShares; set => Set(ref isLoadingShares, value); }

        public bool IsSharingProgress { get => isSharingProgress; set => Set(ref isSharingProgress, value); }

        /// <summary>Raised when a sharing has been done (with the action's name).</summary>
        public event EventHandler<string> Shared;

        /// <summary>Takes the project to share and loads whom it is shared with.</summary>
        public Task Init(ShareProjectModel model)
        {
            Model = model;
            NewMembers.Clear();
            foreach (var user in model.UsersToShare ?? Enumerable.Empty<string>())
                NewMembers.Add(user);
            return ConnectionProvider.IsConnected || model.IsSharedWithMe ? LoadingProjectShares() : Task.CompletedTask;
        }

        /// <summary>Finds the users and groups the text names, as suggestions to add.</summary>
        public async Task SearchMembersAsync(string text)
        {
            var users = await shareMembersProvider.SearchUsersAsync(text) ?? new ShareMember[0];
            var groups = await shareMembersProvider.SearchGroupsAsync(text, true) ?? new ShareMember[0];
            SuggestionShareMembers.ReplaceAllSuppressChangeEvents(users.Concat(groups).Select(m => new ShareMemberViewModel(m, ConnectionProvider)));
        }

        protected virtual async Task LoadingProjectShares()
        {
            IsLoadingShares = true;
            try
            {
                var shares = await projectsProvider.GetProjectSharesAsync(Model.ServerGuid, Model.CreatedByGuid);
                UpdateProjectShares(shares, false);
            }
            catch (Exception exception)
            {
                if (IsClientException(exception, out var clientErrorMessage))
                    ShowSharingError(clientErrorMessage);
                else if (!HandlePortalLogoutError(exception))
                    throw;
            }
            finally
            {
                IsLoadingShares = false;
            }
        }

        /// <summary>Shows the members the project is shared with (shared through its work in progress when <paramref name="isWipShare"/>).</summary>
        protected void UpdateProjectShares(List<ProjectShareItem> shares, bool isWipShare)
        {
            ProjectShares.ReplaceAllSuppressChangeEvents(shares.Select(share => new ShareProjectMemberViewModel(share, ConnectionProvider,
                true, isWipShare, ConnectionProvider.IsShareChangeOwnerSupport)));
        }

        /// <summary>A new share of the member: viewing, or full editing when <paramref name="canEdit"/>.</summary>
        protected ProjectShareItem CreateNewProjectShare(ShareMember member, bool canEdit)
        {
            var acl = new ACLObject
            {
                ObjectGUID = Model?.ServerGuid,
                TrusteeGUID = member.Id,
                TrusteeType = (int)(member.MemberType == ShareProjectMemberType.Group ? TACLTrusteeType.ttWorkspace
                    : member.MemberType == ShareProjectMemberType.Organization ? TACLTrusteeType.ttOrganization : TACLTrusteeType.ttUser),
                ObjectType = "Project",
                AccessRights = (int)(canEdit ? AccessRights.FullEdit : AccessRights.View)
            };
            return new ProjectShareItem(acl)
            {
                Member = member,
                CanEdit = canEdit,
                AccessRight = canEdit ? AccessRights.FullEdit : AccessRights.View
            };
        }

        protected bool HasNewMembers() => NewMembers.Any();

        /// <summary>Typed members must be e-mail addresses; a message names the first that is not.</summary>
        protected bool IsValidNewMembers()
        {
            var invalid = NewMembers.OfType<string>().FirstOrDefault(text => !IsEmail(text));
            if (invalid == null)
                return true;
            ShowSharingError($"'{invalid}' is not an e-mail address.");
            return false;
        }

        private static bool IsEmail(string text)
        {
            var at = text?.IndexOf('@') ?? -1;
            return at > 0 && at < text.Length - 1 && text.IndexOf('.', at) > at + 1 && !text.Any(char.IsWhiteSpace);
        }

        /// <summary>Shares the project with the new members and applies the changed rows.</summary>
        public virtual async Task Share(string actionName)
        {
            var newMemberItems = new List<ProjectShareItem>();
            var changedMembers = new List<ProjectShareItem>();
            var removedMembers = new List<ProjectShareItem>();
            try
            {
                if (HasNewMembers() && IsValidNewMembers())
                {
                    var canEdit = ShareAction == ShareAction.GrantEdit;
                    newMemberItems.AddRange(NewMembers.OfType<ShareMemberViewModel>().Select(member => CreateNewProjectShare(member.Member, canEdit)));
                    newMemberItems.AddRange(NewMembers.OfType<string>().Select(email =>
                        CreateNewProjectShare(new UserShareMember(null) { UserName = email, Email = email }, canEdit)));
                }
                foreach (var item in ProjectShares.Where(p => p.IsAccessChanged))
                {
                    if (item.Access == ShareAction.Remove)
                        removedMembers.Add(item.ShareItem);
                    else
                        changedMembers.Add(item.ShareItem);
                }
                if (newMemberItems.Any() || changedMembers.Any() || removedMembers.Any())
                {
                    BeginSharing();
                    var newOwner = ProjectShares.FirstOrDefault(p => p.IsChangeOwnershipPending && !p.Member.IsOwner)?.Member.Id;
                    await projectsProvider.ShareProjectAsync(Model.ServerGuid, Note, newMemberItems.ToArray(), changedMembers.ToArray(),
                        removedMembers.ToArray(), newOwner);
                    SuccessSharing(actionName);
                }
            }
            catch (FaultException exception)
            {
                ShowSharingError(IsClientException(exception, out var clientErrorMessage) ? clientErrorMessage : exception.Message);
            }
            finally
            {
                IsSharingProgress = false;
            }
            SuggestionShareMembers.Clear();
        }

        protected void BeginSharing()
        {
            IsSharingProgress = true;
        }

        /// <summary>Clears what was added and reloads whom the project is shared with.</summary>
        protected void SuccessSharing(string actionName)
        {
            NewMembers.Clear();
            Note = string.Empty;
            Shared?.Invoke(this, actionName);
            _ = LoadingProjectShares();
        }

        /// <summary>A fault the service sends for a wrong request (code "Client..."), with its message.</summary>
        protected static bool IsClientException(Exception exception, out string message)
        {
            message = null;
            if (exception is FaultException fault && fault.Code?.Name?.StartsWith("Client", StringComparison.OrdinalIgnoreCase) == true)
                message = fault.Message;
            return message != null;
        }

        protected void ShowSharingError(string message)
        {
            messageBoxService.ShowWarning("Sharing", message, DialogService.Dialog);
        }

        /// <summary>An expired sign-in: the user is signed out and asked to sign in again; true when it was one.</summary>
        protected bool HandlePortalLogoutError(Exception exception)
        {
            if (exception.Message.IndexOf("session", StringComparison.OrdinalIgnoreCase) < 0
                || exception.Message.IndexOf("expired", StringComparison.OrdinalIgnoreCase) < 0)
                return false;
            ConnectionProvider.SignOut();
            OnPropertyChanged(nameof(State));
            return true;
        }
    }
}
