/*
 * Reads a 3D map attachment: the base header, then a fixed 256-byte string, then records where the
 * payload starts and shrinks its size to match.
 */
using Melnotro.Importers.Allegro.FileReader.Reader.Constants;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto.Attachments;

internal class Map3DAttachment : BaseAttachment
{
    private const int ExtraDataSize = 256;

    public Map3DAttachment(string relPath) : base(relPath, true)
    {

    }

    public override void Read(ReadState state, uint tagData, int size, string name)
    {
        base.Read(state, tagData, size, name);
        state.ReadString(ExtraDataSize, AlgVersion.V163, AlgVersion.V241);

        // Captured after the extra string, so Position marks where the remaining data begins.
        Position = state.Stream.Position;
        // base class size = full block - extra data -> so fix size.
        Size -= ExtraDataSize;
    }
}
