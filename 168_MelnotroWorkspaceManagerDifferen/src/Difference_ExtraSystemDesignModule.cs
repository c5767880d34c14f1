/*
 * Extra system-design module difference that keeps all inherited behaviour; its constructor only
 * hands the six arguments to ExtraObjectDifference unchanged.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Differences;

internal class Difference_ExtraSystemDesignModule : ExtraObjectDifference
{
    public Difference_ExtraSystemDesignModule(IDocument aOwnerDocument, TDifferenceKind aDifferenceKind, IDocument aDocument1, IDocument aDocument2, IDMObject aObjectInDocument1, IDMObject aObjectInDocument2)
        : base(aOwnerDocument, aDifferenceKind, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2)
    {
    }
}
