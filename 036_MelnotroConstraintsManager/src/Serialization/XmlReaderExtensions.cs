using System;
using System.Xml;

namespace Melnotro.ConstraintsManager.Serialization
{
    /// <summary>
    /// Extension methods for XmlReader to simplify reading child elements and optional attributes
    /// </summary>
    public static class XmlReaderExtensions
    {
        /// <summary>
        /// Reads all child elements at the current level, invoking elementAction for each.
        /// The action is responsible for processing the child element content and advancing the reader.
        /// Handles XML declaration, root element, and empty element cases.
        /// </summary>
        /// <param name="reader">The XML reader</param>
        /// <param name="elementAction">Action to invoke for each child element. Should read the element and its content.</param>
        public static void ReadChildElements(this XmlReader reader, Action elementAction)
        {
            // This skips the declaration, whitespace and comments so the reader sits on the parent
            // element.
            reader.MoveToContent();

            // An empty element such as <X/> has no end tag, so ReadStartElement must not run for
            // it.
            if (!reader.IsEmptyElement)
            {
                reader.ReadStartElement();
                reader.MoveToContent();

                // The loop stops at the parent's end tag or at any non-element content.
                // elementAction must move past its whole element, or this loop never ends.
                while (reader.NodeType == XmlNodeType.Element)
                {
                    elementAction();
                    reader.MoveToContent();
                }
            }

            // This consumes the parent's end tag, or the empty element itself, leaving the reader
            // on the following node.
            reader.Read();
        }

        /// <summary>
        /// Reads an optional attribute value with a default value if missing or empty.
        /// </summary>
        /// <typeparam name="T">The type to parse to</typeparam>
        /// <param name="reader">The XML reader</param>
        /// <param name="attributeName">The attribute name to read</param>
        /// <param name="parser">Function to parse the string value to type T</param>
        /// <param name="defaultValue">Default value if attribute is missing or empty</param>
        /// <returns>The parsed value or the default value</returns>
        public static T ReadOptionalAttribute<T>(this XmlReader reader, string attributeName, Func<string, T> parser, T defaultValue = default)
        {
            // GetAttribute returns null when the attribute is absent.
            var value = reader.GetAttribute(attributeName);
            // Both a missing and an empty attribute give defaultValue, so an empty impedance id
            // reads back as the default. Parser exceptions are not caught.
            return string.IsNullOrEmpty(value) ? defaultValue : parser(value);
        }
    }
}
