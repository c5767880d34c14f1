/*
 * Shows the cloud configuration, default catalog, categories, STEP model sending and drawing
 * sending controls, and adds one flag the base lacks.
 */
using SelsaRix.ConfigurationStore;
using System.Xml.Serialization;
using SelsaRix.ConfigurationStore.Enums;

namespace SelsaRix.ConfigurationStore.Models
{
    [XmlRoot("BoMImportConfiguration", IsNullable = false)]
    [ConfigurationControlVisibility(ConfigurationControls.CloudConfiguration, true)]
    [ConfigurationControlVisibility(ConfigurationControls.DefaultCatalog, true)]
    [ConfigurationControlVisibility(ConfigurationControls.UseCategories, true)]
    [ConfigurationControlVisibility(ConfigurationControls.SendStepModelToCloud, true)]
    [ConfigurationControlVisibility(ConfigurationControls.SendDrawingToCloud, true)]
    public class ConfigurationModelSolidEdge : ConfigurationModel
    {
        public ConfigurationModelSolidEdge()
        {
        }

        /// <summary>
        /// Plain auto-property that defaults to false, is serialized, and raises no
        /// PropertyChanged.
        /// </summary>
        public bool ExtractDisplayConfigurations { get; set; }
    }
}
