namespace RT_Supplier
{
    /// <summary>
    /// The lifecycle status a supplier gives a part, numbered from 0 upward without gaps
    /// (PartCatalog.SupplierLifecycleStatusHelper turns the service's integers into these).
    /// </summary>
    public enum TSupplierLifecycleStatusID : byte
    {
        sSourceLifecycleInfo_Unknown,
        sSourceLifecycleInfo_NewProduct,
        sSourceLifecycleInfo_VolumeProduction,
        sSourceLifecycleInfo_NotRecommendedForNewDesign,
        sSourceLifecycleInfo_EOL,
        sSourceLifecycleInfo_Obsolete,
    }
}
