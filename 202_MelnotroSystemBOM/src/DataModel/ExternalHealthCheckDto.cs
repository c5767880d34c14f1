/*
 * Stores one health check's Id and on/off flag as attributes of an EXTERNALHEALTHCHECK item in
 * SystemBomDto.
 */
using System.Xml.Serialization;

namespace Melnotro.SystemBOM.DataModel
{
    [Serializable]
    public class ExternalHealthCheckDto
    {
        [XmlAttribute(AttributeName = "Id")]
        public string Id { get; set; }

        [XmlAttribute(AttributeName = "Enabled")]
        public bool Enabled { get; set; }
    }
}
