/*
 * Adds nothing to ConfigurationModel; its constructor only lets XmlSerializer create this type
 * under the shared root.
 */
using System.Xml.Serialization;
using SelsaRix.ConfigurationStore.Enums;

namespace SelsaRix.ConfigurationStore.Models
{
    [XmlRoot("BoMImportConfiguration", IsNullable = false)]
    public class ConfigurationModelKeyCreator : ConfigurationModel
    {
        public ConfigurationModelKeyCreator()
        {
        }
    }
}
