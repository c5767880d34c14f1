/*
 * Names one sort column and its SortDirection, both stored as XML attributes, the direction by
 * enum member name.
 */
using System.Xml.Serialization;

namespace Melnotro.SystemBOM.DataModel
{
    [Serializable]
    public sealed class SortColumnDto
    {
        [XmlAttribute(AttributeName = "Name")]
        public string Name { get; set; }

        [XmlAttribute(AttributeName = "SortDirection")]
        public SortDirection SortDirection { get; set; }
    }
}
