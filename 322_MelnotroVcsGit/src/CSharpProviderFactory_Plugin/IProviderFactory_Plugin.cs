/*
 * Declares one entry point that receives an IClient and returns an untyped object.
 */
using RT_ClientServerInterface;

namespace CSharpProviderFactory_Plugin;

public interface IProviderFactory_Plugin
{
    object InvokeProviderFactory(IClient client);
}
