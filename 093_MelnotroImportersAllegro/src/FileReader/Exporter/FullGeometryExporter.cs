/*
 * Writes the full geometry export by letting the base WriteEverything walk the board. The
 * overrides here change what each row carries compared with GeometryExporter. No tag is filtered
 * out, and symbol info is written from the alternate hook. Via rows gain package heights. Only
 * CLines whose component belongs to an electrical footprint are sent away from the file.
 */
using Melnotro.Importers.Allegro.FileReader.BoardData;

namespace Melnotro.Importers.Allegro.FileReader.Exporter;

public class FullGeometryExporter : BaseGeometryExporter
{
    public FullGeometryExporter(Board board, string boardFileName = null)
        : base(board, ResourceAllegro.FileTitle_AllegroFullGeometryView, boardFileName)
    {
    }

    protected override string[] ExporterParameters =>
    [
        "CLASS", "SUBCLASS", "SYM_NAME", "SYM_TYPE", "COMP_DEVICE_TYPE", "REFDES", "RECORD_TAG",
        "GRAPHIC_DATA_NAME", "GRAPHIC_DATA_NUMBER", "GRAPHIC_DATA_1", "GRAPHIC_DATA_2", "GRAPHIC_DATA_3",
        "GRAPHIC_DATA_4", "GRAPHIC_DATA_5", "GRAPHIC_DATA_6", "GRAPHIC_DATA_7", "GRAPHIC_DATA_8",
        "GRAPHIC_DATA_9", "GRAPHIC_DATA_10", "PIN_NUMBER", "PIN_NAME", "PIN_TYPE", "PAD_STACK_NAME",
        "PAD_SHAPE_NAME", "PAD_TYPE", "PAD_FLASH", "DRILL_HOLE_X", "DRILL_HOLE_Y", "NET_NAME", "PIN_X",
        "PIN_Y", "VIA_X", "VIA_Y", "PACKAGE_HEIGHT_MIN", "PACKAGE_HEIGHT_MAX", "OBJECT_ID"
    ];

    public override void RunSpecific(StreamWriter writer)
    {
        WriteEverything(writer);
    }

    /// <summary>
    /// Every tag is accepted, whereas GeometryExporter drops class id 9.
    /// </summary>
    protected override bool CanWriteTag(ref State state, uint tagData)
    {
        return true;
    }

    protected override void WriteSymInfo(StreamWriter writer, ref State state)
    {
        // intentionally empty
    }

    /// <summary>
    /// The symbol columns come from the base WriteSymInfo. It is called here instead of from the
    /// regular hook, which is left empty so the columns are not written twice.
    /// </summary>
    protected override void WriteAlternateSymInfo(StreamWriter writer, State state)
    {
        base.WriteSymInfo(writer, ref state);
    }

    /// <summary>
    /// These four fields fill VIA_X, VIA_Y, PACKAGE_HEIGHT_MIN and PACKAGE_HEIGHT_MAX, in column
    /// order.
    /// </summary>
    protected override void WriteViaInfo(StreamWriter writer, ref State state)
    {
        writer.Write(state.ViaX);
        writer.Write('!');

        writer.Write(state.ViaY);
        writer.Write('!');

        writer.Write(state.PackageHeightMin);
        writer.Write('!');

        writer.Write(state.PackageHeightMax);
        writer.Write('!');
    }

    /// <inheritdoc />
    protected override void WriteNetCLine(StreamWriter writer, ref State state, CLine cmpLine)
    {
        if (CanWritePlacedComponent(cmpLine.PlacedComponent))
        {
            base.WriteNetCLine(writer, ref state, cmpLine);
            return;
        }

        // The base method still runs and updates the shared ref state, but its text goes to
        // EmptyWriter rather than the file writer.
        base.WriteNetCLine(EmptyWriter, ref state, cmpLine);
    }

    private static bool CanWriteFootprint(Footprint footprint)
    {
        // A missing footprint counts as writable; only electrical footprints are held back.
        return footprint == null || footprint.Type != FootprintType.Electrical;
    }

    private static bool CanWritePlacedComponent(PlacedComponent placedComponent)
    {
        return CanWriteFootprint(placedComponent?.Footprint);
    }
}
