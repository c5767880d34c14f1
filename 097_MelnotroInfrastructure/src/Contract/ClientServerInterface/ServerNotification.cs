namespace Melnotro.Infrastructure.Contract.ClientServerInterface
{
    /// <summary>
    /// Codes of the view notifications the plug-ins broadcast to the host (the host's table of
    /// them is not in the tree: the code here is chosen past the host's document notification kinds).
    /// </summary>
    public static class ServerNotification
    {
        /// <summary>The components panel has begun looking up generic components in the background.</summary>
        public const int Production_BackgroundComponentLookup = 1001;
    }
}
