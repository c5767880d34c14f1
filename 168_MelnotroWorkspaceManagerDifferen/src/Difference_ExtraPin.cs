/*
 * Declares the extra-pin member difference with no behaviour of its own: the constructor passes
 * the owner document, kind, both documents, both objects and both parents to ExtraMemberDifference
 * unchanged.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Differences;

internal class Difference_ExtraPin : ExtraMemberDifference
{
    public Difference_ExtraPin(
        IDocument aOwnerDocument,
        TDifferenceKind aDifferenceKind,
        IDocument aDocument1,
        IDocument aDocument2,
        IDMObject aObjectInDocument1,
        IDMObject aObjectInDocument2,
        IDMObject aParentOfObject1,
        IDMObject aParentOfObject2)
        : base(aOwnerDocument, aDifferenceKind, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2, aParentOfObject1, aParentOfObject2)
    {
    }
}
