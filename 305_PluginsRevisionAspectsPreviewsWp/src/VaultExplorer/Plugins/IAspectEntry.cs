/*
 * Contract for creating an aspect object from a host client and an aspect GUID string.
 */
using DXP;

namespace VaultExplorer.Plugins;

internal interface IAspectEntry
{
    object? CreateAspect( IClient client, String aspectGUID );
}
