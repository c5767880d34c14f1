/*
 * Writes the geometry export by letting the base WriteEverything walk the board. Each per-object
 * override checks whether the owning footprint is electrical. Objects belonging to electrical
 * footprints still go through the base method, but with EmptyWriter in place of the file writer,
 * so the shared ref state keeps advancing. Tags with class id 9 are dropped, and no symbol, pin
 * name or pin type fields are written.
 */
using Melnotro.Importers.Allegro.FileReader.BoardData;

namespace Melnotro.Importers.Allegro.FileReader.Exporter;

public class GeometryExporter : BaseGeometryExporter
{
    public GeometryExporter(Board board, string boardFileName = null, OutputFixup outputFixup = null)
        : base(board, ResourceAllegro.FileTitle_AllegroGeometryView, boardFileName, outputFixup)
    { }

    protected override string[] ExporterParameters =>
    [
        "CLASS", "SUBCLASS", "RECORD_TAG", "GRAPHIC_DATA_NAME", "GRAPHIC_DATA_NUMBER", "GRAPHIC_DATA_1",
        "GRAPHIC_DATA_2", "GRAPHIC_DATA_3", "GRAPHIC_DATA_4", "GRAPHIC_DATA_5", "GRAPHIC_DATA_6",
        "GRAPHIC_DATA_7", "GRAPHIC_DATA_8", "GRAPHIC_DATA_9", "GRAPHIC_DATA_10", "PIN_NUMBER", "PAD_STACK_NAME",
        "PAD_SHAPE_NAME", "PAD_TYPE", "PAD_FLASH", "DRILL_HOLE_X", "DRILL_HOLE_Y", "NET_NAME", "PIN_X", "PIN_Y",
        "VIA_X", "VIA_Y", "OBJECT_ID"
    ];

    public override void RunSpecific(StreamWriter writer)
    {
        WriteEverything(writer);
    }

    /// <inheritdoc />
    protected override void WriteNetPin(StreamWriter writer, ref State state, NetPin netPin)
    {
        // When the owning component is writable, the pin goes to the file. Otherwise the base runs
        // against EmptyWriter so the state stays in step; the shape, CLine and via overrides below
        // use the same pattern.
        if (CanWritePlacedComponent(netPin.PlacedComponent))
        {
            base.WriteNetPin(writer, ref state, netPin);
            return;
        }

        base.WriteNetPin(EmptyWriter, ref state, netPin);
    }

    /// <inheritdoc />
    protected override void WriteNetShape(StreamWriter writer, ref State state, Shape shape)
    {
        if (CanWritePlacedComponent(shape.PlacedComponent))
        {
            base.WriteNetShape(writer, ref state, shape);
            return;
        }

        base.WriteNetShape(EmptyWriter, ref state, shape);
    }

    protected override void WriteNetCLine(StreamWriter writer, ref State state, CLine cmpLine)
    {
        if (CanWritePlacedComponent(cmpLine.PlacedComponent))
        {
            base.WriteNetCLine(writer, ref state, cmpLine);
            return;
        }

        base.WriteNetCLine(EmptyWriter, ref state, cmpLine);
    }

    protected override void WritePlacedVia(StreamWriter writer, ref State state, PlacedVia placedVia)
    {
        // A null via yields a null component, which counts as writable and is passed to the base
        // method.
        if (CanWritePlacedComponent(placedVia?.PlacedComponent))
        {
            base.WritePlacedVia(writer, ref state, placedVia);
            return;
        }

        base.WritePlacedVia(EmptyWriter, ref state, placedVia);
    }

    /// <summary>
    /// Footprint graphics and pads are judged by the footprint itself rather than by a placed
    /// component.
    /// </summary>
    protected override void WriteFootprintGraphics(StreamWriter writer, ref State state, Footprint footprint)
    {
        if (CanWriteFootprint(footprint))
        {
            base.WriteFootprintGraphics(writer, ref state, footprint);
            return;
        }

        base.WriteFootprintGraphics(EmptyWriter, ref state, footprint);
    }

    protected override void WriteFootprintPads(StreamWriter writer, ref State state, Footprint footprint)
    {
        if (CanWriteFootprint(footprint))
        {
            base.WriteFootprintPads(writer, ref state, footprint);
            return;
        }

        base.WriteFootprintPads(EmptyWriter, ref state, footprint);
    }

    /// <summary>
    /// Only VIA_X and VIA_Y are written; the package height columns of the full geometry export are
    /// not in this parameter list.
    /// </summary>
    protected override void WriteViaInfo(StreamWriter writer, ref State state)
    {
        writer.Write(state.ViaX);
        writer.Write('!');

        writer.Write(state.ViaY);
        writer.Write('!');
    }

    /// <summary>
    /// Any record whose tag has class id 9 is left out entirely.
    /// </summary>
    protected override bool CanWriteTag(ref State state, uint tagData)
    {
        var classId = ClassIds.GetClassId(tagData);
        return classId != 9u;
    }

    /// <summary>
    /// Left empty because SYM_NAME and the related columns are missing from this parameter list.
    /// Writing them would shift every later column.
    /// </summary>
    protected override void WriteSymInfo(StreamWriter writer, ref State state)
    {
        // Intentionally empty
    }

    /// <summary>
    /// PIN_NAME and PIN_TYPE are also missing from the parameters, so nothing is written for them.
    /// </summary>
    protected override void WritePinNameAndType(StreamWriter writer, ref State state)
    {
        // intentionally empty
    }

    /// <summary>
    /// A component with no footprint is treated as writable.
    /// </summary>
    private bool CanWriteFootprint(Footprint footprint)
    {
        return footprint == null || footprint.Type != FootprintType.Electrical;
    }

    private bool CanWritePlacedComponent(PlacedComponent placedComponent)
    {
        return CanWriteFootprint(placedComponent?.Footprint);
    }
}
