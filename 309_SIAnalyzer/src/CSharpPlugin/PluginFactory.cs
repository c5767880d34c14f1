/*
 * Exposes a COM-visible factory whose single method builds the SI Analyzer server module around
 * the client it is given.
 */
using DXP;
using SIAnalyzer;

namespace CSharpPlugin
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class PluginFactory : IPluginFactory
    {
        public object InvokePluginFactory(IClient client)
		{
			return new SIAnalyzerServerModule(client);
		}
    }
}
