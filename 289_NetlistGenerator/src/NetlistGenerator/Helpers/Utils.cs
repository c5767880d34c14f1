/*
 * Fetches the server module named "SIM", starting that server first when the client has no such
 * module.
 */
using DXP;

namespace NetlistGenerator.Helpers
{
    public static class Utils
    {
        public static Rt_AdvSim.ISimSupportServerModule GetSimSupportServer()
        {
            // Get simulation server and start it if it is not running
            RT_ClientServerInterface.IServerModule serverModule = IClientHelper.GetServerModuleByName(GlobalVars.Client, "SIM");

            if (serverModule == null)
            {
                GlobalVars.Client.StartServer("SIM");
                serverModule = IClientHelper.GetServerModuleByName(GlobalVars.Client, "SIM");
            }

            // Null if the module is still absent or does not implement ISimSupportServerModule.
            return serverModule as Rt_AdvSim.ISimSupportServerModule;
        }
    }
}
