/*
 * Names the settings controls that the configuration models mark visible or hidden; each model
 * passes one member and a flag to a ConfigurationControlVisibility attribute.
 */
namespace SelsaRix.ConfigurationStore
{
    /// <summary>
    /// Members have no explicit values, so each number is the member's position, and inserting a
    /// member shifts every later number.
    /// </summary>
    public enum ConfigurationControls
    {
        CloudConfiguration,
        BOMtype,
        SendImages,
        BOMTemplate,
        SendDrawingToCloud,
        SendDXFDrawingToCloud,
        Viewer3D,
        DefaultCatalog,
        GroupAllConfigurations,
        IncludeWeldment,
        SavePartOption,
        UseCategories,
        UseDefaultCatalogMapping,
        ViewsGeneration,
        SendStepModelToCloud,
        PartNumberSelector,
        IncluceImportExportButtons,
        GeneratePartNumberForAssyStructure,
        RecurseIntoAllSubAssemblies,
        CreateNewPartNumbers,
        SendSTLModelToCloud,
        UpdatePropertiesEnabled,
        SendDrwDrawings,
        AllowStepAssembliesExport,
        FlattenSheetmetalPartsOnExport,
        BomOrdering,
        EnableCrossHighlighting,
        WeldmentLength,
        SendBomItemNumber,
    }
}
