using DXP;

namespace NetlistGenerator.Helpers
{
    public static class Utils
    {
        /// <summary>
        /// Starts the SIM server on first use; still returns null if it cannot be started or does
        /// not implement the support interface.
        /// </summary>
        public static SCH.ISimSupportServerModule GetSimSupportServer()
        {
            // Get simulation server and start it if it is not running
            IServerModule serverModule = IClientHelper.GetServerModuleByName(GlobalVars.Client, "SIM");

            if (serverModule == null)
            {
                GlobalVars.Client.StartServer("SIM");
                serverModule = IClientHelper.GetServerModuleByName(GlobalVars.Client, "SIM");
            }

            return serverModule as SCH.ISimSupportServerModule;
        }
    }
}
