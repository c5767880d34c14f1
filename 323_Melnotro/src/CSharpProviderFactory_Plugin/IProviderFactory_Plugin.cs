/*
 * Declares a plugin contract whose single method takes a client and returns an untyped object.
 */
namespace CSharpProviderFactory_Plugin
{
    public interface IProviderFactory_Plugin
    {
        object InvokeProviderFactory(IClient client);
    }
}
