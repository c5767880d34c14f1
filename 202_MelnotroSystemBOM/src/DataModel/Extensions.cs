using System.Xml;
using System.Xml.Serialization;

namespace Melnotro.SystemBOM.DataModel
{
    internal static class Extensions
    {
        /// <returns>
        /// <see langword="true"/> if the element was not empty and its content was read
        /// </returns>
        public static bool ReadContent(this XmlReader reader, Action<string>? onElementRead)
        {
            // If the element is empty, read the next element, since this function ensures that we precede
            // to the next element that we might want to put this container of the next elements into.
            if (reader.IsEmptyElement)
            {
                // An empty element has no end tag, so this single Read moves past it to the next
                // node, the same position a non-empty element ends at.
                reader.Read();
                return false;
            }

            // Name and depth are taken before reading on, so only the matching end tag at this
            // depth closes the loop and nested elements with the same name are skipped.
            string containerElementName = reader.Name;
            int depth = reader.Depth;
            bool done = false;

            reader.MoveToContent();

            // The callback may itself advance the reader, for example by reading a whole
            // collection, so an end tag can be consumed inside it.
            while (reader.Read() && !done)
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        // Called for every descendant element, not only for direct children; the
                        // callback picks which names to handle.
                        onElementRead?.Invoke(reader.Name);
                        break;
                    case XmlNodeType.EndElement:
                        if (reader.Depth == depth && reader.Name == containerElementName) done = true;
                        break;
                }
            }

            return true;
        }

        /// <summary>
        /// Reads the collection of items from the reader.
        /// </summary>
        /// <typeparam name="T">the type of the items</typeparam>
        /// <param name="reader">the reader used for reading</param>
        /// <param name="itemElementName">the element name for items of this collection</param>
        /// <param name="itemSerializer">the serializer used for each item</param>
        public static IEnumerable<T> ReadCollection<T>(this XmlReader reader, string itemElementName, XmlSerializer itemSerializer)
        {
            if (!reader.IsEmptyElement && reader.ReadToDescendant(itemElementName))
            {
                do
                {
                    // Items without attributes are skipped and are not deserialized.
                    if (reader.HasAttributes)
                    {
                        // A subtree reader keeps the item serializer from reading past this item's
                        // end tag.
                        using (XmlReader itemReader = reader.ReadSubtree())
                        {
                            yield return (T)itemSerializer.Deserialize(itemReader)!;
                        }
                    }
                } while (reader.ReadToNextSibling(itemElementName));
            }
        }
    }
}
