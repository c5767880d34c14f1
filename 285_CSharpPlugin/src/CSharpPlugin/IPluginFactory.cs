/*
 * Declares the one method that builds a plugin object for a given client.
 */
using DXP;
using Melnotro.SDK;

namespace CSharpPlugin
{
    public interface IPluginFactory
    {
        object InvokePluginFactory(IClient a);
    }
}
