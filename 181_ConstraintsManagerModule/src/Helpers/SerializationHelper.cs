/*
 * String helpers for XML payloads: trimming leading text and checking the root element name.
 */
using System.IO;
using System.Text;
using System.Xml;

namespace ConstraintsManager.Module.Helpers;

internal static class SerializationHelper
{
    public static string RemoveUtf8Bom(string inputData)
    {
        // Find first XML element marker ('<') and drop everything before it (BOM/whitespace).
        int index = inputData.IndexOf('<');
        // Index -1 (no '<') or 0 returns the input as is; for example, a BOM followed by '<a/>'
        // gives index 1 and the result '<a/>'.
        return index <= 0 ? inputData : inputData.Substring(index);
    }

    public static bool ContainsXmlHeader(this string inputData, string header)
    {
        try
        {
            using MemoryStream ms = new(Encoding.UTF8.GetBytes(inputData));
            using XmlReader reader = XmlReader.Create(ms);
            reader.MoveToContent();

            // Matches the root local name case-insensitively; malformed XML gives false.
            return string.Equals(reader.LocalName, header, StringComparison.OrdinalIgnoreCase);
        }
        catch
        {
            return false;
        }
    }
}
