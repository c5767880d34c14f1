/*
 * Creates a plugin object from a client connection.
 */
using RT_ClientServerInterface;

namespace Melnotro.Edp.ComponentSearch.Plugin;

public interface IPluginFactory
{
    object InvokePluginFactory(IClient client);
}
