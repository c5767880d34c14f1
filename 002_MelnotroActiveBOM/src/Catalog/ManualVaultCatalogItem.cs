/*
 * Vault catalog item of the ManualVault type. It keeps its vault, item and revision GUIDs in a
 * VaultSupplyInfo and writes them to and reads them from the parameter list as VaultGUID, ItemGUID
 * and RevisionGUID. When revision data is updated and present, the item's description and comment
 * are overwritten with the revision's own.
 */
using Melnotro.ActiveBOM.Catalog.Updaters;
using Melnotro.BOM;
using Melnotro.BOM.Catalog;

namespace Melnotro.ActiveBOM.Catalog
{
    internal class ManualVaultCatalogItem : ActiveBomVaultCatalogItem
    {
        public ManualVaultCatalogItem(IBomCatalog catalog)
            : base(catalog, BomItemType.ManualVault)
        {
        }

        public override void ImportFrom(IParameterList parameters)
        {
            base.ImportFrom(parameters);
            // Missing keys give empty strings, clearing any previous GUID.
            VaultSupplyInfo.VaultGuid = parameters.Get("VaultGUID", "");
            VaultSupplyInfo.ItemGuid = parameters.Get("ItemGUID", "");
            VaultSupplyInfo.RevisionGuid = parameters.Get("RevisionGUID", "");
        }

        public override void ExportTo(IParameterList parameters)
        {
            base.ExportTo(parameters);
            parameters.Set("VaultGUID", VaultSupplyInfo.VaultGuid);
            parameters.Set("ItemGUID", VaultSupplyInfo.ItemGuid);
            parameters.Set("RevisionGUID", VaultSupplyInfo.RevisionGuid);
        }

        protected override IBomSupplyInfo GetSupplyInfoInstance()
        {
            return new VaultSupplyInfo(this, new ActiveBomPartChoiceCollection());
        }

        protected override void OnRevisionDataUpdated(IBomSupplyInfo supplyInfo)
        {

            // Without revision data, the current description and comment are kept.
            if (VaultSupplyInfo.HasRevisionData)
            {
                Description = VaultSupplyInfo.RevisionDescription;
                Comment = VaultSupplyInfo.RevisionComment;
            }
        }
    }
}
