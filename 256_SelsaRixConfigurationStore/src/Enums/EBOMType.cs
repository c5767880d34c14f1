/*
 * Lists the bill-of-materials kinds, each with the text shown for it, and Visibility = false marks
 * the kinds the settings leave out. ConfigurationModel starts its BOMtype at MultiLevelBOM.
 */
namespace SelsaRix.ConfigurationStore.Enums
{
    /// <summary>
    /// Members have no explicit values, so each number follows declaration order and inserting a
    /// member shifts all later ones. XmlSerializer writes these by name, so renaming a member
    /// breaks files that saved the old name.
    /// </summary>
    public enum EBOMType
    {
        /// <summary>
        /// Only PartList, SingleLevelBOM and MultiLevelBOM lack Visibility = false.
        /// </summary>
        [Display(DisplayName = "Part list")] PartList,
        [Display(DisplayName = "Single level BOM")] SingleLevelBOM,
        [Display(DisplayName = "Multi level BOM")] MultiLevelBOM,
        /// <summary>
        /// PartCatalog, ItemToCatalog and Catalog all show as "Catalog", so the display text alone
        /// cannot map back to one member.
        /// </summary>
        [Display(DisplayName = "Catalog", Visibility = false)] PartCatalog,
        [Display(DisplayName = "Catalog", Visibility = false)] ItemToCatalog,
        [Display(DisplayName = "CustomObject", Visibility = false)] CustomObject,
        // The names that the serializer (208) and the web-service utilities (290) use; not offered
        // in the settings.
        [Display(DisplayName = "EBOM", Visibility = false)] EBOM,
        [Display(DisplayName = "EBOM single level", Visibility = false)] EBOM_SingleLevel,
        [Display(DisplayName = "EBOM multi level", Visibility = false)] EBOM_MultiLevel,
        [Display(DisplayName = "EBOM inventory", Visibility = false)] EBOM_Inventory,
        [Display(DisplayName = "EBOM inventory document", Visibility = false)] EBOM_InventoryDocument,
        [Display(DisplayName = "Configuration", Visibility = false)] Configuration,
        [Display(DisplayName = "Configuration with parts", Visibility = false)] ConfigurationWithParts,
        [Display(DisplayName = "Item", Visibility = false)] Item,
        [Display(DisplayName = "Parts", Visibility = false)] PARTS,
        [Display(DisplayName = "Inventory", Visibility = false)] INVENTORY,
        [Display(DisplayName = "Folder", Visibility = false)] FOLDER,
        /// <summary>
        /// MULTILEVEL and MultiLevel differ only in case and share the text "Multi level", so
        /// neither case-insensitive name matching nor the display text tells them apart.
        /// </summary>
        [Display(DisplayName = "Multi level", Visibility = false)] MULTILEVEL,
        // The names that the importer and dashboard (269) use; not offered in the settings.
        [Display(DisplayName = "Catalog", Visibility = false)] Catalog,
        [Display(DisplayName = "Simulation catalog", Visibility = false)] SimulationCatalog,
        [Display(DisplayName = "Purchased", Visibility = false)] Purchased,
        [Display(DisplayName = "BOM document", Visibility = false)] BOMDocument,
        // The names that the Melnotro add-in (224) uses; not offered in the settings.
        [Display(DisplayName = "CAD catalog", Visibility = false)] CAD,
        [Display(DisplayName = "Mechanical BOM", Visibility = false)] MechanicalBOM,
        [Display(DisplayName = "All", Visibility = false)] All,
        [Display(DisplayName = "Base", Visibility = false)] Base,
        [Display(DisplayName = "Top", Visibility = false)] Top,
        [Display(DisplayName = "Combined", Visibility = false)] Combined,
        [Display(DisplayName = "Merged", Visibility = false)] Merged,
        [Display(DisplayName = "Multi level", Visibility = false)] MultiLevel
    }
}
