/*
 * Contract for creating an aspect object from a client and an aspect GUID.
 */
using DXP;

namespace VaultExplorer.Plugins
{
    public interface IAspectEntry
    {
        object CreateAspect(IClient client, string aspectGUID);
    }
}
