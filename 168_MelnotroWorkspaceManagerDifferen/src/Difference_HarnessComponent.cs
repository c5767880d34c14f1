/*
 * Changed harness component difference with no overrides; its descriptors, icon and ECO behaviour
 * all come from ChangedObjectDifference, which receives the six arguments unchanged.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Differences;

internal class Difference_HarnessComponent : ChangedObjectDifference
{
    public Difference_HarnessComponent(
        IDocument aOwnerDocument,
        TDifferenceKind aDifferenceKind,
        IDocument aDocument1,
        IDocument aDocument2,
        IDMObject aObjectInDocument1,
        IDMObject aObjectInDocument2)
        : base(aOwnerDocument, aDifferenceKind, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2)
    {
    }
}
