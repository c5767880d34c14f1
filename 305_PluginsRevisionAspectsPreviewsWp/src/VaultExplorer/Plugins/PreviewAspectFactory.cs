/*
 * Creates a new preview adapter on each call. Before that, it stores the client in GlobalVars if
 * none is stored yet.
 */
using System.Runtime.InteropServices;

using DXP;

using VaultExplorer.Common.RevisionAspects.Classes;
using Plugins.RevisionAspects.Previews.Wpf;

namespace VaultExplorer.Plugins;

[ClassInterface( ClassInterfaceType.None)]
public class PreviewAspectFactory : IPreviewAspect
{
    public object? CreatePreviewFrame( IClient client )
    {
        CheckClient(client);
        return new PreviewRevisionAspectAdapter();
    }

    private void CheckClient(IClient client)
    {
        // Only the first client is kept. Later calls with a different client leave the stored one
        // unchanged.
        if ( GlobalVars.Client == null)
        {
            GlobalVars.Client = client;
        }
    }
}
