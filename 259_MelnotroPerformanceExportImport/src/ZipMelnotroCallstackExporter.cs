namespace Melnotro.Performance.ExportImport
{
    using System.IO;

    using Melnotro.Performance.Contracts;

    using Ionic.Zip;


    /// <inheritdoc cref="MelnotroCallstackExporter" />
    /// <summary>
    /// Exports to ZIP archive containing single plain text file.
    /// </summary>
    /// <remarks>
    /// Execution time can be significantly large, because inner target file has to be created first, then read, then archive created.
    /// </remarks>
    public sealed class ZipMelnotroCallstackExporter : CallstackStreamExporter
    {
        /// <inheritdoc />
        public override void ExportToStream(Stream stream, ICallstackList callstacks, IParameters? parameters)
        {
            // The inner export is fully buffered in memory before zipping, so memory use grows
            // with the size of the export.
            using (MemoryStream ms = new MemoryStream())
            {
                using (ZipFile zipFile = new ZipFile())
                {
                    // Using temporary stream is much faster than direct saving to zip.
                    new MelnotroCallstackExporter().ExportToStream(ms, callstacks, parameters);
                    // The stream must be rewound, because the zip entry reads from the current
                    // position.
                    ms.Position = 0;

                    // This entry name must match exactly what ZipMelnotroCallstackImporter
                    // accepts.
                    zipFile.AddEntry("ProfilerData.PrfRpt", ms);
                    // The stream is read during Save, so it has to stay open until then, which is
                    // why the using blocks are nested.
                    zipFile.Save(stream);
                }
            }
        }
    }
}
