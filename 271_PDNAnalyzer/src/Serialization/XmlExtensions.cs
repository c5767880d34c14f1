/*
 * Supplies XmlReader and XmlWriter helpers for the serializers. On the reading side,
 * ReadChildElements drives a loop over an element's children, and the array reader builds on it.
 * On the writing side, null or empty content is marked with an xsi:nil attribute instead of being
 * left out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace PDNAnalyzer.Serialization
{
    public static class XmlReaderExtensions
    {
        /// <summary>
        /// Calls elementAction once per child element, with the reader positioned on that child.
        /// The action must move the reader past the child, by reading its content or by calling
        /// Skip; otherwise the loop sees the same element again and never ends.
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
            // Consumes the parent's end tag, or the whole self-closing parent when it had no
            // children, so the caller resumes on the next sibling.
            reader.Read();
        }

        /// <summary>
        /// An absent attribute and an empty value both return defaultValue. The parser runs only on
        /// a non-empty value, and any exception it throws propagates.
        /// </summary>
        public static T ReadOptionalAttribute<T>(this XmlReader reader, string attributeName, Func<string, T> parser, T defaultValue = default)
        {
            var attributeValue = reader.GetAttribute(attributeName);
            if (!string.IsNullOrEmpty(attributeValue))
                return parser(attributeValue);
            return defaultValue;
        }

        public static T ReadOptionalAttributeWithNs<T>(this XmlReader reader, string attributeName, string namespaceName, Func<string, T> parser, T defaultValue = default)
        {
            var attributeValue = reader.GetAttribute(attributeName, namespaceName);
            if (!string.IsNullOrEmpty(attributeValue))
                return parser(attributeValue);
            return defaultValue;
        }

        /// <summary>
        /// Reads the type attribute in the XML Schema instance namespace and returns null when it
        /// is absent or empty.
        /// </summary>
        public static string ReadOptionalTypeAttribute(this XmlReader reader)
        {
            return reader.ReadOptionalAttributeWithNs("type", "http://www.w3.org/2001/XMLSchema-instance", s => s, null);
        }

        public static T[] ReadElementsArray<T>(this XmlReader reader, string elementName, Func<XmlReader, T> readFunc)
        {
            var elements = new List<T>();
            reader.ReadChildElements(() =>
            {
                if (reader.LocalName == elementName)
                    elements.Add(readFunc(reader));
                else
                    reader.Skip();
            });
            return elements.ToArray();
        }
    }

    public static class XmlWriterExtensions
    {
        /// <summary>
        /// Writes null or an empty string as an element marked xsi:nil; any other value goes
        /// through WriteValue. For a non-string type, a value such as 0 or false is still written
        /// as text.
        /// </summary>
        public static void WriteElement<T>(this XmlWriter writer, string elementName, T value)
        {
            writer.WriteStartElement(elementName);
            if (value is null || value is string stringValue && string.IsNullOrEmpty(value.ToString()))
                writer.SetNilAttribute();
            else
                writer.WriteValue(value);
            writer.WriteEndElement();
        }

        public static void WriteElement(this XmlWriter writer, string elementName, Action writeAction)
        {
            writer.WriteStartElement(elementName);
            writeAction();
            writer.WriteEndElement();
        }

        public static void WriteElement(this XmlWriter writer, string elementName, string ns, Action writeAction)
        {
            writer.WriteStartElement(elementName, ns);
            writeAction();
            writer.WriteEndElement();
        }

        public static void WriteElementWithNilAttribute(this XmlWriter writer, string elementName)
        {
            writer.WriteStartElement(elementName);
            writer.SetNilAttribute();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Marks the element xsi:nil when values is null or has no items. ReadElementsArray reads
        /// such an element back as an empty array, so a null list comes back as empty.
        /// </summary>
        public static void WriteElementsArray<T>(this XmlWriter writer, string elementName, IEnumerable<T> values, Action<XmlWriter, T> writeAction)
        {
            writer.WriteStartElement(elementName);
            if (values == null || !values.Any())
                writer.SetNilAttribute();
            else
                foreach (var value in values)
                {
                    writeAction(writer, value);
                }

            writer.WriteEndElement();
        }

        public static void SetNilAttribute(this XmlWriter writer)
        {
            writer.WriteAttributeString("nil", "http://www.w3.org/2001/XMLSchema-instance", "true");
        }
    }
}
