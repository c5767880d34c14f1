/*
 * Writes the board header as a single record: file name, unit, the two extent corners and
 * thickness. The fields follow the seven BoardExporter parameters in order.
 */
using Melnotro.Importers.Allegro.FileReader.BoardData;

namespace Melnotro.Importers.Allegro.FileReader.Exporter;

public class BoardExporter : BaseExporter
{
    public BoardExporter(Board board, string fileName = null) : base(board, ResourceAllegro.FileTitle_AllegroBoardView, fileName)
    {
    }

    protected override string[] ExporterParameters =>
    [
        "BOARD_NAME", "BOARD_UNITS", "BOARD_EXTENTS_X1", "BOARD_EXTENTS_Y1", "BOARD_EXTENTS_X2", "BOARD_EXTENTS_Y2",
        "BOARD_THICKNESS"
    ];

    public override void RunSpecific(StreamWriter writer)
    {
        // If the board has no layer data, the thickness is written as zero instead of failing.
        var thickness = Board.Layers?.Thickness ?? 0;

        // Backslashes become forward slashes, so a file name like a\b.brd is written as a/b.brd.
        writer.WriteLine(
            $"S!{BoardFileName?.Replace('\\', '/')}!{GetUnit()}!{FormatCoord(Board.X1)}!{FormatCoord(Board.Y1)}!{FormatCoord(Board.X2)}!{FormatCoord(Board.Y2)}!{FormatMilsSuffix(thickness)}!");
    }
}
