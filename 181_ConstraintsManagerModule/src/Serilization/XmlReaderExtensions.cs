/*
 * Extension helpers for XmlReader: one visits each child element through a callback, the other
 * parses an optional attribute with a fallback.
 */
using System;
using System.Xml;

namespace ConstraintsManager.Module.Serilization;

public static class XmlReaderExtensions
{
    public static void ReadChildElements(this XmlReader reader, Action elementAction)
    {
        reader.MoveToContent();
        if (!reader.IsEmptyElement)
        {
            reader.ReadStartElement();
            reader.MoveToContent();
            // The callback must consume its whole child element, or this loop sees the same
            // element forever.
            while (reader.NodeType == XmlNodeType.Element)
            {
                elementAction.Invoke();
                reader.MoveToContent();
            }
        }

        // Reads past the end tag, or past the self-closing element itself.
        reader.Read();
    }

    public static T ReadOptionalAttribute<T>(this XmlReader reader, string attributeName, Func<string, T> parser, T defaultValue = default)
    {
        string stringValue = reader.GetAttribute(attributeName);
        if (string.IsNullOrEmpty(stringValue))
        {
            return defaultValue;
        }

        return parser(stringValue);
    }
}
