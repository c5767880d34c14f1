/*
 * Saves the view configuration as indented JSON in a zip entry named view.configjson at the
 * archive root, and reads one back from an entry the caller supplies.
 */
using System.IO;
using System.IO.Compression;
using CSharpPlugin.Utils;
using Newtonsoft.Json;

namespace CSharpPlugin.PCBLoad.Serialization
{
    internal class ViewConfigSerializer
    {
        public static string FileName { get; } = "view.configjson";

        //***********************************************************************
        //**************************   S e r i a l i z e   **********************
        //***********************************************************************
        public static void Serialize(ViewConfiguration viewConfig, ZipArchive archive)
        {
            ZipArchiveEntry viewEntry = archive.CreateEntry(FileName, CompressionLevel.Fastest);
            // Disposing the writer flushes the JSON into the entry and closes the entry stream
            // before the caller adds further entries.
            using (var stream = new StreamWriter(viewEntry.Open()))
            {
                string jsonString = JsonConvert.SerializeObject(viewConfig, Formatting.Indented);
                stream.Write(jsonString);
            }
        }

        public static ViewConfiguration? Deserialize(ZipArchive archive, ZipArchiveEntry archiveEntry)
        {
            // The entry is read to the end as text before parsing. Malformed JSON makes Json.NET
            // throw, and the JSON literal null yields null.
            using (var stream = new StreamReader(archiveEntry.Open()))
            {
                string jsonText = stream.ReadToEnd();
                return JsonConvert.DeserializeObject<ViewConfiguration>(jsonText);
            }
        }
    }
}
