/*
 * Telemetry event names and metric names for the real-time event client and the session cache
 * manager. Event names are joined at compile time from a private per-class Prefix and a suffix.
 * Metric names are plain dotted strings, and their category is kept in a separate Category
 * constant.
 */
namespace Melnotro.Sdk.Ids.Contracts.Models.Constants;

public static class Telemetry
{
    public static class Events
    {
        public static class RealTime
        {
            private const string Prefix = "IDS:RealTimeEvents:";
            
            /// <summary>
            /// Evaluates to "IDS:RealTimeEvents:Client:KeyRetrievalFailed"; every other event in
            /// this class gets the same prefix.
            /// </summary>
            public const string KeyRetrievalFailed = Prefix + "Client:KeyRetrievalFailed";
            
            public const string ClientConnectFailed = Prefix + "Client:ConnectFailed";
            public const string ClientOutOfOrder = Prefix + "Client:OutOfOrder";
            public const string ClientProcessingFailed = Prefix + "Client:ProcessingFailed";
            public const string ConnectionSlow = Prefix + "Client:ConnectionSlow";
            public const string ErrorReceived = Prefix + "Client:ErrorReceived";
            public const string StateChanged = Prefix + "Client:StateChanged";
            
            public static class Properties
            {
                /// <summary>
                /// nameof makes each value equal to its member name, e.g. "EventType". ConnectionId
                /// is the exception and is sent as "ClientId".
                /// </summary>
                public const string EventType = nameof(EventType);
                public const string ConnectionType = nameof(ConnectionType);
                public const string ExceptionType = nameof(ExceptionType);
                public const string ConnectionId = "ClientId";
                public const string OldState = nameof(OldState);
                public const string CurrentState = nameof(CurrentState);
            }
        }

        public static class SessionCacheManager
        {
            /// <summary>
            /// nameof here names this class, so the prefix is "IDS:SessionCacheManager:"; renaming
            /// the class would change every event name below.
            /// </summary>
            private const string Prefix = "IDS:" + nameof(SessionCacheManager) + ":";
            
            /// <summary>
            /// Evaluates to "IDS:SessionCacheManager:SessionCache:Enable".
            /// </summary>
            public const string SessionCacheEnable = Prefix + "SessionCache:Enable";
            public const string InvalidSessionCacheEnable = Prefix + "InvalidSessions:Enable";
            public const string InvalidLoginCacheEnable = Prefix + "InvalidLogins:Enable";
            /// <summary>
            /// An attribute key with no prefix, so its value is just "Duration".
            /// </summary>
            public const string SessionCacheDurationAttribute = "Duration";
        }
    }
    
    public static class Metrics
    {
        public static class RealTime
        {
            public const string Category = "IDS.RealTimeEvents";
            
            /// <summary>
            /// Carries no category in its text; the category is held separately in the Category
            /// constant.
            /// </summary>
            public const string ClientReceived = "Client.Received";
        }

        public static class SessionCacheManager
        {
            public const string Category = "IDS.SessionCacheManager";

            /// <summary>
            /// Names follow a "Set.KindCount" pattern with no category prefix. Only ValidSessions
            /// has TotalCount, AccessMiss and Bypass counters.
            /// </summary>
            public const string ValidSessionsAdd = "ValidSessions.AddCount";
            public const string ValidSessionsTotalCount = "ValidSessions.TotalCount";
            public const string ValidSessionsAccess = "ValidSessions.AccessCount";
            public const string ValidSessionsAccessMiss = "ValidSessions.AccessMissCount";
            public const string ValidSessionsBypass = "ValidSessions.BypassCount";
            public const string ValidSessionsRemove = "ValidSessions.RemoveCount";
            
            public const string InvalidSessionsAdd = "InvalidSessions.AddCount";
            public const string InvalidSessionsAccess = "InvalidSessions.AccessCount";
            
            public const string InvalidLoginsAdd = "InvalidLogins.AddCount";
            public const string InvalidLoginsAccess = "InvalidLogins.AccessCount";
            public const string InvalidLoginsRemove = "InvalidLogins.RemoveCount";
        }
    }
}
