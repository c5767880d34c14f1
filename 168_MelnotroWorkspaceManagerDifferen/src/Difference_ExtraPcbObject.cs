/*
 * Gives an extra-object difference its icon and side descriptors from the PCB entity of each
 * compared object, when that object has one. The icon and the side-1 text come from side 1's PCB
 * object id. The side-2 text comes from side 2's id, except that a library component gets a fixed
 * label. A side without an object or entity gets an empty descriptor, and the icon then stays the
 * base one.
 */
using Melnotro.WorkspaceManager.Core;
using RT_Workspace;
namespace Melnotro.WorkspaceManager.Differences;

internal class Difference_ExtraPcbObject : ExtraObjectDifference
{
    public Difference_ExtraPcbObject(IDocument aOwnerDocument, TDifferenceKind aDifferenceKind, IDocument aDocument1, IDocument aDocument2, IDMObject aObjectInDocument1, IDMObject aObjectInDocument2)
        : base(aOwnerDocument, aDifferenceKind, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2)
    {
    }

    public override int GetImageIndex_Impl()
    {
        // The base index is computed first and kept whenever side 1 has no PCB entity; side 2
        // never affects the icon.
        var result = base.GetImageIndex_Impl();
        if (ObjectInDocument1 is not null && DMObjectHelper.HasPcbEntity(ObjectInDocument1))
        {
            result = DMObjectHelper.PcbEntity_ObjectId(ObjectInDocument1).GetImageIndexFromPcbObject();
        }

        return result;
    }

    protected override string ObjectDescriptor1()
    {
        if (ObjectInDocument1 is not null && DMObjectHelper.HasPcbEntity(ObjectInDocument1))
        {
            return EDP.RtPcbUtils.GetStateString_PcbObjectId(DMObjectHelper.PcbEntity_ObjectId(ObjectInDocument1));
        }

        return string.Empty;
    }

    protected override string ObjectDescriptor2()
    {
        if (ObjectInDocument2 is not null && DMObjectHelper.HasPcbEntity(ObjectInDocument2))
        {
            // The library-component check runs before the id lookup, so such an entity never shows
            // its state string; side 1 has no such check.
            if (DMObjectHelper.IsPcbEntityLibComponent(ObjectInDocument2))
            {
                return "Library Component";
            }

            return EDP.RtPcbUtils.GetStateString_PcbObjectId(DMObjectHelper.PcbEntity_ObjectId(ObjectInDocument2));
        }

        return string.Empty;
    }
}
