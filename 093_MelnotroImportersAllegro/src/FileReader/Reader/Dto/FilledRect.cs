/*
 * Reads a filled-rectangle record: unknown words, two corner points, a property object id, a
 * rotation mode and an angle, in the stream's fixed order. CreateObject looks up two package
 * heights through the property object and builds a BoardData.FilledRect from the corners, angle,
 * TagData and those heights.
 */
#nullable enable
using Melnotro.Importers.Allegro.FileReader.BoardData;
using Melnotro.Importers.Allegro.FileReader.Reader.Dto.PropValues;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto;

internal class FilledRect : BaseLinkedParentObject
{
    private int unknown1;
    private int unknown2;
    private int unknown3;
    private int unknown4;
    private int unknown5;

    private Point lowerPoint;
    private Point upperPoint;

    private uint packageHeightId;
    private int unknown6;
    private int rotationMode;
    private int angle;

    public override void Read(ReadState state, uint tagData)
    {
        base.Read(state, tagData);

        unknown1 = state.ReadUnknown(AlgVersion.V163, AlgVersion.V241);
        unknown2 = state.ReadUnknown(AlgVersion.V163, AlgVersion.V241);
        unknown3 = state.ReadUnknown(AlgVersion.V163, AlgVersion.V241);
        unknown4 = state.ReadUnknown(AlgVersion.V172, AlgVersion.V241);
        unknown5 = state.ReadUnknown(AlgVersion.V172, AlgVersion.V241);
        // lowerPoint and upperPoint are passed on as the two corners; nothing here reorders or
        // checks them.
        lowerPoint = state.ReadPoint(AlgVersion.V163, AlgVersion.V241);
        upperPoint = state.ReadPoint(AlgVersion.V163, AlgVersion.V241);
        packageHeightId = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        unknown6 = state.ReadUnknown(AlgVersion.V163, AlgVersion.V241);
        rotationMode = state.ReadRotationMode(AlgVersion.V163, AlgVersion.V241);
        angle = state.ReadAngle(AlgVersion.V163, AlgVersion.V241);
    }

    public override object CreateObject(BuildState state)
    {
        // Both heights come from the same property object, picked by property id 0x10F for the top
        // and 0x110 for the bottom; when a lookup yields null, that height is passed as null
        // rather than zero.
        var packageTopHeight = state.FindPropertyByPropId<PropValue66>(packageHeightId, ObjectId, 0x10F /* 271 */);
        var packageBottonHeight = state.FindPropertyByPropId<PropValue66>(packageHeightId, ObjectId, 0x110 /* 272 */);

        return state.RegisterObject(ObjectId, new BoardData.FilledRect(lowerPoint, upperPoint, angle, TagData,
            packageTopHeight?.Value, packageBottonHeight?.Value));
    }
}
