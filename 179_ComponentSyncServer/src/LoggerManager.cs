/*
 * Creates a logger named after the server through the log manager of the client API held in
 * GlobalVars.Client.
 */
using DXP;
using RT_ClientServerInterface;
using RT_LoggerInterfaces;

namespace ComponentSync.Server
{
    public static class LoggerManager
    {
        public static ILogger GetLogger()
        {
            return GlobalVars.Client.GetClientAPI().GetLogManager().CreateLogger(Constants.ServerName);
        }
    }
}
