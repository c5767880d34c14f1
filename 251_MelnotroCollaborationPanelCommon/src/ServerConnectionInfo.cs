/*
 * Session data for a server connection: session and user IDs, the user's name, service URLs and
 * capability flags such as CollaborationSupport, IsPersonal and IsWorkspaceAdmin. All properties
 * have public setters.
 */
namespace Melnotro.CollaborationPanel.Common
{
    public class ServerConnectionInfo
    {
        public string SessionId { get; set; }
        public string CurrentUserId { get; set; }
        public string IdentityServiceUrl { get; set; }
        public string PushServiceUrl { get; set; }
        public string CollaborationServiceUrl { get; set; }
        public string ProjectServiceUrl { get; set; }
        public string LocalIdsServiceUrl { get; set; }
        public bool CollaborationSupport { get; set; }
        public bool IsPersonal { get; set; }
        public bool IsWorkspaceAdmin { get; set; }
        public string CurrentUserFullName { get; set; }
    }
}
