/*
 * One factory method: it takes an IClient and returns an untyped object.
 */
namespace CSharpPlugin
{
    public interface IPluginFactory
    {
        /// <summary>
        /// Callers must cast the returned object to use it.
        /// </summary>
        object InvokePluginFactory(IClient client);
    }
}
