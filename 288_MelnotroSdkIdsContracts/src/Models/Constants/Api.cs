/*
 * Holds HTTP header names, the API prefix and version string, and REST endpoint paths.
 */
namespace Melnotro.Sdk.Ids.Contracts.Models.Constants;

public class Api
{
    public class HttpHeaders
    {
        public const string Version = "AFSApiVersion";
        public const string SessionId = "AFSSessionID";
    }
    
    public const string Prefix = "api"; 
    
    public const string Version2 = "2.0";
    
    public static class RestEndpoints
    {
        public const string Config = $"api/clientconfig";
        public static class SecurityTokens
        {
            private const string EventChannelsController = "eventchannels";
            private const string SecurityTokensGroup = "securitytokens";
            
            /// <summary>
            /// Expands to "api/eventchannels/securitytokens". Like Config, it spells "api"
            /// literally instead of using Prefix, so changing Prefix leaves both paths unchanged.
            /// </summary>
            public const string EventChannels = $"api/{EventChannelsController}/{SecurityTokensGroup}";
        }
    }
}
