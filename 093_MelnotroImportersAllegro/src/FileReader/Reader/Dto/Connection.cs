/*
 * Reads a connection record made of six unknown ints followed by the source and destination ids
 * with their next links. It then builds a BoardData.Connection that carries the record's tag data.
 */
using Melnotro.Importers.Allegro.FileReader.BoardData;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto;

internal class Connection : BaseObject, IConnection
{
    private int unknown1;

    private int unknown2;

    private int unknown3;

    private int unknown4;

    private int unknown5;

    private int unknown6;

    private uint srcObj;

    private uint srcNext;

    private uint obj3;

    private uint dstObj;

    private uint dstNext;

    /// <summary>
    /// SrcNext and DstNext implement IConnection and return the next-link ids read straight after
    /// the source and destination ids.
    /// </summary>
    public uint SrcNext => srcNext;

    public uint DstNext => dstNext;

    public override object CreateObject(BuildState state)
    {
        // The connection is registered first, then its source and destination are resolved with
        // the non-optional GetOrCreateObject, unlike the optional lookups in CLine.
        BoardData.Connection connection = state.RegisterObject(ObjectId, new BoardData.Connection(TagData));
        connection.Source = state.GetOrCreateObject<object>(srcObj);
        connection.Destination = state.GetOrCreateObject<object>(dstObj);
        return connection;
    }

    public override void Read(ReadState state, uint tagData)
    {
        base.Read(state, tagData);
        unknown1 = state.ReadUnknown();
        unknown2 = state.ReadUnknown();
        unknown3 = state.ReadUnknown();
        unknown4 = state.ReadUnknown();
        // The fifth and sixth values are read through the overloads that take V172 and V174.
        unknown5 = state.ReadUnknown(AlgVersion.V172);
        unknown6 = state.ReadUnknown(AlgVersion.V174);
        srcObj = state.ReadObjectId();
        srcNext = state.ReadObjectId();
        obj3 = state.ReadObjectId();
        dstObj = state.ReadObjectId();
        dstNext = state.ReadObjectId();
    }
}
