/*
 * Reads a footprint record and builds a BoardData.Footprint from it. Read takes the object id and
 * name, derives the footprint type from tagData, then reads the bounding points, the next link and
 * ten object ids. CreateObject resolves those ids into a step file, library path, text, draw
 * object, graph object and shape, registers the footprint, and only then attaches the placed
 * component. The property object id propObj feeds three of these lookups.
 */
#nullable enable
using Melnotro.Importers.Allegro.FileReader.BoardData;
using Melnotro.Importers.Allegro.FileReader.Common;
using Melnotro.Importers.Allegro.FileReader.Reader.Dto.PropValues;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto;

internal class Footprint : BaseLinkedObject
{
    private string name = null!;

    private FootprintType type;

    private int unknown1;

    private Point lowerPoint;
    private Point upperPoint;

    private uint placedComponentObj;

    private uint obj3;
    private uint obj4;

    private uint drawObj;
    private uint propObj;
    private uint obj7;
    private uint obj8;
    private uint shapeObj;
    private uint obj10;

    public override void Read(ReadState state, uint tagData)
    {
        // Calls ReadObjectId rather than base.Read, and reads the next link separately with
        // ReadNext after the two points, matching where this record places it.
        ReadObjectId(state, tagData);

        name = state.ReadName(AlgVersion.V163, AlgVersion.V241);
        // Must come after the name is read, because ConvertType puts the name into its exception
        // for an undefined type value.
        type = ConvertType((int)tagData);
        unknown1 = state.ReadUnknown(AlgVersion.V163, AlgVersion.V241);
        lowerPoint = state.ReadPoint(AlgVersion.V163, AlgVersion.V241);
        upperPoint = state.ReadPoint(AlgVersion.V163, AlgVersion.V241);
        ReadNext(state);

        placedComponentObj = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);

        obj3 = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        obj4 = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);

        drawObj = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        propObj = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        obj7 = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        obj8 = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        shapeObj = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        obj10 = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);

        state.ReadUnknown(AlgVersion.V172, AlgVersion.V241);
    }

    public override object CreateObject(BuildState state)
    {
        var stepFile = GetStepFile(state);
        var libraryPath = GetLibraryPath(state);
        var textObj = state.BuildChain<BoardData.GraphObject, Text, BoardData.Text>(propObj, ObjectId);

        var drawObject = state.BuildChain<BoardData.DrawObject, Reader.Dto.DrawObject, BoardData.DrawObject>(drawObj, ObjectId);
        var graphObject = state.BuildChain<BoardData.GraphObject, BaseLinkedObject, BoardData.GraphObject>(obj7, ObjectId);
        var shape = state.BuildChain<BoardData.GraphObject, Shape, BoardData.Shape>(shapeObj, ObjectId);

        var result = state.RegisterObject(ObjectId, new BoardData.Footprint(name, type, lowerPoint, upperPoint,
            drawObject, graphObject, textObj, shape, libraryPath, stepFile));

        // Assigned after RegisterObject, so the footprint is already registered under ObjectId
        // when the placed-component chain is built.
        result.PlacedComponent = state.BuildChain<BoardData.PlacedComponent>(placedComponentObj, ObjectId);
        return result;
    }

    public BoardData.StepFile? GetStepFile(BuildState state)
    {
        var result = state.GetStepFile(propObj, ObjectId);

        BinaryFileReaderLogger.LogDebug($"ID/FPT/STEP: {ObjectId,8} {name,-30} - {result?.Name}");
        return result;
    }

    /// <summary>
    /// Any tagData value not defined in FootprintType throws NotImplementedException.
    /// </summary>
    private FootprintType ConvertType(int value)
    {
        if (Enum.IsDefined(typeof(FootprintType), value))
            return (FootprintType)value;

        throw new NotImplementedException($"Unknown footprint type {value} for footprint `{name}`");
    }

    private string? GetLibraryPath(BuildState state)
    {
        // The library path is the PropValue68 with property id 0x4D on propObj, or null when the
        // lookup yields nothing.
        var value = state.FindPropertyByPropId<PropValue68>(propObj, ObjectId, 0x4D /* 77 */);
        return value?.Value;
    }
}
