using System;
using System.Xml;

namespace Melnotro.Infrastructure.Extensions
{
    /// <summary>
    /// Reading child elements and optional attributes (the layer stack manager's serializers and
    /// layer schema).
    /// </summary>
    public static class XmlReaderExtensions
    {
        /// <summary>
        /// Runs <paramref name="elementAction"/> for each child element of the element the reader
        /// is on; the action reads its whole element. Leaves the reader after the parent.
        /// </summary>
        public static void ReadChildElements(this XmlReader reader, Action elementAction)
        {
            reader.MoveToContent();
            if (!reader.IsEmptyElement)
            {
                reader.ReadStartElement();
                reader.MoveToContent();
                while (reader.NodeType == XmlNodeType.Element)
                {
                    elementAction();
                    reader.MoveToContent();
                }
            }

            reader.Read();
        }

        /// <summary>The attribute's value parsed; <paramref name="defaultValue"/> when it is missing or empty.</summary>
        public static T ReadOptionalAttribute<T>(this XmlReader reader, string attributeName, Func<string, T> parser, T defaultValue = default)
        {
            var value = reader.GetAttribute(attributeName);
            return string.IsNullOrEmpty(value) ? defaultValue : parser(value);
        }
    }
}
