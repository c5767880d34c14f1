/*
 * Exposes a COM-creatable factory that sets up logging under "DesignReuse" and builds the server
 * module for the host client; any failure is logged as fatal and rethrown.
 */
using System;
using System.Runtime.InteropServices;
using RT_ClientServerInterface;
using Melnotro.DesignReuse.ServerModule;
using Melnotro.DesignReuse;

namespace CSharpPlugin
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class PluginFactory : IPluginFactory
    {
        public object InvokePluginFactory(IClient client)
        {
            try
            {
                Logger.Initialize("DesignReuse");
                return new DesignReuseServerModule(client);
            }
            catch (Exception ex)
            {
                Logger.Fatal(ex, null);
                throw;
            }
        }
    }
};
