/*
 * Describes a difference in a component's comment text between two documents. The pair counts as
 * differing only in letter case when both comments match under StringUtils.SameText. Each side's
 * display text is its comment followed by the object's short descriptor in brackets.
 */
using DXP;
using static DXP.Utils;

namespace Melnotro.WorkspaceManager.Differences;

internal class Difference_ComponentComment(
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
        // Both objects must be non-null IComponent instances, because both are cast and called
        // without a check.
        return StringUtils.SameText(
            ((IComponent)ObjectInDocument1).DM_Comment(),
            ((IComponent)ObjectInDocument2).DM_Comment());
    }

    protected override string ObjectDescriptor1()
    {
        // A missing object gives an empty descriptor. For example, a comment of 10k gives "10k ["
        // plus the short descriptor plus "]".
        if (ObjectInDocument1 != null)
        {
            return ((IComponent)ObjectInDocument1).DM_Comment() + " [" + ObjectInDocument1.DM_ShortDescriptorString() +
                   "]";
        }

        return string.Empty;
    }

    protected override string ObjectDescriptor2()
    {
        if (ObjectInDocument2 != null)
        {
            return ((IComponent)ObjectInDocument2).DM_Comment() + " [" + ObjectInDocument2.DM_ShortDescriptorString() +
                   "]";
        }

        return string.Empty;
    }
}
