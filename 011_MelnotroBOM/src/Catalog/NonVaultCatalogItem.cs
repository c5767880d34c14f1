namespace Melnotro.BOM.Catalog
{
    /// <summary>
    /// A catalog item of library (not vault) components: its supply comes from the schematic's
    /// supplier and manufacturer link parameters.
    /// </summary>
    internal class NonVaultCatalogItem : BomCatalogItem
    {
        public NonVaultCatalogItem(IBomCatalog catalog)
            : base(catalog)
        {
        }

        protected override IBomSupplyInfo GetSupplyInfoInstance()
        {
            return new SchematicSupplyInfo(this);
        }
    }
}
