using DXP;

namespace Melnotro.DotNetSupport
{
    /// <summary>
    /// The log of this assembly. Initialize names it; it stays without a logger when the client API
    /// or its log manager is unavailable.
    /// </summary>
    internal static class Logger
    {
        private static RT_LoggerInterfaces.ILogger logger;

        public static void Initialize(string label)
        {
            logger = GlobalVars.ClientAPI?.GetLogManager()?.CreateLogger(label);
        }
    }
}
