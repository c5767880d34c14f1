/*
 * Catalog item of the Custom type, for items without part choices, with manual supply info backed
 * by an empty part choice collection. It maps the Designator, Index and Quantity parameters onto
 * its first item instance. The ItemInstance property creates that instance through the catalog
 * factory on first access, so reading or writing any of these parameters makes sure the item has
 * at least one instance.
 */
#region References

using Melnotro.BOM;
using Melnotro.BOM.Catalog;

#endregion

namespace Melnotro.ActiveBOM.Catalog
{
    /// <summary>
    /// Represents any item that has no part choices assigned.
    /// </summary>
    internal class CustomCatalogItem : ActiveBomCatalogItem
    {
        public CustomCatalogItem(IBomCatalog catalog)
            : base(catalog, BomItemType.Custom)
        { }

        protected override IBomSupplyInfo GetSupplyInfoInstance()
        {
            return new ManualSupplyInfo(this, new ActiveBomPartChoiceCollection());
        }

        protected override void InitializeParameterMappings()
        {
            base.InitializeParameterMappings();
            Parameters.AddMapping("Designator", ParameterMapping<string>.Create(() => ItemInstance.PhysicalDesignator,
                value => { ItemInstance.PhysicalDesignator = value; }));
            Parameters.AddMapping("Index", ParameterMapping<int>.Create(() => ItemInstance.Index, value => { ItemInstance.Index = value; }));
            Parameters.AddMapping("Quantity", ParameterMapping<int>.Create(() => ItemInstance.Quantity, value => { ItemInstance.Quantity = value; }));
        }

        private IActiveBomCatalogItemInstance ItemInstance
        {
            get
            {
                // The instance is created only when the list is empty. Every mapping reads and
                // writes index 0, so any further instances are never touched here.
                if (ItemInstances.Count == 0)
                    ItemInstances.Add(Catalog.Factory.CreateItemInstance(this));

                return ItemInstances[0];
            }
        }
    }
}
