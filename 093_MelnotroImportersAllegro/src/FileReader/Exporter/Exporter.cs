/*
 * Produces the full set of text exports for one board. It makes sure the output directory exists,
 * then runs eleven exporters one after another. Each exporter writes its own fixed file name
 * inside that directory, and all of them share the same board and board file name.
 */
using Melnotro.Importers.Allegro.FileReader.BoardData;

namespace Melnotro.Importers.Allegro.FileReader.Exporter;

public class Exporter
{
    private readonly Board board;
    private readonly string fileName;
    private readonly string directory;
    private readonly OutputFixup outputFixup;

    public Exporter(Board board, string fileName, string directory, OutputFixup outputFixup = null)
    {
        this.board = board;
        this.fileName = fileName;
        this.directory = directory;
        this.outputFixup = outputFixup;
    }

    public void Run()
    {
        // Every exporter writes straight into this directory, so it is created first when missing.
        if (!Directory.Exists(directory))
            Directory.CreateDirectory(directory);

        // The runs are sequential with no error handling, so an exception in one exporter leaves
        // every later file unwritten.
        new BoardExporter(board, fileName).Run(Path.Combine(directory, "AllegroBoard.txt"));
        new LayerExporter(board, fileName).Run(Path.Combine(directory, "AllegroLayer.txt"));
        new ConnectivityExporter(board, fileName).Run(Path.Combine(directory, "AllegroConnectivity.txt"));
        new NetRulesExporter(board, fileName).Run(Path.Combine(directory, "AllegroNetRules.txt"));
        new PadStackExporter(board, fileName).Run(Path.Combine(directory, "AllegroPadStack.txt"));
        // Only the geometry and symbol-definition exporters receive outputFixup, which may be
        // null.
        new GeometryExporter(board, fileName, outputFixup).Run(Path.Combine(directory, "AllegroGeometry.txt"));
        new SymbolDefinitionsExporter(board, fileName, outputFixup).Run(Path.Combine(directory, "AllegroSymbolDefinitions.txt"));
        new SymbolInstancesExporter(board, fileName).Run(Path.Combine(directory, "AllegroSymbolInstances.txt"));
        new MultiStackupExporter(board, fileName).Run(Path.Combine(directory, "AllegroMultiStackup.txt"));
        new FullGeometryExporter(board, fileName).Run(Path.Combine(directory, "AllegroFullGeometry.txt"));
        new CompositePadExporter(board, fileName).Run(Path.Combine(directory, "AllegroCompositePadView.txt"));
    }
}
