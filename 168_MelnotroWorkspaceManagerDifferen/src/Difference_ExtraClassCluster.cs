/*
 * Represents an extra class cluster. It forwards all six constructor arguments unchanged to
 * ExtraObjectDifference and adds no members.
 */
using static DXP.Utils;

namespace Melnotro.WorkspaceManager.Differences;

internal class Difference_ExtraClassCluster(
    IDocument aOwnerDocument,
    TDifferenceKind aDifferenceKind,
    IDocument aDocument1,
    IDocument aDocument2,
    IDMObject aObjectInDocument1,
    IDMObject aObjectInDocument2)
    : ExtraObjectDifference(aOwnerDocument, aDifferenceKind, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2);
