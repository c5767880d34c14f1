/*
 * Gives access to the client object held by a DXP module.
 */
using RT_ClientServerInterface;

namespace Melnotro.LayerStackManager.Module
{
    public interface ILayerStackManagerDxpModule
    {
        IClient Client { get; }
    }
}
