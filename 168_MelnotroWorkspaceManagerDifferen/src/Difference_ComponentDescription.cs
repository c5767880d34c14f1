/*
 * Describes a difference in component description text. It counts as case-only when both
 * descriptions match under StringUtils.SameText. Each side displays its description followed by
 * the bracketed short descriptor, or empty text when that side has no object.
 */
using DXP;
using static DXP.Utils;

namespace Melnotro.WorkspaceManager.Differences;

internal class Difference_ComponentDescription(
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
        // Needs both objects present and castable to IComponent, since neither side is
        // null-checked here.
        return StringUtils.SameText(
            ((IComponent)ObjectInDocument1).DM_Description(),
            ((IComponent)ObjectInDocument2).DM_Description());
    }

    protected override string ObjectDescriptor1()
    {
        // Guards only the display path, so a difference whose object is on one side still renders
        // the other side.
        if (ObjectInDocument1 != null)
        {
            return ((IComponent)ObjectInDocument1).DM_Description() + " [" + ObjectInDocument1.DM_ShortDescriptorString() + "]";
        }
        return string.Empty;
    }

    protected override string ObjectDescriptor2()
    {
        if (ObjectInDocument2 != null)
        {
            return ((IComponent)ObjectInDocument2).DM_Description() + " [" + ObjectInDocument2.DM_ShortDescriptorString() + "]";
        }
        return string.Empty;
    }
}
