/*
 * Writes one connectivity record for each pin on each named net, visiting Board.Nets in order. Net
 * objects that are not pins are passed over. Each record holds the eight ExporterParameters fields
 * in order, each followed by '!'.
 */
using Melnotro.Importers.Allegro.FileReader.BoardData;

namespace Melnotro.Importers.Allegro.FileReader.Exporter;

public class ConnectivityExporter : BaseExporter
{
    public ConnectivityExporter(Board board, string fileName = null) : base(board, ResourceAllegro.FileTitle_AllegroConnectivityView, fileName)
    {
    }

    protected override string[] ExporterParameters => ["NET_NAME_SORT", "NODE_SORT", "NET_NAME", "REFDES", "PIN_NUMBER", "PIN_NAME", "SUBCLASS", "OBJECT_ID"];

    public override void RunSpecific(StreamWriter writer)
    {
        ExportNets(writer);
    }

    private void ExportNets(StreamWriter writer)
    {
        foreach (var net in Board.Nets)
        {
            // Nets with no name produce no rows at all.
            if (string.IsNullOrEmpty(net.Name))
                continue;

            ExportNet(writer, net);
        }
    }

    private void ExportNet(StreamWriter writer, Net net)
    {
        foreach (var netObject in net.NetObjects)
        {
            if (netObject is NetPin netPin)
            {
                WriteNetPin(writer, net, netPin);
            }
        }
    }

    private void WriteNetPin(StreamWriter writer, Net net, NetPin netPin)
    {
        writer.Write('S');
        writer.Write('!');

        WriteSortNetName(writer, net.Name);

        writer.Write('!');
        // NODE_SORT holds the literal 2 on every row.
        writer.Write('2');
        writer.Write('!');

        writer.Write(net.Name);
        writer.Write('!');

        writer.Write(netPin.RefDes?.Name);
        writer.Write('!');

        writer.Write(netPin.PinNumber?.Number);
        writer.Write('!');

        writer.Write(GetPinName(netPin));
        writer.Write('!');

        // Subclass
        writer.Write('!');
        
        // Obj ID
        writer.Write(netPin.ObjectId);
        writer.Write('!');

        // The line ends only after the trailing '!' of the object id, so every field, including
        // the empty subclass, keeps its terminator.
        writer.WriteLine();
    }
}
