/*
 * Saves document settings as indented JSON in a zip entry named settings.json at the archive root,
 * and reads them back from an entry the caller has found.
 */
using System.IO;
using System.IO.Compression;
using Newtonsoft.Json;

namespace CSharpPlugin.PCBLoad.Serialization
{
    internal class DocumentSettingsSerializer
    {
        //***********************************************************************
        //**************************   S e r i a l i z e   **********************
        //***********************************************************************
        public static string FileName { get; } = "settings.json";
        public static void Serialize(DocumentSettings settings, ZipArchive archive)
        {
            ZipArchiveEntry viewEntry = archive.CreateEntry(FileName, CompressionLevel.Fastest);
            // Disposing the writer flushes the JSON into the entry and closes the entry stream
            // before the caller adds any further entries.
            using (var stream = new StreamWriter(viewEntry.Open()))
            {
                string jsonString = JsonConvert.SerializeObject(settings, Formatting.Indented);
                stream.Write(jsonString);
            }
        }
        public static DocumentSettings Deserialize(ZipArchive archive, ZipArchiveEntry archiveEntry)
        {
            // The entry is read to the end as text and handed to Json.NET, which throws on
            // malformed JSON.
            using (var stream = new StreamReader(archiveEntry.Open()))
            {
                string jsonText = stream.ReadToEnd();
                return JsonConvert.DeserializeObject<DocumentSettings>(jsonText);
            }
        }
    }
}
