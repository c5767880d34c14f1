/*
 * Reads the id list that a Group record points to and exposes it as ObjectIds for
 * Group.CreateObject.
 */
#nullable enable
using System.Linq;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto;

internal class GroupBlock : BaseGroupBlock
{
    private uint groupObj;
    private int unknown1;

    public override void Read(ReadState state, uint tagData)
    {
        base.Read(state, tagData);

        groupObj = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        unknown1 = state.ReadUnknown(AlgVersion.V163, AlgVersion.V241);

        int size1 = state.ReadInt32(AlgVersion.V163, AlgVersion.V241);
        int size2 = state.ReadInt32(AlgVersion.V163, AlgVersion.V241);

        state.ReadInt32(AlgVersion.V163, AlgVersion.V241);

        state.ReadUnknown(AlgVersion.V174, AlgVersion.V241);

        // size2 ids are read, then the stream jumps size1 four-byte slots past the list start:
        // with size1 8 and size2 3, three ids are read and reading resumes 32 bytes after the
        // start.
        long beginPosition = state.Stream.Position;
        ObjectIds = GetValidIds(state, size2);
        state.Stream.Position = beginPosition + size1 * 4;
    }

    private uint[] GetValidIds(ReadState state, int count)
    {
        uint[] result = state.ReadObjectIds(count, AlgVersion.V163, AlgVersion.V241);

        // Before V172, ids below 0x100 (value shifted right by 8 is zero) are dropped: 0x45 goes,
        // 0x1A3 stays.
        if (!state.V172OrAbove)
            result = result.Where(id => (id >> 8) != 0).ToArray();

        return result;
    }
}
