#nullable enable

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto;

internal class DesignObject : BaseObject
{
    internal const int NotAssignedLayerId16 = 0xFD; // 253

    private uint tagData;

    private BaseDesignObject? data;


    public override string DebugDisplay => base.DebugDisplay + "." + (data?.GetType().Name ?? $"{tagData:X4}");

    public override void Read(ReadState state, uint tagData)
    {
        this.tagData = tagData;

        // The size word counts 4-byte words and includes three words of header, so 10 means 7
        // words of payload after the header.
        int recordSize = state.ReadInt32(AlgVersion.V163, AlgVersion.V241) / 4 - 3;
        base.Read(state, tagData);

        long endPosition = state.Stream.Position;

        if (tagData == 0x518 /* 1304 */ && !state.V172OrAbove)
        {
            data = new LayerObject();
            data.Read(state, recordSize, tagData);
        }

        // The stream is always moved to the record end, so unhandled tags and older layer records
        // are skipped without being decoded.
        state.Stream.Position = endPosition + recordSize * 4;
    }

    public override void Build(BuildState state)
    {
        data?.Build(state);
    }
}
