/*
 * Reads a device-file record after the common base fields and turns it into a BoardData.DeviceFile
 * that carries only the record's name, registered under the record's ObjectId.
 */
#nullable enable
using Melnotro.Importers.Allegro.FileReader.Common;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto;

internal class DeviceFile : BaseObject
{
    private string function = null!;

    private string name = null!;

    private uint objId1;
    private uint objId2;

    private uint firstPin;

    public override void Read(ReadState state, uint tagData)
    {
        base.Read(state, tagData);

        function = state.ReadName(AlgVersion.V163, AlgVersion.V241);

        state.ReadUnknown(AlgVersion.V174, AlgVersion.V241);
        // The name sits in a fixed 32-byte field: the stream is moved to 32 bytes past its start
        // whatever ReadString consumed, so the object ids that follow are read at the right
        // offset.
        long beginPosition = state.Stream.Position;
        name = state.ReadString(AlgVersion.V163, AlgVersion.V241);
        state.Stream.Position = beginPosition + 32;

        objId1 = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        objId2 = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);

        firstPin = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        state.ReadUnknown(AlgVersion.V172, AlgVersion.V241);
    }

    public override object CreateObject(BuildState state)
    {
        return state.RegisterObject(ObjectId, new BoardData.DeviceFile(name));
    }


}
