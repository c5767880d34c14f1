/*
 * Reads a group record whose members are listed in a separate group block, and builds a
 * BoardData.Group holding the graph objects that block refers to.
 */
#nullable enable
using Melnotro.Importers.Allegro.FileReader.BoardData;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto;

internal class Group : BaseLinkedParentObject
{
    private int unknown1;
    private int unknown2;

    private string? name;

    private uint groupBlockObj;
    private uint obj4;

    private int unknown3;
    private int unknown4;

    /// <summary>
    /// Overridden to false for groups, changing how the linked-parent base handles this record.
    /// </summary>
    protected override bool HasParent16 => false;

    public override void Read(ReadState state, uint tagData)
    {
        base.Read(state, tagData);

        unknown1 = state.ReadUnknown(AlgVersion.V172, AlgVersion.V241);
        unknown2 = state.ReadUnknown(AlgVersion.V172, AlgVersion.V241);

        name = state.ReadNameOptional(AlgVersion.V163, AlgVersion.V241);

        // unknown1 is assigned a second time here with the V163 to V166 pair; the earlier read
        // uses V172 to V241.
        unknown1 = state.ReadUnknown(AlgVersion.V163, AlgVersion.V166);

        groupBlockObj = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        obj4 = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);

        unknown3 = state.ReadUnknown(AlgVersion.V163, AlgVersion.V241);
        unknown4 = state.ReadUnknown(AlgVersion.V163, AlgVersion.V241);
    }

    public override object CreateObject(BuildState state)
    {
        // A missing block or a null id list gives an empty group. Otherwise, zero ids, ids whose
        // object is not a BaseGraphObject and ids for which GetOrCreateObject returns null are
        // skipped, so the list keeps only built members in block order.
        var groupBlock = state.GetObjectOptional<BaseGroupBlock>(groupBlockObj);
        var objects = new List<BoardData.GraphObject>(groupBlock?.ObjectIds?.Length ?? 0);
        if (groupBlock?.ObjectIds != null)
        {
            foreach (var graphObject in groupBlock.ObjectIds)
            {
                if (graphObject == 0)
                    continue;

                var data = state.GetObject<BaseObject>(graphObject);
                if (data is not BaseGraphObject datum)
                    continue;

                var obj = state.GetOrCreateObject<BoardData.GraphObject>(datum);
                if (obj != null)
                {
                    objects.Add(obj);
                }
            }
        }

        return state.RegisterObject(ObjectId, new BoardData.Group(objects));
    }

}
