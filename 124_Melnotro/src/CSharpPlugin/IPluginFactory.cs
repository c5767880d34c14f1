/*
 * Contract for a factory that builds a plugin object from a client.
 */
using RT_ClientServerInterface;

namespace CSharpPlugin
{
	public interface IPluginFactory
	{
		object InvokePluginFactory(IClient client);
	}
}
