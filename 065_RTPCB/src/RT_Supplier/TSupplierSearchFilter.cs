namespace RT_Supplier
{
    /// <summary>
    /// A search filter a supplier search can apply; Consts.cAllSupplierSearchFilters lists them in this order.
    /// </summary>
    public enum TSupplierSearchFilter : byte
    {
        eFilter_InStock,
        eFilter_RoHSCompliant,
        eFilter_LeadFree,
        eFilter_PrototypeQuantities,
        eFilter_CutTape,
        eFilter_TopSellers
    }
    public static class TSupplierSearchFilterConsts
    {
        public const TSupplierSearchFilter First = TSupplierSearchFilter.eFilter_InStock;
        public const TSupplierSearchFilter Last = TSupplierSearchFilter.eFilter_TopSellers;
    }
}
