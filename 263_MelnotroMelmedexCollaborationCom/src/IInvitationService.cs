/*
 * Shares a project with a user by email; IsSupported reports whether sharing is available.
 */
namespace Melnotro.Melmedex.Collaboration.Common;

public interface IInvitationService
{
    InvitationResult ShareProjectWithUser(string workspaceUrl, string projectId, string projectName, string userEmail, string noteMessage);
    bool IsSupported();
}
