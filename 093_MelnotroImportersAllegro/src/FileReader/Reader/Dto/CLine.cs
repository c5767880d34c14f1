/*
 * Reads a linked-parent record that carries thirteen object ids after the base fields, and builds
 * a BoardData.CLine from some of them. Building resolves a chain of graphic objects together with
 * the source, destination and placed component. SrcNext and DstNext expose the next-link ids that
 * are read after the source and destination, through IConnection.
 */
using Melnotro.Importers.Allegro.FileReader.BoardData;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto;

internal class CLine : BaseLinkedParentObject, IConnection
{
    private uint obj3;

    private uint obj4;

    private uint obj5;

    private uint placedComponentObj;

    private uint obj7;

    private uint srcObj;

    private uint srcNext;

    private uint obj10;

    private uint dstObj;

    private uint dstNext;

    private uint graphObj;

    private uint obj14;

    private uint obj15;

    public uint SrcNext => srcNext;

    public uint DstNext => dstNext;

    public override object CreateObject(BuildState state)
    {
        // The chain of graphic objects starts at graphObj and uses this record's id as its parent.
        BoardData.GraphObject passageLayer = state.BuildChain<BoardData.GraphObject>(graphObj, ObjectId);
        // The CLine is registered before its source, destination and component are looked up. All
        // three lookups use the optional form, unlike Connection.
        BoardData.CLine cline = state.RegisterObject(ObjectId, new BoardData.CLine(passageLayer, TagData));
        cline.Source = state.GetOrCreateObjectOptional<object>(srcObj);
        cline.Destination = state.GetOrCreateObjectOptional<object>(dstObj);
        cline.PlacedComponent = state.GetOrCreateObjectOptional<BoardData.PlacedComponent>(placedComponentObj);
        return cline;
    }

    public override void Read(ReadState state, uint tagData)
    {
        // The fields must be read in exactly this order to match the record layout, since every id
        // read moves the stream forward.
        base.Read(state, tagData);
        obj3 = state.ReadObjectId();
        obj4 = state.ReadObjectId();
        obj5 = state.ReadObjectId();
        // These two ids are read through the overload that takes AlgVersion.V172.
        placedComponentObj = state.ReadObjectId(AlgVersion.V172);
        obj7 = state.ReadObjectId(AlgVersion.V172);
        srcObj = state.ReadObjectId();
        srcNext = state.ReadObjectId();
        obj10 = state.ReadObjectId();
        dstObj = state.ReadObjectId();
        dstNext = state.ReadObjectId();
        graphObj = state.ReadObjectId();
        obj14 = state.ReadObjectId();
        obj15 = state.ReadObjectId();
    }
}
