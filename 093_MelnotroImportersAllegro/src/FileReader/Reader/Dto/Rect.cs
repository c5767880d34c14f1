/*
 * Reads a rectangle record: two corner points, a property id, one further field, then rotation
 * mode and angle. It builds a BoardData.Rect from the corners and angle, with text from the text
 * chain that starts at propObj and TagData. rotationMode is read to keep the stream aligned but is
 * not passed on.
 */
using Melnotro.Importers.Allegro.FileReader.BoardData;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto;

internal class Rect : BaseGraphObject
{
    private BoardData.Point lowerPoint;
    private BoardData.Point upperPoint;

    private uint propObj;
    private int unknown1;

    private int rotationMode;
    private int angle;

    public override void Read(ReadState state, uint tagData)
    {
        base.Read(state, tagData);

        lowerPoint = state.ReadPoint(AlgVersion.V163, AlgVersion.V241);
        upperPoint = state.ReadPoint(AlgVersion.V163, AlgVersion.V241);
        propObj = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        unknown1 = state.ReadUnknown(AlgVersion.V163, AlgVersion.V241);

        rotationMode = state.ReadRotationMode(AlgVersion.V163, AlgVersion.V241);
        angle = state.ReadAngle(AlgVersion.V163, AlgVersion.V241);
    }

    public override object CreateObject(BuildState state)
    {
        var text = state.BuildChain<BoardData.GraphObject, Dto.Text, BoardData.Text>(this.propObj, this.ObjectId);

        return state.RegisterObject(
            this.ObjectId,
            new BoardData.Rect(lowerPoint, upperPoint, angle, text, TagData));
    }
}
