/*
 * Defines a factory contract that builds a plugin object from an IClient.
 */
using DXP;

namespace CSharpPlugin
{
    public interface IPluginFactory
    {
        object InvokePluginFactory(IClient client);
    }
}
