/*
 * Defines two constant names, AFSSessionID and AFSGlobalSessionID, for shared use.
 */
namespace Melnotro.Rest.Http;

public static class AuthenticationConstants
{
	public const string AfsSessionId = "AFSSessionID";
	public const string AfsGlobalSessionId = "AFSGlobalSessionID";
}
