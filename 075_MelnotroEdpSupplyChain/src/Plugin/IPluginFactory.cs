/*
 * Builds a plugin object for a given client, returned untyped as object.
 */
using RT_ClientServerInterface;

namespace Melnotro.Edp.SupplyChain.Plugin
{
    public interface IPluginFactory
    {
        object InvokePluginFactory(IClient client);
    }
}
