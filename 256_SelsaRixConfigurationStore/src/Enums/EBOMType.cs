namespace SelsaRix.ConfigurationStore.Enums
{
    /// <summary>
    /// Saved by name. PartCatalog and ItemToCatalog share the display text Catalog, and both have
    /// Visibility = false.
    /// </summary>
    public enum EBOMType
    {
        [Display(DisplayName = "Part list")] PartList,
        [Display(DisplayName = "Single level BOM")] SingleLevelBOM,
        [Display(DisplayName = "Multi level BOM")] MultiLevelBOM,
        [Display(DisplayName = "Catalog", Visibility = false)] PartCatalog,
        [Display(DisplayName = "Catalog", Visibility = false)] ItemToCatalog,
        [Display(DisplayName = "CustomObject", Visibility = false)] CustomObject
    }
}
