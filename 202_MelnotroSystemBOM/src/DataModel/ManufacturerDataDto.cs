/*
 * Describes one manufacturer solution of a BOM row: part identity attributes, lifecycle status,
 * links and packaging. Nested under it are supplier offers, extra parameters and lifecycle
 * entries.
 */
using System.Xml.Serialization;

namespace Melnotro.SystemBOM.DataModel
{
    /// <summary>
    /// RowDto serializes each manufacturer with its own XmlSerializer and reads back the subtrees
    /// it finds under the MANUFACTURERDATA name, so the XmlRoot name matters. Without it the root
    /// would be named ManufacturerDataDto and the two would not match. ReadCollection skips
    /// MANUFACTURERDATA elements that have no attributes.
    /// </summary>
    [Serializable]
    [XmlRoot(ElementName = ElementName.ManufacturerData)]
    public sealed class ManufacturerDataDto
    {
        [XmlAttribute(AttributeName = "Name")]
        public string Name { get; set; }

        [XmlAttribute(AttributeName = "Description")]
        public string Description { get; set; }

        [XmlAttribute(AttributeName = "AlnevioId")]
        public string AlnevioId { get; set; }

        [XmlAttribute(AttributeName = "MPN")]
        public string Mpn { get; set; }

        [XmlAttribute(AttributeName = "Rank")]
        public uint Rank { get; set; }

        /// <summary>
        /// Written as the LifecycleStatusId member name.
        /// </summary>
        [XmlAttribute(AttributeName = "LifecycleStatus")]
        public LifecycleStatusId LifecycleStatus { get; set; }

        [XmlAttribute(AttributeName = "ManufacturerURL")]
        public string ManufacturerUrl { get; set; }

        [XmlAttribute(AttributeName = "PhotoURL")]
        public string PhotoUrl { get; set; }

        [XmlAttribute(AttributeName = "Packaging")]
        public string Packaging { get; set; }

        [XmlArray(ElementName = ElementName.Suppliers)]
        [XmlArrayItem(ElementName = ElementName.SupplierData)]
        public SupplierDataDto[] Suppliers { get; set; }

        [XmlArray(ElementName = ElementName.ExtraParameters)]
        [XmlArrayItem(ElementName = ElementName.ExtraParameter)]
        public ExtraParameterDto[] ExtraParameters { get; set; }

        [XmlArray(ElementName = ElementName.Lifecycles)]
        [XmlArrayItem(ElementName = ElementName.Lifecycle)]
        public LifecycleDto[] Lifecycles { get; set; }
    }
}
