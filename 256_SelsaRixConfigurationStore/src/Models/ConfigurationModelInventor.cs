/*
 * Reuses every ConfigurationModel setting and changes only which controls show. It marks cloud
 * configuration, default catalog, BOM template, drawing and DXF drawing sending, categories, BOM
 * item number and the import/export buttons visible.
 */
using System.Xml.Serialization;
using SelsaRix.ConfigurationStore;
using SelsaRix.ConfigurationStore.Enums;

namespace SelsaRix.ConfigurationStore.Models
{
    [XmlRoot("BoMImportConfiguration", IsNullable = false)]
    [ConfigurationControlVisibility(ConfigurationControls.CloudConfiguration, true)]
    [ConfigurationControlVisibility(ConfigurationControls.DefaultCatalog, true)]
    [ConfigurationControlVisibility(ConfigurationControls.BOMTemplate, true)]
    [ConfigurationControlVisibility(ConfigurationControls.SendDrawingToCloud, true)]
    [ConfigurationControlVisibility(ConfigurationControls.SendDXFDrawingToCloud, true)]
    [ConfigurationControlVisibility(ConfigurationControls.UseCategories, true)]
    [ConfigurationControlVisibility(ConfigurationControls.SendBomItemNumber, true)]
    [ConfigurationControlVisibility(ConfigurationControls.IncluceImportExportButtons, true)]
    public class ConfigurationModelInventor : ConfigurationModel
    {
        /// <summary>
        /// Empty constructor for XmlSerializer; all defaults come from the base.
        /// </summary>
        public ConfigurationModelInventor() { }
    }
}
