/*
 * Adds access to a group's child components on top of the component proxy; unlike part choices,
 * the component list is wrapped live rather than copied.
 */
using RT_BOM2;

namespace Melnotro.BOM.Proxy;

internal sealed class ProxyBomGroup : ProxyBomComponent, IBomGroup
{
    private readonly Melnotro.BOM.Schema.IBomGroup group;

    public ProxyBomGroup(Melnotro.BOM.Schema.IBomGroup group) : base(group)
    {
        this.group = group;
    }

    public IBomComponentList GetComponents()
    {
        return new ProxyBomComponentList(group.Components);
    }
}
