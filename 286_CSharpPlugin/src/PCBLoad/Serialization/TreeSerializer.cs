/*
 * Saves the document tree as indented JSON in a zip entry named tree.treejson at the archive root,
 * and reads a tree back from an entry the caller supplies.
 */
using System.IO;
using System.IO.Compression;
using Newtonsoft.Json;

namespace CSharpPlugin.PCBLoad.Serialization
{
    internal class TreeSerializer
    {
        public static string FileName { get; } = "tree.treejson";

        //***********************************************************************
        //**************************   S e r i a l i z e   **********************
        //***********************************************************************
        public static void Serialize(DocumentTreeNode tree, ZipArchive archive)
        {
            ZipArchiveEntry viewEntry = archive.CreateEntry(FileName, CompressionLevel.Fastest);
            // Disposing the writer flushes the JSON into the entry and closes the entry stream
            // before the caller adds further entries.
            using (var stream = new StreamWriter(viewEntry.Open()))
            {
                string jsonString = JsonConvert.SerializeObject(tree, Formatting.Indented);
                stream.Write(jsonString);
            }
        }

        public static DocumentTreeNode? Deserialize(ZipArchive archive, ZipArchiveEntry archiveEntry)
        {
            // Json.NET builds the tree from the whole entry text. The result is null when the text
            // is the JSON literal null, and malformed JSON throws.
            using (var stream = new StreamReader(archiveEntry.Open()))
            {
                string jsonText = stream.ReadToEnd();
                return JsonConvert.DeserializeObject<DocumentTreeNode>(jsonText);
            }
        }
    }
}
