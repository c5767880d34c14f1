/*
 * Adds nothing to ConfigurationModel and keeps the base control flags and defaults under the
 * shared XML root.
 */
using System.Xml.Serialization;

namespace SelsaRix.ConfigurationStore.Models
{
    [XmlRoot("BoMImportConfiguration", IsNullable = false)]
    public class ConfigurationModelFusion360 : ConfigurationModel
    {
        public ConfigurationModelFusion360()
        {
        }
    }
}
