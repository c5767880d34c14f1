/*
 * Supplies a logger labelled "ProjectHistory", obtained through the client API and log manager of
 * the shared GlobalVars.Client.
 */
using DXP;

namespace ProjectHistory
{
    public static class LoggerManager
    {
        public static ILogger GetLogger()
        {
            return ILogManagerHelper.CreateLogger(
                IClientAPI_InterfaceHelper.GetLogManager(IClientHelper.GetClientAPI(GlobalVars.Client)),
                "ProjectHistory");
        }
    }
}
