/*
 * Adds no settings; its only change from ConfigurationModel is showing the BOM template control,
 * which the base hides.
 */
using System.Xml.Serialization;
using SelsaRix.ConfigurationStore;

namespace SelsaRix.ConfigurationStore.Models
{
    [XmlRoot("BoMImportConfiguration", IsNullable = false)]
    [ConfigurationControlVisibility(ConfigurationControls.BOMTemplate, true)]
    public class ConfigurationModelSolidWorksShell : ConfigurationModel
    {
        public ConfigurationModelSolidWorksShell()
        {
        }
    }
}
