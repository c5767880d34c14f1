/*
 * Stores one extra parameter as attributes of an EXTRAPARAMETER item in a manufacturer's list.
 * Status is written as an ExtraParameterValueStatus member name.
 */
using System.Xml.Serialization;

namespace Melnotro.SystemBOM.DataModel
{
    [Serializable]
    public sealed class ExtraParameterDto
    {
        [XmlAttribute(AttributeName = "Id")]
        public string Id { get; set; }

        [XmlAttribute(AttributeName = "Value")]
        public string Value { get; set; }

        [XmlAttribute(AttributeName = "Status")]
        public ExtraParameterValueStatus Status { get; set; }

        [XmlAttribute(AttributeName = "ProviderId")]
        public string ProviderId { get; set; }
    }
}
