/*
 * Pairs a ViewMode, written by enum member name, with a filter string, both as XML attributes.
 */
using System.Xml.Serialization;

namespace Melnotro.SystemBOM.DataModel
{
    [Serializable]
    public sealed class FilterViewDto
    {
        [XmlAttribute(AttributeName = "ViewMode")]
        public ViewMode ViewMode { get; set; }

        [XmlAttribute(AttributeName = "Filter")]
        public string Filter { get; set; }
    }
}
