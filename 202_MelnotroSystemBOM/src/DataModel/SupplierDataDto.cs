/*
 * Holds one supplier offer for a manufacturer part, written as attributes of a SUPPLIERDATA item
 * in ManufacturerDataDto's SUPPLIERS array. It covers the part number, stock, update time, link,
 * order quantity, prices, currency, packaging, type and provider.
 */
using System.Xml.Serialization;

namespace Melnotro.SystemBOM.DataModel
{
    [Serializable]
    public sealed class SupplierDataDto
    {
        [XmlAttribute(AttributeName = "Name")]
        public string Name { get; set; }

        [XmlAttribute(AttributeName = "SPN")]
        public string Spn { get; set; }

        [XmlAttribute(AttributeName = "Pinned")]
        public bool Pinned { get; set; }

        [XmlAttribute(AttributeName = "Priority")]
        public uint Priority { get; set; }

        /// <summary>
        /// The name follows the XmlSerializer convention in which a bool named after a member plus
        /// Specified decides whether that member is written. Here it also carries its own
        /// attribute.
        /// </summary>
        [XmlAttribute(AttributeName = "StockSpecified")]
        public bool StockSpecified { get; set; }

        [XmlAttribute(AttributeName = "Stock")]
        public int Stock { get; set; }

        [XmlAttribute(AttributeName = "LastUpdateSpecified")]
        public bool LastUpdateSpecified { get; set; }

        /// <summary>
        /// XmlSerializer writes DateTime in the xs:dateTime text form.
        /// </summary>
        [XmlAttribute(AttributeName = "LastUpdate")]
        public DateTime LastUpdate { get; set; }

        [XmlAttribute(AttributeName = "SupplierURL")]
        public string SupplierUrl { get; set; }

        [XmlAttribute(AttributeName = "OrderQuantity")]
        public int OrderQuantity { get; set; }

        [XmlAttribute(AttributeName = "UnitPrice")]
        public double UnitPrice { get; set; }

        [XmlAttribute(AttributeName = "OrderPrice")]
        public double OrderPrice { get; set; }

        [XmlAttribute(AttributeName = "Currency")]
        public string Currency { get; set; }

        [XmlAttribute(AttributeName = "Packaging")]
        public string Packaging { get; set; }

        [XmlAttribute(AttributeName = "Type")]
        public string Type { get; set; }

        [XmlAttribute(AttributeName = "ProviderName")]
        public string ProviderName { get; set; }

        /// <summary>
        /// Kept as a plain string, so reading enforces no GUID format.
        /// </summary>
        [XmlAttribute(AttributeName = "ProviderGuid")]
        public string ProviderGuid { get; set; }
    }
}
