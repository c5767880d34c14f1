/*
 * Reads a filled shape record whose field order differs between V172+ and older files, then builds
 * a BoardData.Shape. The shape carries its voids, graphics, placed component, attached text and
 * two height properties. Read chooses the layout and fills the same fields either way. Older files
 * have no placed component id and no unknown10, and their fill value comes after unknown7 instead
 * of second.
 */
using Melnotro.Importers.Allegro.FileReader.BoardData;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto;

internal class Shape : BaseLinkedParentObject
{
    private int unknown1;
    private int fill;
    private int unknown3;
    private uint placedComponentObj;
    private uint connectionObj;
    private uint voidObj;
    private uint graphObj;
    private int unknown7;
    private uint object26Obj;
    private uint attachedTextObj;
    private int unknown10;
    private BoardData.Point lowerPoint;
    private BoardData.Point upperPoint;

    public override void Read(ReadState state, uint tagData)
    {
        base.Read(state, tagData);

        if (state.V172OrAbove)
            Read17(state);
        else
            Read16(state);
    }

    public void Read16(ReadState state)
    {
        unknown1 = state.ReadUnknown(AlgVersion.V163, AlgVersion.V241);
        unknown3 = state.ReadUnknown(AlgVersion.V163, AlgVersion.V241);
        connectionObj = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        voidObj = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        graphObj = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        unknown7 = state.ReadUnknown(AlgVersion.V163, AlgVersion.V241);

        fill = state.ReadInt32(AlgVersion.V163, AlgVersion.V241);
        attachedTextObj = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        object26Obj = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);

        lowerPoint = state.ReadPoint(AlgVersion.V163, AlgVersion.V241);
        upperPoint = state.ReadPoint(AlgVersion.V163, AlgVersion.V241);
    }

    public void Read17(ReadState state)
    {
        unknown1 = state.ReadUnknown(AlgVersion.V163, AlgVersion.V241);
        fill = state.ReadInt32(AlgVersion.V163, AlgVersion.V241);

        unknown3 = state.ReadUnknown(AlgVersion.V163, AlgVersion.V241);
        placedComponentObj = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        connectionObj = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        voidObj = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        graphObj = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        unknown7 = state.ReadUnknown(AlgVersion.V163, AlgVersion.V241);

        attachedTextObj = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        object26Obj = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        unknown10 = state.ReadUnknown(AlgVersion.V163, AlgVersion.V241);
        lowerPoint = state.ReadPoint(AlgVersion.V163, AlgVersion.V241);
        upperPoint = state.ReadPoint(AlgVersion.V163, AlgVersion.V241);
    }

    public override object CreateObject(BuildState state)
    {
        var voidObj = state.BuildChain<BoardData.Void, Dto.Void, BoardData.Void>(this.voidObj, this.ObjectId);
        var graphObj = state.BuildChain<BoardData.GraphObject>(this.graphObj, this.ObjectId);
        // placedComponentObj is set only by Read17, so older files keep its default 0.
        var component = state.GetOrCreateObjectOptional<BoardData.PlacedComponent>(this.placedComponentObj);
        var text = state.BuildChain<BoardData.GraphObject, Dto.Text, BoardData.Text>(this.attachedTextObj, this.ObjectId);

        // Both heights are searched from the attached text id using ids 272 and 271, which match
        // PropIds.PackageHeightMax and PackageHeightMin. A missing property passes null through
        // ?.Value.
        var textHeight = state.FindPropertyByPropId<PropValues.PropValue66>(attachedTextObj, ObjectId, 272 /*MT_PROPERTY_TOP_HEIGHT_MAX*/);
        var textMinHeihtH = state.FindPropertyByPropId<PropValues.PropValue66>(attachedTextObj, ObjectId, 271 /*MT_PROPERTY_TOP_HEIGHT_MIN*/);

        return state.RegisterObject(this.ObjectId, new BoardData.Shape(fill, lowerPoint, upperPoint, component, voidObj, graphObj, text, TagData, textMinHeihtH?.Value, textHeight?.Value));
    }
}
