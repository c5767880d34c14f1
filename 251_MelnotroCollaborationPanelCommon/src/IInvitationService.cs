/*
 * Contract for sharing projects and inviting users by email. It also offers capability checks
 * (IsSupported, CanInviteUser, CanUseNonAdminShare) that a caller can query before choosing an
 * invite path.
 */
namespace Melnotro.CollaborationPanel.Common
{
    public interface IInvitationService
    {
        InvitationResult ShareProjectWithUser(string projectId, string projectName, string userEmail, string noteMessage);
        InvitationResult InviteUserToWorkspace(string projectId, string projectName, string userEmail, string noteMessage);
        /// <summary>
        /// Parameter order differs from the two methods above: userEmail comes first here.
        /// </summary>
        InvitationResult DoNonAdminWorkspaceInvite(string userEmail, string projectId, string projectName, string message);
        bool IsSupported();
        string GetLocalUserGuid(string email);
        bool CanInviteUser();
        bool CanUseNonAdminShare();
        void ShareProjectToUser(string projectid, string userid);
    }
}
