/*
 * Opens a ZIP archive from the stream and checks that it holds exactly one file entry named
 * ProfilerData.PrfRpt. It extracts that entry into memory and hands it to either the base64
 * importer or the plain callstack importer, depending on its content.
 */
namespace Melnotro.Performance.ExportImport
{
    using System;
    using System.IO;
    using Melnotro.Performance.Contracts;
    using Melnotro.Performance.StackWalk;
    using Ionic.Zip;

    /// <summary>
    /// File importer for the ZIP format
    /// </summary>
    public sealed class ZipMelnotroCallstackImporter : CallstackStreamImporter
    {
        /// <inheritdoc />
        public override void ImportFromStream(Stream stream, out ICallstackList callstacks, out IParameters parameters)
        {
            using (ZipFile zipFile = ZipFile.Read(stream))
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    // Any other entry count, including an empty archive, is rejected.
                    if (zipFile.Count != 1)
                        throw new Exception("Wrong zip archive content.");

                    ZipEntry entry = zipFile[0];
                    // The name is compared ignoring case, and a directory entry with that name is
                    // also rejected.
                    if ( ! string.Equals(entry.FileName, "ProfilerData.PrfRpt", StringComparison.OrdinalIgnoreCase) || entry.IsDirectory)
                        throw new Exception("Wrong zip archive content.");

                    entry.Extract(ms);
                    // Extract leaves the position at the end, so the stream must be rewound before
                    // it is inspected and parsed.
                    ms.Position = 0; // Rewind.

                    ICallstackImporter importer;
                    // The content, not the entry name, decides which importer runs, so both
                    // encodings can use the same entry name.
                    bool isB64 = Base64MelnotroCallstackImporter.IsBase64Callstack(ms);
                    if (!isB64)
                        importer = new MelnotroCallstackImporter();
                    else
                        importer = new Base64MelnotroCallstackImporter();

                    importer.ImportFromStream(ms, out callstacks, out parameters);
                }
            }
        }
    }
}
