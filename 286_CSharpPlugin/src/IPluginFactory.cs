/*
 * Contract for creating a plugin object from a client-server interface client.
 */
using RT_ClientServerInterface;

namespace CSharpPlugin
{
  public interface IPluginFactory
  {
    object InvokePluginFactory(IClient client);
  }
}
