/*
 * Contract for building a plugin object, possibly null, from a DXP client.
 */
#nullable enable
using DXP;

namespace CSharpPlugin;
public interface IPluginFactory
{
    object? InvokePluginFactory(IClient client);
}
