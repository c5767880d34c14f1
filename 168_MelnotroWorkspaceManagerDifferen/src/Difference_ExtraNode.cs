/*
 * Reports an extra node difference and extends the base descriptors with the name of the net that
 * holds the node. Each side's text starts from the ExtraMemberDifference descriptor. It gains " in
 * " plus the full net name only when that side's object and parent both exist and the parent is a
 * net.
 */
using static DXP.Utils;

namespace Melnotro.WorkspaceManager.Differences;

internal class Difference_ExtraNode(
    IDocument aOwnerDocument1,
    TDifferenceKind aDifferenceKind,
    IDocument aDocument11,
    IDocument aDocument21,
    IDMObject aObjectInDocument11,
    IDMObject aObjectInDocument21,
    IDMObject aParentOfObject11,
    IDMObject aParentOfObject21)
    : ExtraMemberDifference(aOwnerDocument1, aDifferenceKind, aDocument11, aDocument21, aObjectInDocument11, aObjectInDocument21, aParentOfObject11, aParentOfObject21)
{
    protected override string ObjectDescriptor1()
    {
        string descr = base.ObjectDescriptor1();
        // The parent must report kind eIdNet and also implement INet. Otherwise the base text is
        // returned unchanged, for example for a node whose parent is some other kind of object.
        if (ObjectInDocument1 != null && ParentOfObject1 != null && ParentOfObject1.DM_ObjectKind() == TWorkspaceObjectId.eIdNet)
        {
            if (ParentOfObject1 is INet net)
            {
                descr += " in " + net.DM_FullNetName();
            }
        }

        return descr;
    }

    protected override string ObjectDescriptor2()
    {
        string descr = base.ObjectDescriptor2();
        // Same rule for the second side, checked independently, so the two texts can differ in
        // whether a net name is added.
        if (ObjectInDocument2 != null && ParentOfObject2 != null && ParentOfObject2.DM_ObjectKind() == TWorkspaceObjectId.eIdNet)
        {
            if (ParentOfObject2 is INet net)
            {
                descr += " in " + net.DM_FullNetName();
            }
        }

        return descr;
    }
}
