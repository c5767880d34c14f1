/*
 * Converts a binary board file without the external tool. BoardReader parses the file into a
 * Board, AlgExporter turns that board into a StreamReader, and the stream is wrapped in an
 * AllegroAlgFile. If the exporter yields null, the user sees an error and null is returned.
 */
using System.IO;
using Melnotro.Controls.Wpf;
using Melnotro.Importers.Allegro.FileReader.Exporter;
using Melnotro.Importers.Allegro.FileReader.Reader;
using RT_Importer;
using Melnotro.Importers.Allegro.FileReader.Reader.Dto;

namespace Melnotro.Importers.Allegro.FileConverter;

internal class CustomConversionProvider : IFileConversionProvider
{
    private readonly ILogSection logSection;

    public CustomConversionProvider(ILogSection logSection)
    {
        // Null when no log section is supplied; AlgExporter then receives null.
        this.logSection = logSection?.AddSubSection(ResourceAllegro.Subsection_ProcessBinaryFile);
    }

    public AlgFile.AllegroAlgFile ConvertSourceFile(string sourceFilePath, IHandler_Status progressStatus)
    {
        FileReader.BoardData.Board board;
        using (var boardReader = new BoardReader(sourceFilePath, AlgVersion.V163, AlgVersion.V241))
        {
            board = boardReader.Read(null, false);
        }

        StreamReader streamReader;
        using (var algExporter = new AlgExporter(board, progressStatus, logSection))
        {
            // The returned reader is used after the exporter has been disposed.
            streamReader = algExporter.Run();
        }

        if (streamReader == null)
        {
            MessageBox.ShowError(string.Format(ResourceAllegro.Message_BrdConversionFailed, sourceFilePath), ResourceAllegro.Caption_Error);
            return null;
        }

        return new AlgFile.AllegroAlgFile(streamReader);
    }

    /// <summary>
    /// Does nothing, so the manager's cleanup is a no-op for this provider.
    /// </summary>
    public void CleanTemporaryFiles()
    {

    }
}
