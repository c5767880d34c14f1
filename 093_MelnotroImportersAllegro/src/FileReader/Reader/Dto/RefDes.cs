/*
 * Reads a reference designator record and builds a BoardData.RefDes from its text and the
 * component that owns it.
 */
using Melnotro.Importers.Allegro.FileReader.BoardData;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto;

internal class RefDes : BaseLinkedParentObject
{
    private int unknown1;
    private int unknown2;
    private uint placedComponentObj;
    private string text;
    private uint pinObj;
    private int unknown4;
    private int unknown5;
    private uint netPinObj;

    protected override bool HasParent16 => false;

    public override void Read(ReadState state, uint tagData)
    {
        base.Read(state, tagData);

        // unknown1 sits at a version-dependent place: here for V172+, and after the placed
        // component id for V163–V166.
        unknown1 = state.ReadUnknown(AlgVersion.V172, AlgVersion.V241);
        unknown2 = state.ReadUnknown(AlgVersion.V172, AlgVersion.V241);
        placedComponentObj = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        unknown1 = state.ReadUnknown(AlgVersion.V163, AlgVersion.V166);
        text = state.ReadName(AlgVersion.V163, AlgVersion.V241);
        
        pinObj = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        unknown4 = state.ReadUnknown(AlgVersion.V163, AlgVersion.V241);
        unknown5 = state.ReadUnknown(AlgVersion.V163, AlgVersion.V241);
        netPinObj = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
    }

    public override object CreateObject(BuildState state)
    {
        // V172+ resolves ParentObj with the non-optional GetOrCreateObject, unlike PinNumber.
        // Older files walk NextObj over RefDes records to a Component record.
        var component = state.V172OrAbove
            ? state.GetOrCreateObject<BoardData.Component>(this.ParentObj)
            : state.GetOrCreateObjectByChain<RefDes, Component, BoardData.Component>(this.NextObj, (rd => rd.NextObj));

        return state.RegisterObject(this.ObjectId, new BoardData.RefDes(text, component));
    }
}
