/*
 * Catalog item of the Process type, whose supply info is manual and starts with its own empty part
 * choice collection.
 */
using Melnotro.BOM;
using Melnotro.BOM.Catalog;

namespace Melnotro.ActiveBOM.Catalog
{
    internal sealed class ProcessCatalogItem : ActiveBomCatalogItem
    {
        public ProcessCatalogItem(IBomCatalog catalog)
            : base(catalog, BomItemType.Process)
        {
        }

        protected override IBomSupplyInfo GetSupplyInfoInstance()
        {
            return new ManualSupplyInfo(this, new ActiveBomPartChoiceCollection());
        }

    }
}
