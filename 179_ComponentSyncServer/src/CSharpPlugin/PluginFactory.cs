/*
 * Exposes to COM a factory that ignores the given client and returns a new
 * ComponentSyncServerModule.
 */
using System.Runtime.InteropServices;
using RT_ClientServerInterface;

namespace CSharpPlugin
{
	[ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public class PluginFactory
	{
		public object InvokePluginFactory(IClient client)
		{
			return new ComponentSync.Server.ComponentSyncServerModule();
		}
	}
}
