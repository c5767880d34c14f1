/*
 * Hides the BOM type control, which the base shows, and repeats the base's hidden setting for the
 * BOM template. It adds no settings.
 */
using SelsaRix.ConfigurationStore;
using System.Xml.Serialization;

namespace SelsaRix.ConfigurationStore.Models
{
    [XmlRoot("BoMImportConfiguration", IsNullable = false)]
    [ConfigurationControlVisibility(ConfigurationControls.BOMtype, false)]
    [ConfigurationControlVisibility(ConfigurationControls.BOMTemplate, false)]
    public class ConfigurationModelSolidWorksPDM : ConfigurationModel
    {
        public ConfigurationModelSolidWorksPDM()
        {
        }
    }
}
