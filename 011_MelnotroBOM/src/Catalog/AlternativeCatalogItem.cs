/*
 * A catalog item that sits under a parent item. Its full id is the parent's id and its own joined
 * by a backslash, it reports itself as an alternate, and it carries empty supply data.
 */
using Melnotro.BOM.Schema;

namespace Melnotro.BOM.Catalog;

internal class AlternativeCatalogItem : BomCatalogItem
{
    public AlternativeCatalogItem(IBomCatalogItem parentItem) : base(parentItem.Catalog) => Parent = parentItem;

    public override string UniqueIdFull => Parent.UniqueId + "\\" + base.UniqueIdFull;

    public override bool IsAlternateItem => true;

    public override IBomCatalogItem Parent { get; }

    public override void ExportTo(IBomParameterDictionary parameters)
    {
        base.ExportTo(parameters);
        // This runs after the base export, so these values are set after the base ones and are
        // tagged as alternate-item sources.
        foreach (KeyValuePair<string, string> parameter in Parameters)
            parameters.SetParameter(parameter.Key, parameter.Value, BomParameterSource.AlternateItem, null);
    }

    protected override IBomSupplyInfo GetSupplyInfoInstance() => new EmptySupplyInfo(this);
}
