/*
 * Presents a schema BOM component through the RT_BOM2 interface. Quantities are forwarded
 * directly, while parameters, part choices and the parent are wrapped in new proxy objects on each
 * call, so two calls never return the same reference.
 */
using RT_BOM2;
using System.Linq;

namespace Melnotro.BOM.Proxy;

internal class ProxyBomComponent : IBomComponent
{
    private readonly Melnotro.BOM.Schema.IBomComponent component;

    public ProxyBomComponent(Melnotro.BOM.Schema.IBomComponent component)
    {
        this.component = component;
    }

    public int GetQuantity()
    {
        return component.Quantity;
    }

    public IBomParameterDictionary GetParameters()
    {
        return new ProxyBomParameterDictionary(component.Parameters);
    }

    public IBomPartChoiceList GetPartChoices()
    {
        // ToList copies the catalog item's part choices, so the returned list does not follow
        // later additions or removals, though the choice objects themselves are shared.
        return new ProxyBomPartChoiceList(component.CatalogItem.PartChoices.ToList());
    }

    public IBomComponent GetParent()
    {
        return component.Parent == null ? null : new ProxyBomComponent(component.Parent);
    }

    public void SetQuantity(int value)
    {
        component.Quantity = value;
    }

    public int GetQuantityForVariant(string name)
    {
        return component.QuantityForVariant[name];
    }

    public void SetQuantityForVariant(string name, int value)
    {
        component.QuantityForVariant[name] = value;
    }
}
