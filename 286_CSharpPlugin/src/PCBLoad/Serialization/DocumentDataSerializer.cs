/*
 * Stores DocumentData as indented JSON in a zip entry named docdata.json and reads it back from
 * that entry.
 */
using Newtonsoft.Json;
using System.IO;
using System.IO.Compression;

namespace CSharpPlugin.PCBLoad.Serialization
{
    public class DocumentDataSerializer
    {
        public static string FileName
        {
            get { return "docdata.json"; }
        }

        public static void Serialize(DocumentData documentData, ZipArchive archive)
        {
            // The entry uses the Fastest compression level; disposing the writer flushes the JSON
            // into the entry.
            var configFile = archive.CreateEntry(FileName, CompressionLevel.Fastest);

            using (var configStreamWriter = new StreamWriter(configFile.Open()))
            {
                configStreamWriter.Write(JsonConvert.SerializeObject(documentData, Formatting.Indented));
            }
        }

        /// <summary>
        /// The caller finds the entry by FileName and passes it in; its whole text is read before
        /// deserializing.
        /// </summary>
        public static DocumentData Deserialize(ZipArchiveEntry archiveEntry)
        {
            using (var configStreamReader = new StreamReader(archiveEntry.Open()))
            {
                return JsonConvert.DeserializeObject<DocumentData>(configStreamReader.ReadToEnd());
            }
        }
    }
}
