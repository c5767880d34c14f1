/*
 * Reports a changed item GUID between two part-properties objects. Each side's descriptor shows
 * that side's GUID followed by its short descriptor in brackets, or is empty when that side has no
 * object.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Differences;

using DXP;

internal class Difference_ItemGUID : ChangedObjectDifference
{
    public Difference_ItemGUID(IDocument aOwnerDocument, TDifferenceKind aDifferenceKind, IDocument aDocument1, IDocument aDocument2, IDMObject aObjectInDocument1, IDMObject aObjectInDocument2)
        : base(aOwnerDocument, aDifferenceKind, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2)
    {
    }

    /// <summary>
    /// Returns StringUtils.SameText of the two GUIDs; unlike the descriptors, it casts both objects
    /// with no null check, so both must be present and implement IPartProperties.
    /// </summary>
    public override bool IsDifferenceInCaseOnly()
    {
        return StringUtils.SameText(((IPartProperties)ObjectInDocument1).DM_ItemGUID(), ((IPartProperties)ObjectInDocument2).DM_ItemGUID());
    }

    protected override string ObjectDescriptor1()
    {
        if (ObjectInDocument1 is not null)
        {
            // For example, GUID G and short descriptor D give "G [D]".
            return ((IPartProperties)ObjectInDocument1).DM_ItemGUID() + " [" + ObjectInDocument1.DM_ShortDescriptorString() + "]";
        }

        return string.Empty;
    }

    protected override string ObjectDescriptor2()
    {
        if (ObjectInDocument2 is not null)
        {
            return ((IPartProperties)ObjectInDocument2).DM_ItemGUID() + " [" + ObjectInDocument2.DM_ShortDescriptorString() + "]";
        }

        return string.Empty;
    }
}
