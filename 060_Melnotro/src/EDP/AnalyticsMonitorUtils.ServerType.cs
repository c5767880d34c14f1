namespace EDP
{
    public static partial class AnalyticsMonitorUtils
    {
        /// <summary>
        /// The server type analytics scopes are prefixed with: the caller's default, since the
        /// client keeps no server type of its own; an empty default leaves scopes unprefixed.
        /// </summary>
        public static string GetAnalyticsServerType(string aDefaultServerType = "")
        {
            return aDefaultServerType ?? string.Empty;
        }
    }
}
