/*
 * Drives the share dialog for a project that another user shared with the current user. Loading
 * reads the project's shares from the sharing service and shows only group entries. Sharing
 * collects new, changed and removed members and sends them through the project provider, using a
 * token and service URL from the share manager. Both paths first find the subject ID and tenant ID
 * by matching the project's server GUID in the user's shared-with-me list, and store them on Model
 * for the calls that follow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.SharingServiceProxy;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using Melnotro.ProjectDialogs.Interfaces.Dto.Share;
using Melnotro.ProjectDialogs.UI.ViewModels.Common;
using Melnotro.ProjectDialogs.UI.ViewModels.Common.ProjectSharing;
using static Melnotro.ProjectDialogs.Interfaces.StringExtensions;
using OutboundTrafficControl = Melnotro.Sdk.DxpAppServer.OutboundTrafficControl;

namespace Melnotro.ProjectDialogs.UI.ViewModels.ShareDialog.MainPane
{
    public class ShareSharedWithMeProjectViewModel : ShareProjectViewModel
    {
        private readonly IProjectsProvider projectProvider;
        private readonly IShareManagerProvider shareManagerProvider;

        public ShareSharedWithMeProjectViewModel(IActiveConnectionProvider connectionProvider, IMainDialogService dialogService, IProjectService projectService,
            IProjectsProvider projectProvider, IShareMembersProvider shareMembersProvider, IShareManagerProvider shareManagerProvider, IMessageBoxService messageBoxService,
            IVersionControlProvider versionControlProvider, ITaskDialogProvider taskDialogProvider, ILifetimeScope scope)
            : base(connectionProvider, dialogService, projectService, projectProvider, shareMembersProvider, messageBoxService, versionControlProvider, taskDialogProvider, scope)
        {
            this.projectProvider = projectProvider;
            this.shareManagerProvider = shareManagerProvider;
        }

        /// <summary>
        /// For a shared-with-me project the state depends only on whether the connection is logged
        /// in; any other project uses the base class logic.
        /// </summary>
        public override Melnotro365State State
        {
            get
            {
                if (Model.IsSharedWithMe)
                {
                    if (!ConnectionProvider.LoggedIn)
                        return Melnotro365State.NoLoggedIn;
                    return Melnotro365State.Connected;
                }
                else
                    return base.State;
            }
        }

        protected override async Task LoadingProjectShares()
        {
            // The flag is reset in the finally block, so it is cleared on success and on every
            // exception path.
            IsLoadingShares = true;
            try
            {
                var client = new SharingServiceClientRest(ConnectionProvider.GetSharingServiceUrl(), "1.0");
                // This must run before the subject calls because it fills Model.SubjectID. Its
                // bool result is ignored, so when no match is found the calls use whatever
                // SubjectID the model already held.
                await LoadSharedProjectInfo(client);
                await client.GetSubject(ConnectionProvider.GlobalSessionId, Model.SubjectID);
                var list = (await client.GetSubjectShares(
                    OutboundTrafficControl.LocalSessionId.None, ConnectionProvider.GlobalSessionId, Model.SubjectID))
                    .Select(CreateProjectShareItem).ToList();
                // CreateProjectShareItem makes a group member only when first, last and user names
                // are all empty, so this filter drops every user entry.
                list = list.Where(s => s.Member.MemberType == ShareProjectMemberType.Group).ToList();
                UpdateProjectShares(list, true);
            }
            catch (Exception exception)
            {
                // A client error is shown as a message and a portal logout error is handled by
                // HandlePortalLogoutError; any other exception is rethrown.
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

        /// <summary>
        /// Builds a share row from a service record. FullEdit counts as edit permission, and every
        /// other access right maps to Edit further down.
        /// </summary>
        private ProjectShareItem CreateProjectShareItem(DTOSubjectShare shareSubject)
        {
            var canEdit = shareSubject.AccessRight == AccessRight.FullEdit;
            ShareMember member;
            if (string.IsNullOrEmpty(shareSubject.TrusteeFirstName) &&
                string.IsNullOrEmpty(shareSubject.TrusteeLastName) &&
                string.IsNullOrEmpty(shareSubject.TrusteeUserName))
            {
                // A trustee with no name data becomes a workspace group with an empty display
                // name.
                member = GroupShareMember.CreateWorkspaceGroup(shareSubject.TrusteeGuid, string.Empty);
            }
            else
            {
                member = new UserShareMember(shareSubject.TrusteeGuid)
                {
                    FirstName = shareSubject.TrusteeFirstName,
                    LastName = shareSubject.TrusteeLastName,
                    UserName = shareSubject.TrusteeUserName,
                    IsYou = DXP.GlobalVars.Portal.OperatorGUID().SameText(shareSubject.TrusteeGuid),
                    IsExternalUser = string.IsNullOrEmpty(shareSubject.TrusteeUserName),
                    ProfilePictureName = shareSubject.TrusteeUserPic,
                    UseGlobalIds = true
                }.AsOwner(shareSubject.Type == SubjectShareType.LifeTime);
            }

            var shareItem = CreateNewProjectShare(member, canEdit);
            shareItem.AccessRight = canEdit ? AccessRights.FullEdit : AccessRights.Edit;
            return shareItem;
        }

        public override async Task Share(string actionName)
        {
            var newMemberItems = new List<ProjectShareItem>();
            var changedMembers = new List<ProjectShareItem>();
            var removedMembers = new List<ProjectShareItem>();

            try
            {
                // New members are either picked view models, with users added before groups, or
                // raw strings. A string is taken as a user name and gets a UserShareMember with a
                // null GUID.
                if (HasNewMembers() && IsValidNewMembers())
                {
                    var canEdit = ShareAction == ShareAction.GrantEdit;
                    newMemberItems.AddRange(NewMembers.OfType<ShareMemberViewModel>().Where(member => !member.IsGroup).Select(member => CreateNewProjectShare(member.Member, canEdit)));
                    newMemberItems.AddRange(NewMembers.OfType<string>().Select(member => CreateNewProjectShare(new UserShareMember(null) { UserName = member }, canEdit)));
                    var groups = NewMembers.OfType<ShareMemberViewModel>().Where(member => member.IsGroup).ToList();
                    if (groups.Any())
                        newMemberItems.AddRange(groups.Select(member => CreateNewProjectShare(member.Member, canEdit)));
                }

                // Existing rows with changed access are split: Remove goes to the removed list,
                // and any other action counts as a change.
                foreach (var item in ProjectShares.Where(p => p.IsAccessChanged))
                {
                    if (item.Access == ShareAction.Remove)
                        removedMembers.Add(item.ShareItem);
                    else
                        changedMembers.Add(item.ShareItem);
                }

                // The service is called only when at least one list has entries.
                if (newMemberItems.Any() || changedMembers.Any() || removedMembers.Any())
                {
                    BeginSharing();

                    // The token level is 15 if any new member's ACL or any changed member has
                    // FullEdit, and 1 otherwise. For example, one new read-only member plus one
                    // existing member raised to FullEdit gives 15.
                    var tokenAccessLevel = (newMemberItems?.Any(m => m.Acl.AccessRights == (int)AccessRights.FullEdit) == true ||
                        changedMembers?.Any(m => m.AccessRight == AccessRights.FullEdit) == true) ? 15 : 1;

                    // The IDs are looked up only when they are missing, for example when shares
                    // were never loaded.
                    if (Model.SubjectID == null || Model.TennantID == null)
                    {
                        var client = new SharingServiceClientRest(ConnectionProvider.GetSharingServiceUrl(), "1.0");
                        await LoadSharedProjectInfo(client);
                    }
                    var token = await shareManagerProvider.GetTokenByAccessLevelAsync(Model.TennantID, Model.SubjectID, tokenAccessLevel);
                    var url = await shareManagerProvider.GetServiceURLAsync(Model.TennantID, "PROJECTS");
                    await projectProvider.WIPShareProjectAsync(url, token, Model.ServerGuid, Note, newMemberItems.ToArray(), changedMembers.ToArray(), removedMembers.ToArray());
                    SuccessSharing(actionName);
                }

                SuggestionShareMembers.Clear();
            }
            catch (System.ServiceModel.FaultException exception)
            {
                // Only FaultException is caught here; other exceptions propagate after the finally
                // block resets IsSharingProgress.
                var errorMessage = IsClientException(exception, out var clientErrorMessage) ? clientErrorMessage : exception.Message;
                ShowSharingError(errorMessage);
            }
            finally
            {
                IsSharingProgress = false;
            }

            // This runs after a caught fault as well, so the suggestions are cleared whether or
            // not sharing succeeded.
            SuggestionShareMembers.Clear();
        }

        private async Task<bool> LoadSharedProjectInfo(SharingServiceClientRest client)
        {
            // The project GUID is matched case-insensitively against each subject's OriginalId. If
            // nothing matches, the method returns false and leaves Model unchanged.
            var subjects = await client.GetSharedWithMe(OutboundTrafficControl.LocalSessionId.None, ConnectionProvider.GlobalSessionId, null, 0, 0, "Project");
            var subject = subjects.FirstOrDefault(i => string.Equals(i.OriginalId, Model.ServerGuid, StringComparison.OrdinalIgnoreCase));
            if (subject == null)
                return false;

            Model.SubjectID = subject.Id;
            Model.TennantID = subject.SourceId;
            return true;
        }
    }
}
