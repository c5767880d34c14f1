/*
 * A catalog item whose supply data is a VaultSupplyInfo. When the item is linked and the vault
 * values are present, its design item id and source come from the revision HRID and vault name,
 * otherwise from the base values. Registering for update also queues the supply info with the
 * vault part-choice and revision updaters when it is linked.
 */
using Melnotro.BOM.Catalog.Updaters;

namespace Melnotro.BOM.Catalog
{
    internal class VaultCatalogItem : BomCatalogItem
    {
        public VaultCatalogItem(IBomCatalog catalog)
            : base(catalog)
        {
        }

        private VaultSupplyInfo VaultSupplyInfo => (VaultSupplyInfo)SupplyInfo;

        public override string DesignItemId
        {
            get
            {
                // Falls back to the base id when the item is unlinked or the revision HRID is
                // blank.
                if (!LinkedToVault || string.IsNullOrWhiteSpace(VaultSupplyInfo.RevisionHrid))
                {
                    return base.DesignItemId;
                }

                return VaultSupplyInfo.RevisionHrid;
            }
        }

        public override string ItemSource 
        {
            get
            {
                // Same fallback rule as DesignItemId, using the vault name.
                if (!LinkedToVault || string.IsNullOrWhiteSpace(VaultSupplyInfo.VaultName))
                {
                    return base.ItemSource;
                }

                return VaultSupplyInfo.VaultName;
            }
        }

        protected override IBomSupplyInfo GetSupplyInfoInstance()
        {
            return new VaultSupplyInfo(this);
        }

        public override bool CanUpdate => true;

        public override void RegisterForUpdate(IBomSupplyInfoUpdaters updaters)
        {
            base.RegisterForUpdate(updaters);

            // Checks the supply info's own link test, which needs all three GUIDs, after the base
            // registration has run.
            if(VaultSupplyInfo.LinkedToVault)
            {
                updaters.VaultPartChoiceUpdater.RegisterForUpdate(VaultSupplyInfo, null);
                updaters.VaultRevisionUpdater.RegisterForUpdate(VaultSupplyInfo, null);
            }
        }
    }
}
