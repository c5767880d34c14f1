using System;
using System.Runtime.InteropServices;
using RT_ClientServerInterface;
using TeldeZa.Contracts;
using TeldeZa.Server;

namespace CSharpPlugin
{
    /// <summary>
    /// The class the host creates by name in the plug-in's dll: it returns the comparison server
    /// module, which registers the Compare command and hands out the comparers.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class PluginFactory : IPluginFactory
    {
        public object InvokePluginFactory(IClient client)
        {
            try
            {
                return new ComparisonServerModule(client);
            }
            catch (Exception ex)
            {
                // Logged before rethrowing so a startup failure is recorded even if the host
                // swallows the exception.
                SystemLogger.Fatal(ex.Message);
                throw;
            }
        }
    }
}
