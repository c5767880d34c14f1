/*
 * Extra xSignal class member difference that inherits everything from ExtraMemberDifference; all
 * eight constructor arguments, including both parent objects, are passed through in the same
 * order.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Differences;

internal class Difference_ExtraxSignalClassMember : ExtraMemberDifference
{
    public Difference_ExtraxSignalClassMember(
        IDocument aOwnerDocument1,
        TDifferenceKind aDifferenceKind,
        IDocument aDocument11,
        IDocument aDocument21,
        IDMObject aObjectInDocument11,
        IDMObject aObjectInDocument21,
        IDMObject aParentOfObject11,
        IDMObject aParentOfObject21)
        : base(aOwnerDocument1, aDifferenceKind, aDocument11, aDocument21, aObjectInDocument11, aObjectInDocument21, aParentOfObject11, aParentOfObject21)
    {
    }
}
