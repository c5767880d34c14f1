/*
 * Lazily resolves the MultiBoardAssembly server module from the DXP client and exposes it cast to
 * the MBA server interface, caching each level only once it is non-null.
 */
namespace MBA
{
    public static class GlobalVars
    {
        private static RT_MBA.IMBA_ServerModule mbaServer;
        public static RT_MBA.IMBA_ServerModule MBAServer
        {
            get { return mbaServer ?? (mbaServer = GetMBAServer()); }
        }
        private static RT_ClientServerInterface.IServerModule mbaServerModule;

        private static RT_MBA.IMBA_ServerModule GetMBAServer()
        {
            if (MBAServerModule != null)
            {
                // The as-cast yields null if the module does not implement the MBA interface, and
                // that null is not cached, so the next access tries again.
                return MBAServerModule as RT_MBA.IMBA_ServerModule;
            }
            return null;
        }

        private static RT_ClientServerInterface.IServerModule MBAServerModule
        {
            get { return mbaServerModule ?? (mbaServerModule = GetMBAServerModule()); }
        }

        /// <summary>
        /// Public and uncached: each call queries the client again, unlike the MBAServerModule
        /// property.
        /// </summary>
        public static RT_ClientServerInterface.IServerModule GetMBAServerModule()
        {
            if (DXP.GlobalVars.Client != null)
                return DXP.GlobalVars.Client.GetServerModuleByName("MultiBoardAssembly");
            else
                return null;
        }
    }
}
