/*
 * Mutable bag describing a server session: session and user ids, service URLs, and the
 * CollaborationSupport and IsPersonal flags.
 */
namespace Melnotro.Melmedex.Collaboration.Common.Model;

public class ServerConnectionInfo
{
    public string SessionId { get; set; }
    public string CurrentUserId { get; set; }
    public string IdentityServiceUrl { get; set; }
    public string PushServiceUrl { get; set; }
    public string CollaborationServiceUrl { get; set; }
    public bool CollaborationSupport { get; set; }
    public bool IsPersonal { get; set; }
}
