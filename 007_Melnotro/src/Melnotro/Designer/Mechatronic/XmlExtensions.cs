using System.Xml;
using System.Xml.Linq;

namespace Melnotro.Designer.Mechatronic
{
    /// <summary>
    /// Conversions between the two XML object models, for the IDX history records the serialization
    /// service hands to and takes from the exchange file.
    /// </summary>
    internal static class XmlExtensions
    {
        public static XmlElement ToXmlElement(this XElement element)
        {
            var document = new XmlDocument();
            using (var reader = element.CreateReader())
            {
                document.Load(reader);
            }
            return document.DocumentElement;
        }

        public static XElement ToXElement(this XmlElement element)
        {
            return XElement.Load(new XmlNodeReader(element));
        }
    }
}
