/*
 * Marks visible many of the cloud, catalog, template, weldment, part-number, export, ordering and
 * highlighting controls, while Viewer3D and WeldmentLength stay hidden as in the base. It adds
 * VaultHost, VaultLogin, VaultPassword and several export flags, all as plain auto-properties, so
 * none of them raises PropertyChanged. It relies on the implicit parameterless constructor for
 * XmlSerializer.
 */
using System.Xml.Serialization;
using SelsaRix.ConfigurationStore;
using SelsaRix.ConfigurationStore.Enums;

namespace SelsaRix.ConfigurationStore.Models
{
    [XmlRoot("BoMImportConfiguration", IsNullable = false)]
    [ConfigurationControlVisibility(ConfigurationControls.CloudConfiguration, true)]
    [ConfigurationControlVisibility(ConfigurationControls.BOMTemplate, true)]
    [ConfigurationControlVisibility(ConfigurationControls.SendDrawingToCloud, true)]
    [ConfigurationControlVisibility(ConfigurationControls.Viewer3D, false)]
    [ConfigurationControlVisibility(ConfigurationControls.DefaultCatalog, true)]
    [ConfigurationControlVisibility(ConfigurationControls.GroupAllConfigurations, true)]
    [ConfigurationControlVisibility(ConfigurationControls.IncludeWeldment, true)]
    [ConfigurationControlVisibility(ConfigurationControls.SavePartOption, true)]
    [ConfigurationControlVisibility(ConfigurationControls.UseCategories, true)]
    [ConfigurationControlVisibility(ConfigurationControls.SendDXFDrawingToCloud, true)]
    [ConfigurationControlVisibility(ConfigurationControls.SendStepModelToCloud, true)]
    [ConfigurationControlVisibility(ConfigurationControls.IncluceImportExportButtons, true)]
    [ConfigurationControlVisibility(ConfigurationControls.UpdatePropertiesEnabled, true)]
    [ConfigurationControlVisibility(ConfigurationControls.SendDrwDrawings, true)]
    [ConfigurationControlVisibility(ConfigurationControls.PartNumberSelector, true)]
    [ConfigurationControlVisibility(ConfigurationControls.AllowStepAssembliesExport, true)]
    [ConfigurationControlVisibility(ConfigurationControls.FlattenSheetmetalPartsOnExport, true)]
    [ConfigurationControlVisibility(ConfigurationControls.BomOrdering, true)]
    [ConfigurationControlVisibility(ConfigurationControls.EnableCrossHighlighting, true)]
    [ConfigurationControlVisibility(ConfigurationControls.WeldmentLength, false)]
    public class ConfigurationModelSolidWorksAddIn : ConfigurationModel
    {
        // The three Vault values are serialized with the rest of the settings and start null.
        public string VaultHost { get; set; }
        public string VaultLogin { get; set; }
        public string VaultPassword { get; set; }
        // GeneratePdfBackground, ForceGenerateThumbnails, ReturnWeldmentSegmentLenght and
        // DisableSaveAsIntercept start false and are written to XML under their property names.
        public bool GeneratePdfBackground { get; set; }
        public bool ForceGenerateThumbnails { get; set; }
        // Starts true, so a file lacking this element loads as true.
        public bool SendItemsInOrder { get; set; } = true;
        public bool ReturnWeldmentSegmentLenght { get; set; }
        public bool DisableSaveAsIntercept { get; set; }
    }
}
