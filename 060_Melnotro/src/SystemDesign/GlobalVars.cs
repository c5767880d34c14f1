/*
 * Finds the "SystemDesigner" module through the DXP client and caches it. The cached module is
 * then exposed as the system design server interface.
 */
using DXP;
using Rt_SystemDesign.Interfaces;
using RT_ClientServerInterface;

namespace SystemDesign
{
    public static class GlobalVars
    {
        private static ISystemDesignServerModule systemDesignServer;
        private static IServerModule systemDesignServerModule;
        /// <summary>
        /// Cast of the cached module, which is null while the client or module is missing, or when
        /// the module lacks the interface. A null result is looked up again on the next access.
        /// </summary>
        public static ISystemDesignServerModule SystemDesignServer => systemDesignServer ?? (systemDesignServer = GetSystemDesignServer());

        private static ISystemDesignServerModule GetSystemDesignServer()
        {
            return SystemDesignServerModule as ISystemDesignServerModule;
        }

        private static IServerModule SystemDesignServerModule => systemDesignServerModule ?? (systemDesignServerModule = GetSystemDesignServerModule());

        /// <summary>
        /// Public and uncached, so each call asks the client again.
        /// </summary>
        public static IServerModule GetSystemDesignServerModule()
        {
            return DXP.GlobalVars.Client?.GetServerModuleByName("SystemDesigner");
        }
    }
}
