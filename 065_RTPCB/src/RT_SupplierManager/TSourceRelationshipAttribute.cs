namespace RT_SupplierManager
{
    /// <summary>
    /// An attribute of a supplier link (supplier, part numbers, RoHS, description, category, pricing, stock); Consts holds their captions and default visibility.
    /// The second group of names are the names part 141 uses for the same attributes.
    /// </summary>
    public enum TSourceRelationshipAttribute : byte
    {
        eAttribute_Supplier,
        eAttribute_SupplierPartNumber,
        eAttribute_Manufacturer,
        eAttribute_ManufacturerPartNumber,
        eAttribute_RoHS,
        eAttribute_Description,
        eAttribute_Category,
        eAttribute_Pricing,
        eAttribute_Stock,
        SupplierName = eAttribute_Supplier,
        SupplierPartNumber = eAttribute_SupplierPartNumber,
        ManufacturerName = eAttribute_Manufacturer,
        ManufacturerPartNumber = eAttribute_ManufacturerPartNumber,
        RoHS = eAttribute_RoHS,
        Description = eAttribute_Description,
        Category = eAttribute_Category,
        QuantityPricing = eAttribute_Pricing,
        QuantityInStock = eAttribute_Stock
    }
    public static class TSourceRelationshipAttributeConsts
    {
        public const TSourceRelationshipAttribute First = TSourceRelationshipAttribute.eAttribute_Supplier;
        public const TSourceRelationshipAttribute Last = TSourceRelationshipAttribute.eAttribute_Stock;
    }
}
