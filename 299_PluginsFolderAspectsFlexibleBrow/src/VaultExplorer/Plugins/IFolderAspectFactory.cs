/*
 * Declares a factory contract that creates a folder aspect from a name and a client.
 */
using DXP;

namespace VaultExplorer.Plugins
{
    public interface IFolderAspectFactory
    {
        /// <summary>
        /// Returns a plain object, so callers must cast it to the type they expect.
        /// </summary>
        object CreateAspect(string name, IClient client);
    }
}
