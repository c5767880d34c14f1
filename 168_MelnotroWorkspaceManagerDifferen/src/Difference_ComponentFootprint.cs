/*
 * Represents a component footprint difference. It counts as case-only only when both the footprint
 * names and the footprint revision GUIDs match under StringUtils.SameText. Both descriptors go
 * through one shared helper. When the names match but the revision GUIDs differ, the helper
 * appends each side's item revision, looked up through RtEdmsUtils, so that the two sides can be
 * told apart.
 */
using DXP;
using EDP;
using static DXP.Utils;

namespace Melnotro.WorkspaceManager.Differences;

internal class Difference_ComponentFootprint(
    IDocument aOwnerDocument,
    TDifferenceKind aDifferenceKind,
    IDocument aDocument1,
    IDocument aDocument2,
    IDMObject aObjectInDocument1,
    IDMObject aObjectInDocument2)
    : ChangedObjectDifference(aOwnerDocument, aDifferenceKind, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2)
{
    public override bool IsDifferenceInCaseOnly()
    {
        IComponent lhs = (IComponent)ObjectInDocument1;
        IComponent rhs = (IComponent)ObjectInDocument2;

        // Both checks must pass. The same name with a different revision GUID is a real
        // difference, not a change of case.
        return StringUtils.SameText(lhs.DM_Footprint(), rhs.DM_Footprint()) &&
               StringUtils.SameText(((IPartProperties)lhs).DM_FootprintRevisionGUID(),
                   ((IPartProperties)rhs).DM_FootprintRevisionGUID());
    }

    public override int GetImageIndex_Impl()
    {
        return 36;
    }

    /// <summary>
    /// Each descriptor delegates to the shared helper, which compares both sides in the same way.
    /// </summary>
    protected override string ObjectDescriptor1()
    {
        return ObjectDescriptor(ObjectInDocument1);
    }

    protected override string ObjectDescriptor2()
    {
        return ObjectDescriptor(ObjectInDocument2);
    }

    private string ObjectDescriptor(IDMObject aObj)
    {
        if (aObj == null)
        {
            return string.Empty;
        }

        // Computed from both stored objects rather than from aObj, so both descriptors make the
        // same choice. This requires both objects to be non-null.
        bool footprintBelowSameName = StringUtils.SameText(((IComponent)ObjectInDocument1).DM_Footprint(),
                                          ((IComponent)ObjectInDocument2).DM_Footprint()) &&
                                      !StringUtils.SameText(
                                          ((IPartProperties)ObjectInDocument1).DM_FootprintRevisionGUID(),
                                          ((IPartProperties)ObjectInDocument2).DM_FootprintRevisionGUID());

        IComponent lComp = (IComponent)aObj;
        string footprintName = lComp.DM_Footprint();
        if (footprintBelowSameName)
        {
            // Looks up the item revision from this side's vault GUID and footprint revision GUID.
            // The first and third outputs are discarded.
            if (!RtEdmsUtils.GetItemNamesFromGUIDs(
                    ((IPartProperties)lComp).DM_VaultGUID(), 
                    ((IPartProperties)lComp).DM_FootprintRevisionGUID(),
                    true, 
                    out string _,
                    out string footprintItemRevision,
                    out string _))
                {
                    // When the lookup fails, this placeholder text stands in for the revision.
                    footprintItemRevision = "Unavailable footprint";
                }

            // For example, a name of SOIC8 with revision R2 becomes "SOIC8(R2)" before the short
            // descriptor is added.
            footprintName = footprintName + "(" + footprintItemRevision + ")";
        }

        // Appended in every case, so a plain name difference still shows which object it belongs
        // to.
        footprintName += " [" + aObj.DM_ShortDescriptorString() + "]";

        return footprintName;
    }
}
