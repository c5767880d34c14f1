/*
 * Represents changed constraint manager data. It passes all six constructor arguments straight to
 * ChangedObjectDifference and adds no members.
 */
using static DXP.Utils;

namespace Melnotro.WorkspaceManager.Differences;

internal class Difference_ConstraintManagerData(
    IDocument aOwnerDocument,
    TDifferenceKind aDifferenceKind,
    IDocument aDocument1,
    IDocument aDocument2,
    IDMObject aObjectInDocument1,
    IDMObject aObjectInDocument2)
    : ChangedObjectDifference(aOwnerDocument, aDifferenceKind, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2);
