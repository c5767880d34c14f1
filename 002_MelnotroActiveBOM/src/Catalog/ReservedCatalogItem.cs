/*
 * Catalog item of the Reserved type, whose supply info is manual and starts with its own empty
 * part choice collection.
 */
using Melnotro.BOM;
using Melnotro.BOM.Catalog;

namespace Melnotro.ActiveBOM.Catalog
{
    internal sealed class ReservedCatalogItem : ActiveBomCatalogItem
    {
        public ReservedCatalogItem(IBomCatalog catalog)
            : base(catalog, BomItemType.Reserved)
        {
        }

        protected override IBomSupplyInfo GetSupplyInfoInstance()
        {
            return new ManualSupplyInfo(this, new ActiveBomPartChoiceCollection());
        }
    }
}
