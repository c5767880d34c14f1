/*
 * Writes one record for each pin of each placed component. It walks footprints, then their placed
 * components, then their pins, each as a linked list followed through Next. A lookup built
 * beforehand supplies each pin's net name. Each row's fields come from the ValuesForFields table,
 * which also supplies the header parameters.
 */
using Melnotro.Importers.Allegro.FileReader.BoardData;

namespace Melnotro.Importers.Allegro.FileReader.Exporter;

public class CompositePadExporter : BaseExporter
{
	/// <summary>
	/// The header keys and the row values are both read from this one dictionary, so column names
	/// and field values come out in the same order. Adding one entry adds both a column and its
	/// value.
	/// </summary>
	private static readonly Dictionary<string, Func<NetPinData, string>> ValuesForFields = new()
    {
        { "CLASS", data => GetClassName(data.NetPin.TagData) },
        { "REFDES", data => data.RefDesName },
        { "PAD_STACK_NAME", data => data.NetPin.PlacedPin?.PadStack?.Name },
        { "PIN_NAME", data => GetPinName(data.NetPin) },
        { "PIN_NUMBER", data => GetPinNumber(data.NetPin) },
        { "PIN_X", data => data.Coords.Item1 },
        { "PIN_Y", data => data.Coords.Item2 },
        { "PIN_ROTATION", data => data.Rotation },
        { "PIN_ROTATION_ABSOLUTE", data => data.AbsoluteRotation },
        { "NET_NAME", data => data.NetName },
        { "OBJECT_ID", data => data.NetPin.ObjectId.ToString() }
    };

    protected override string[] ExporterParameters { get; } = ValuesForFields.Keys.ToArray();

    public CompositePadExporter(Board board, string boardFileName = null)
        : base(board, ResourceAllegro.FileTitle_AllegroCompositePadView, boardFileName)
	{ }

    /// <inheritdoc />
    public override void RunSpecific(StreamWriter writer)
    {
        // Maps each NetPin to the name of the net that holds it. A net whose NetObjects is null
        // counts as having no objects. A pin listed in two nets makes ToDictionary throw on the
        // duplicate key.
        var pinNetLookup = Board.Nets
            .SelectMany(net => net.NetObjects ?? [], (net, netObject) => (net.Name, netObject))
            .Where(pair => pair.netObject is NetPin)
            .Select(pair => ((NetPin)pair.netObject, pair.Name))
            .ToDictionary(pair => pair.Item1, pair => pair.Name);

		for (var footprint = Board.Footprints; footprint != null; footprint = footprint.Next)
        {
            for (var placedComponent = footprint.PlacedComponent; placedComponent != null; placedComponent = placedComponent.Next)
            {
                for (var netPin = placedComponent.NetPin; netPin != null; netPin = netPin.Next)
                {
                    var pinLocation = CalcPinLocation(netPin);

                    // A pin with no placed-pin data is treated as angle 0.
                    var pinRotation = FixAngle(netPin.PlacedPin?.Angle ?? 0);
                    var absoluteRotation = GetAbsoluteRotation(pinRotation, placedComponent.Angle, placedComponent.Mirrored);

                    // A pin that belongs to no net leaves netName null, which string.Join writes
                    // as an empty field.
                    pinNetLookup.TryGetValue(netPin, out var netName);

                    var data = new NetPinData(
                        netPin,
                        (FormatCoord(pinLocation.X), FormatCoord(pinLocation.Y)),
                        netName,
                        placedComponent.RefDes?.Name,
                        FormatAngle(pinRotation),
                        FormatAngle(absoluteRotation));

                    writer.WriteLine($"S!{string.Join("!", ValuesForFields.Values.Select(f => f(data)))}!");
                }
            }
        }
    }

    /// <summary>
    /// Mirroring flips the sign of the pin's angle. A component at 90 with a pin at 30 gives
    /// FixAngle(120), or FixAngle(60) when mirrored.
    /// </summary>
    private static int GetAbsoluteRotation(int pinRotation, int componentRotation, bool mirrored)
    {
        return FixAngle(mirrored
            ? componentRotation - pinRotation
            : componentRotation + pinRotation);
    }
	
    private record NetPinData
    (
        NetPin NetPin,
        (string, string) Coords,
        string NetName,
        string RefDesName,
        string Rotation,
        string AbsoluteRotation
    );
}
