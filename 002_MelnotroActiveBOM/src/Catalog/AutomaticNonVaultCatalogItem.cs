/*
 * A catalog item of type AutoNonVault whose supply info is schematic-based and gets its own new
 * part choice collection; it always reports that it can update and registers with the supplier
 * link updater without a callback.
 */
using Melnotro.BOM.Catalog;
using Melnotro.BOM.Catalog.Updaters;

namespace Melnotro.ActiveBOM.Catalog;

internal sealed class AutomaticNonVaultCatalogItem : ActiveBomCatalogItem
{
    public AutomaticNonVaultCatalogItem(IBomCatalog catalog) : base(catalog, BomItemType.AutoNonVault)
    {
    }

    protected override IBomSupplyInfo GetSupplyInfoInstance()
    {
        return new SchematicSupplyInfo(this, new ActiveBomPartChoiceCollection());
    }

    public override bool CanUpdate => true;

    protected override void DoRegisterForUpdate(IBomSupplyInfoUpdaters updaters)
    {
        updaters.SupplierLinkUpdater.RegisterForUpdate(SupplyInfo, onItemUpdated: null);
    }
}
