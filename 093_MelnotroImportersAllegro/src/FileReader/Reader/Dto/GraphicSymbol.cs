/*
 * Reads a graphic-symbol record (symbol type, its characters, a location, width, height, group id,
 * rotation mode and angle) and builds a BoardData.GraphicSymbol from the location, symbol,
 * characters, size, angle and TagData.
 */
#nullable enable
using Melnotro.Importers.Allegro.FileReader.BoardData;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto;

internal class GraphicSymbol : BaseLinkedObject
{
    private int unknown1;
    private int unknown2;

    private SymbolType symbol;
    private string chars = null!;
    private Point location;

    private int width;
    private int height;

    private uint groupObj;

    private int rotationMode;
    private int angle;

    public override void Read(ReadState state, uint tagData)
    {
        base.Read(state, tagData);

        unknown1 = state.ReadUnknown(AlgVersion.V163, AlgVersion.V241);
        unknown2 = state.ReadUnknown(AlgVersion.V163, AlgVersion.V241);
        symbol = Utils.ConvertSymbolType(state.ReadUInt32(AlgVersion.V163, AlgVersion.V241),
            "Invalid graphic symbol");

        // The character field has a fixed width of 12 when the file is V172 or above and 4
        // otherwise, so every later field shifts with the version.
        chars = state.ReadString(state.V172OrAbove ? 12 : 4, AlgVersion.V163, AlgVersion.V241);
        state.ReadUnknown(AlgVersion.V174, AlgVersion.V241);

        location = state.ReadPoint(AlgVersion.V163, AlgVersion.V241);
        width = state.ReadInt32(AlgVersion.V163, AlgVersion.V241);
        height = state.ReadInt32(AlgVersion.V163, AlgVersion.V241);

        groupObj = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);

        rotationMode = state.ReadRotationMode(AlgVersion.V163, AlgVersion.V241);
        angle = state.ReadAngle(AlgVersion.V163, AlgVersion.V241);
    }

    /// <summary>
    /// groupObj and rotationMode are read from the stream but are not passed to the built symbol.
    /// </summary>
    public override object CreateObject(BuildState state)
    {
        return state.RegisterObject(ObjectId, new BoardData.GraphicSymbol(location, symbol, chars,
            width, height, angle, TagData));
    }
}
