/*
 * Changed net name difference with no behaviour of its own; its six constructor arguments go
 * straight to ChangedObjectDifference, which does the work.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Differences;

internal class Difference_NetName : ChangedObjectDifference
{
    public Difference_NetName(IDocument aOwnerDocument, TDifferenceKind aDifferenceKind, IDocument aDocument1, IDocument aDocument2, IDMObject aObjectInDocument1, IDMObject aObjectInDocument2)
        : base(aOwnerDocument, aDifferenceKind, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2)
    {
    }
}
