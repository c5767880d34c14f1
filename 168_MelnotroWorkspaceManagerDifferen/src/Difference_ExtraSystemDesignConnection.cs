/*
 * Extra system-design connection difference with no overrides, so its display and ECO behaviour is
 * inherited; the constructor forwards all six arguments to ExtraObjectDifference.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Differences;

internal class Difference_ExtraSystemDesignConnection : ExtraObjectDifference
{
    public Difference_ExtraSystemDesignConnection(IDocument aOwnerDocument, TDifferenceKind aDifferenceKind, IDocument aDocument1, IDocument aDocument2, IDMObject aObjectInDocument1, IDMObject aObjectInDocument2)
        : base(aOwnerDocument, aDifferenceKind, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2)
    {
    }
}
