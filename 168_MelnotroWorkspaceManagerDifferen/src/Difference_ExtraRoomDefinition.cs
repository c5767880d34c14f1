/*
 * Separate type for an extra room definition difference that relies wholly on
 * ExtraObjectDifference; the constructor forwards its six arguments in the same order.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Differences;

internal class Difference_ExtraRoomDefinition : ExtraObjectDifference
{
    public Difference_ExtraRoomDefinition(IDocument aOwnerDocument, TDifferenceKind aDifferenceKind, IDocument aDocument1, IDocument aDocument2, IDMObject aObjectInDocument1, IDMObject aObjectInDocument2)
        : base(aOwnerDocument, aDifferenceKind, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2)
    {
    }
}
