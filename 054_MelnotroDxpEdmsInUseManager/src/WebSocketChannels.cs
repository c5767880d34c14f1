namespace Melnotro.Dxp.Edms.InUseManager
{
    /// <summary>
    /// The names of the server's push notification channels.
    /// </summary>
    internal static class WebSocketChannels
    {
        /// <summary>
        /// The channel on which a project's in-use state changes are pushed.
        /// </summary>
        public static string GetProjectChannelName(string projectGuid) => "project." + projectGuid;
    }
}
