/*
 * Turns a parsed Board into the text export format by running a fixed list of section exporters
 * into one in-memory stream, then returns a StreamReader set to the start of that stream. The
 * constructors choose between writing an optional copy to disk and reporting progress. Each
 * constructor installs the log section through a static call on BinaryFileReaderLogger, and only
 * Dispose removes it, so an instance should be disposed after Run. Any failure during the export
 * is logged and reported as a null reader.
 */
using System;
using System.IO;
using Melnotro.Importers.Allegro.FileReader.BoardData;
using Melnotro.Importers.Allegro.FileReader.Common;
using RT_Importer.Localization;
using RT_Importer;

namespace Melnotro.Importers.Allegro.FileReader.Exporter
{
    public sealed class AlgExporter : IDisposable
    {
        private readonly Board board;
        /// <summary>
        /// Only the first constructor sets this. When it is null or whitespace, no copy is written
        /// to disk.
        /// </summary>
        private readonly string algFileName;
        /// <summary>
        /// This is null when the file-name constructor is used. Every use goes through ?., so
        /// progress reporting is then skipped.
        /// </summary>
        private readonly IHandler_Status progressStatus;

        public AlgExporter(Board board, ILogSection logSection, string algFileName = null) : this(board, logSection)
        {
            this.algFileName = algFileName;
        }

        public AlgExporter(Board board, IHandler_Status progressStatus, ILogSection logSection) : this(board, logSection)
        {
            this.progressStatus = progressStatus;
        }

        private AlgExporter(Board board, ILogSection logSection)
        {
            this.board = board;
            BinaryFileReaderLogger.SetLogSection(logSection);
        }

        public void Dispose()
        {
            BinaryFileReaderLogger.ClearLogSection();
        }

        /// <summary>
        /// Exports the board data to a text stream
        /// </summary>
        /// <returns> Reader over the exported data, or null on failure </returns>
        public StreamReader Run()
        {
            if (board == null)
                return null;

            BinaryFileReaderLogger.LogInfo("Export objects");

            // The output sections appear in the same order as this array.
            BaseExporter[] exporters =
            [
                new BoardExporter(board),
                new LayerExporter(board),
                new ConnectivityExporter(board),
                new NetRulesExporter(board),
                new PadStackExporter(board),
                new GeometryExporter(board),
                new SymbolDefinitionsExporter(board),
                new SymbolInstancesExporter(board),
                new MultiStackupExporter(board),
                new FullGeometryExporter(board),
                new CompositePadExporter(board)
            ];

            // There is one progress step per exporter, and each step is counted before that
            // exporter runs.
            progressStatus?.PercentBegin(exporters.Length);
            progressStatus?.Set_StatusText1(ResourceAllegro.Message_ExtractingDataFromBinaryToStream);

            try
            {
                StreamWriter allegroFile;
                // Writes all data from the raw binary data, line by line to the output stream. 
                using (allegroFile = new StreamWriter(new MemoryStream(), null, -1, true))
                {
                    foreach (BaseExporter exporter in exporters)
                    {
                        progressStatus?.Set_StatusText2(string.Format(ResourceAllegro.Message_ExtractingFileData,
                            exporter.Keyword));
                        progressStatus?.PercentInc(1);
                        exporter.Run(allegroFile);
                    }
                }

                StreamReader streamReader = new StreamReader(allegroFile.BaseStream);
                // Writing left the position at the end of the stream. Rewinding before any read
                // makes the reader start at the first exported line.
                streamReader.BaseStream.Position = 0;
                if (!string.IsNullOrWhiteSpace(algFileName))
                {
                    // A bare file name has no directory part, so no directory is created and the
                    // file goes to the current directory.
                    var dir = Path.GetDirectoryName(algFileName);
                    if (!string.IsNullOrWhiteSpace(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }

                    // The cast holds because the base stream is the MemoryStream created above.
                    // ToArray copies the whole buffer whatever the position is, and WriteAllBytes
                    // replaces an existing file.
                    File.WriteAllBytes(algFileName, ((MemoryStream)streamReader.BaseStream).ToArray());
                    streamReader.BaseStream.Position = 0;
                    BinaryFileReaderLogger.LogInfo("Export size " + Common.Utils.GetReadableFileSize(algFileName));
                }

                // The caller owns this reader and the MemoryStream under it.
                return streamReader;
            }
            catch (Exception e)
            {
                // Exceptions from any exporter, from creating the directory or from writing the
                // file all end here, so the caller sees only null.
                BinaryFileReaderLogger.LogError(".brd file conversion failed.", e);
                return null;
            }
        }
    }
}
