/*
 * A catalog item backed by vault supply info. When linked, it reports the vault revision id and
 * vault name in place of the base values. It registers its supply info with both the vault part
 * choice updater and the vault revision updater. Revision updates call OnRevisionDataUpdated, an
 * empty hook for subclasses.
 */
using Melnotro.BOM.Catalog;
using Melnotro.BOM.Catalog.Updaters;

namespace Melnotro.ActiveBOM.Catalog;

internal class ActiveBomVaultCatalogItem : ActiveBomCatalogItem
{
    public ActiveBomVaultCatalogItem(IBomCatalog catalog, BomItemType itemType)
        : base(catalog, itemType)
    {
    }

    /// <summary>
    /// A blank revision id falls back to the base id, as does an unlinked item.
    /// </summary>
    public override string DesignItemId => !LinkedToVault || string.IsNullOrWhiteSpace(VaultSupplyInfo.RevisionHrid)
        ? base.DesignItemId
        : VaultSupplyInfo.RevisionHrid;

    public override string ItemSource => !LinkedToVault || string.IsNullOrWhiteSpace(VaultSupplyInfo.VaultName)
        ? base.ItemSource
        : VaultSupplyInfo.VaultName;

    public override bool CanUpdate => true;

    protected override void DoRegisterForUpdate(IBomSupplyInfoUpdaters updaters)
    {
        // Nothing is registered when the supply info is not linked to a vault.
        if (VaultSupplyInfo.LinkedToVault)
        {
            updaters.VaultPartChoiceUpdater.RegisterForUpdate(VaultSupplyInfo,
               onItemUpdated: null);
            updaters.VaultRevisionUpdater.RegisterForUpdate(VaultSupplyInfo,
               onItemUpdated: OnRevisionDataUpdated);
        }
    }

    protected override IBomSupplyInfo GetSupplyInfoInstance()
    {
        return new VaultSupplyInfo(this, new ActiveBomPartChoiceCollection(), true, false);
    }

    protected IBomVaultSupplyInfo VaultSupplyInfo => SupplyInfo.AsVaultSupplyInfo();

    protected virtual void OnRevisionDataUpdated(IBomSupplyInfo supplyInfo)
    {
    }
}
