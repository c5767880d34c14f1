/*
 * Contract for creating a preview frame object for a host client.
 */
using DXP;

namespace VaultExplorer.Plugins;

internal interface IPreviewAspect
{
    object? CreatePreviewFrame( IClient client );
}
