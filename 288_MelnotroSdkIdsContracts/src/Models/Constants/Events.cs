/*
 * Names for the real-time event connection: connection state strings, the LogOut channel, the
 * Notify hub method, the auth-token header and the "signalr" endpoint path.
 */
namespace Melnotro.Sdk.Ids.Contracts.Models.Constants;

public static class Events
{
    public class ConnectionStates
    {
        public const string Connecting = "Connecting";
        public const string Connected = "Connected";
        public const string Reconnecting = "Reconnecting";
        public const string Disconnected = "Disconnected";
    }

    public static class Channels
    {
        public const string LogOut = "LogOut";
    }
    
    public static class LogoutHubBroadcastMethods
    {
        public const string Notify = "Notify";
    }
    
    public static class Headers
    {
        public const string AuthToken = "AFSAuthToken";
    }

    public static class Endpoints
    {
        /// <summary>
        /// A relative path segment with no leading slash, unlike IDSEndpoints.Applications.
        /// </summary>
        public const string IdsEndpointPath = "signalr";
    }
}
