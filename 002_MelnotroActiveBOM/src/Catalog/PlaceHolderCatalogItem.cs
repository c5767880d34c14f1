/*
 * Catalog item of the PlaceHolder type. Each item gets manual supply info backed by its own new,
 * empty part choice collection.
 */
using Melnotro.BOM;
using Melnotro.BOM.Catalog;

namespace Melnotro.ActiveBOM.Catalog
{
    internal sealed class PlaceHolderCatalogItem : ActiveBomCatalogItem
    {
        public PlaceHolderCatalogItem(IBomCatalog catalog)
            : base(catalog, BomItemType.PlaceHolder)
        {
        }

        protected override IBomSupplyInfo GetSupplyInfoInstance()
        {
            var supplyInfo = new ManualSupplyInfo(this, new ActiveBomPartChoiceCollection());
            return supplyInfo;
        }
    }
}
