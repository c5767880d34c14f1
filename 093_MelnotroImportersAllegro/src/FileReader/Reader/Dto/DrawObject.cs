/*
 * Reads a draw-object record as five object ids after the linked-parent base fields, and builds a
 * BoardData.DrawObject from the chain starting at graphObj, registered under this ObjectId with
 * the raw TagData.
 */
#nullable enable
namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto;

internal class DrawObject : BaseLinkedParentObject
{
    private uint obj1;
    private uint obj2;
    private uint graphObj;

    private uint obj3;
    private uint obj4;

    /// <summary>
    /// The fields must be read in this order, since each read advances the shared stream.
    /// </summary>
    public override void Read(ReadState state, uint tagData)
    {
        base.Read(state, tagData);

        obj1 = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        obj2 = state.ReadObjectId(AlgVersion.V172, AlgVersion.V241);
        graphObj = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);

        obj3 = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        obj4 = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
    }

    public override object CreateObject(BuildState state)
    {
        var graphObject = state.BuildChain<BoardData.GraphObject>(graphObj, ObjectId);
        return state.RegisterObject(ObjectId, new BoardData.DrawObject(graphObject, TagData));
    }
}
