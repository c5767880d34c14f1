/*
 * Writes a document through the serializer registered under "V2.0" or "V2.1". For the zipped
 * format, the XML is wrapped as the single entry of a zip archive. Reading unzips the file when it
 * starts with the zip signature "PK", then tries the V2.1 serializer before V2.0 and uses the
 * first one that accepts the bytes. The async methods only move the same work to the thread pool.
 */
using System.IO;
using System.IO.Compression;
using System.Threading;
using System.Threading.Tasks;
using Autofac.Features.Indexed;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.Serialization;

namespace PDNAnalyzer.Serialization
{
    /// <summary>
    /// Saves and reads an analyzer document file (written from its callers: the repository's
    /// template save and load, the server document's load). A format names the serializer
    /// registered for its version; the zipped format holds that XML as the one entry of a zip
    /// archive. Reading takes whichever registered serializer accepts the file.
    /// </summary>
    public class PDNADocumentHelper : IPDNADocumentHelper
    {
        private readonly IIndex<string, IPDNADocumentSerializer> serializers;

        public PDNADocumentHelper(IIndex<string, IPDNADocumentSerializer> serializers)
        {
            this.serializers = serializers;
        }

        public Task SaveAsync(string fileName, IPDNADocument document, PDNADocumentFormat format, CancellationToken cancellationToken)
        {
            // The token only stops the task from starting; a save already running is not
            // interrupted.
            return Task.Run(() => Save(fileName, document, format), cancellationToken);
        }

        public void Save(string fileName, IPDNADocument document, PDNADocumentFormat format)
        {
            // Any format other than Ver20 selects "V2.1", so the zipped and unzipped V2.1 formats
            // share one serializer.
            var serializer = serializers[format == PDNADocumentFormat.Ver20 ? "V2.0" : "V2.1"];
            using (var file = File.Create(fileName))
            {
                if (format != PDNADocumentFormat.Ver21Zipped)
                {
                    serializer.Serialize(file, document);
                    // Returning inside the using block still disposes the file.
                    return;
                }
                // The entry is named after the file; for example "board.pdna" gives "board.xml".
                // The entry stream is disposed before the archive, and the archive before the
                // file, so the zip directory is written before the file closes.
                using (var archive = new ZipArchive(file, ZipArchiveMode.Create))
                using (var entry = archive.CreateEntry(Path.GetFileNameWithoutExtension(fileName) + ".xml").Open())
                    serializer.Serialize(entry, document);
            }
        }

        public Task ReadAsync(string fileName, IPDNADocument document)
        {
            return Task.Run(() => Read(fileName, document));
        }

        public void Read(string fileName, IPDNADocument document)
        {
            var content = File.ReadAllBytes(fileName);
            if (content.Length > 1 && content[0] == 'P' && content[1] == 'K')
            {
                // Only the first entry is read, whatever its name.
                using (var archive = new ZipArchive(new MemoryStream(content), ZipArchiveMode.Read))
                using (var entry = archive.Entries[0].Open())
                using (var unpacked = new MemoryStream())
                {
                    entry.CopyTo(unpacked);
                    content = unpacked.ToArray();
                }
            }
            foreach (var key in new[] { "V2.1", "V2.0" })
            {
                var serializer = serializers[key];
                // Each check and the final read get a fresh stream over the same bytes, so a check
                // that consumes its stream cannot affect the next step.
                if (!Accepts(serializer, new MemoryStream(content)))
                    continue;
                serializer.Deserialize(new MemoryStream(content), document);
                return;
            }
            // Reached when neither serializer accepts the content, including unzipped content.
            throw new InvalidDataException($"'{fileName}' is not an analyzer document of a known version.");
        }

        /// <summary>
        /// Only these two concrete serializer types can be tested; any other serializer registered
        /// under these keys is never accepted.
        /// </summary>
        private static bool Accepts(IPDNADocumentSerializer serializer, Stream stream) => serializer switch
        {
            PDNADocumentXmlSerializer_V2_1 v21 => v21.CanDeserializeFrom(stream),
            PDNADocumentXmlSerializer_V2_0 v20 => v20.CanDeserializeFrom(stream),
            _ => false
        };
    }
}
