using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Melnotro.SystemBOM.DataModel
{
    /// <summary>
    /// Binary-compliant means contract used for X2.Schematic.VariantColumn compatibility.
    /// Do not:
    /// - change element and attribute names
    /// - change attribute and 1st level element order
    /// - remove any attribute or elements
    /// Do:
    /// - add extra attribute at any place but always above the XmlArray element
    /// - add extra elements at the end (2nd and greater level elements within element may be modified without particular order)
    /// </summary>
    [Serializable]
    public sealed class RowDto : IXmlSerializable
    {
        /// <summary>
        /// Created once, because building an XmlSerializer is costly and it is reused for every
        /// manufacturer.
        /// </summary>
        private static readonly XmlSerializer ManufacturerSerializer = new XmlSerializer(typeof(ManufacturerDataDto));

        /// <summary>
        /// Keys are case-insensitive, so attributes that differ only by case collapse into one
        /// entry and the last one read wins.
        /// </summary>
        public Dictionary<string, string> Parameters { get; set; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        [XmlArray(ElementName = ElementName.Manufacturers)]
        [XmlArrayItem(ElementName = ElementName.ManufacturerData)]
        public ManufacturerDataDto[] Manufacturers { get; set; }

        #region IXmlSerializable Members

        public XmlSchema? GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // Every row attribute becomes a parameter, so a row has no fixed set of columns.
            if (reader.MoveToFirstAttribute())
            {
                do
                {
                    Parameters[reader.Name] = reader.Value;
                } while (reader.MoveToNextAttribute());
            }

            reader.MoveToElement();   // Moves the reader back to the element node.

            // Only MANUFACTURERS is handled; other child elements are passed over.
            reader.ReadContent(elementName =>
            {
                switch (elementName)
                {
                    case ElementName.Manufacturers:
                        // ToArray is needed because ReadCollection is lazy and must run while the
                        // reader is still at this element.
                        Manufacturers = reader.ReadCollection<ManufacturerDataDto>(ElementName.ManufacturerData, ManufacturerSerializer).ToArray();
                        break;
                }
            });
        }

        public void WriteXml(XmlWriter writer)
        {
            // Parameters are written in dictionary order, and keys must be valid XML names or the
            // write fails.
            foreach (KeyValuePair<string, string> kvp in Parameters)
            {
                writer.WriteAttributeString(kvp.Key, kvp.Value);
            }
            // A null or empty list writes nothing, and reading this back leaves Manufacturers
            // null.
            if (Manufacturers is { Length: > 0 })
            {
                writer.WriteStartElement(ElementName.Manufacturers);
                foreach (ManufacturerDataDto manufacturer in Manufacturers)
                {
                    ManufacturerSerializer.Serialize(writer, manufacturer);
                }
                writer.WriteEndElement();
            }
        }

        #endregion
    }
}
