/*
 * Stores a provider id and a lifecycle id as attributes of a LIFECYCLE item in a manufacturer's
 * LIFECYCLES array.
 */
using System.Xml.Serialization;

namespace Melnotro.SystemBOM.DataModel
{
    [Serializable]
    public sealed class LifecycleDto
    {
        [XmlAttribute(AttributeName = "ProviderId")]
        public string ProviderId { get; set; }

        [XmlAttribute(AttributeName = "LifecycleId")]
        public string LifecycleId { get; set; }
    }
}
