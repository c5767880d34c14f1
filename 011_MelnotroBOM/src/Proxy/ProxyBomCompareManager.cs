/*
 * Manager proxy for a BomCompareManager whose GetOptions returns a new compare-options wrapper on
 * each call; the cast throws InvalidCastException if Options holds another type.
 */
using Melnotro.BOM.Options;
using Melnotro.BOM.Schema;
using RT_BOM2;
using Melnotro.BOM.Export.Contracts;
using RT_ClientServerInterface;

namespace Melnotro.BOM.Proxy;

public class ProxyBomCompareManager : ProxyBomManager
{
    public ProxyBomCompareManager(BomCompareManager manager) : base(manager)
    {
    }

    public override RT_BOM2.IBomManagerOptions GetOptions()
    {
        return new ProxyBomCompareManagerOptions((BomCompareManagerOptions)Manager.Options);
    }
}
