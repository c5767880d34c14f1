/*
 * Describes a difference in a component's source library name. It counts as case-only when both
 * names match under StringUtils.SameText. Each side displays the library name followed by the
 * bracketed short descriptor, or empty text when that side has no object.
 */
using DXP;
using static DXP.Utils;

namespace Melnotro.WorkspaceManager.Differences;

internal class Difference_ComponentLibrary(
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
        // Casts both objects without a null check, so both sides must exist for this comparison.
        return StringUtils.SameText(
            ((IComponent)ObjectInDocument1).DM_SourceLibraryName(),
            ((IComponent)ObjectInDocument2).DM_SourceLibraryName());
    }

    protected override string ObjectDescriptor1()
    {
        if (ObjectInDocument1 != null)
        {
            // For example, a library name of Lib1 gives "Lib1 [" plus the short descriptor plus
            // "]".
            return ((IComponent)ObjectInDocument1).DM_SourceLibraryName() + " [" + ObjectInDocument1.DM_ShortDescriptorString() + "]";
        }
        return string.Empty;
    }

    protected override string ObjectDescriptor2()
    {
        if (ObjectInDocument2 != null)
        {
            return ((IComponent)ObjectInDocument2).DM_SourceLibraryName() + " [" + ObjectInDocument2.DM_ShortDescriptorString() + "]";
        }
        return string.Empty;
    }
}
