/*
 * Represents a changed class cluster class name. It passes all six constructor arguments straight
 * to ChangedObjectDifference, so all of its behaviour comes from that base.
 */
using RT_Workspace;
using static DXP.Utils;

namespace Melnotro.WorkspaceManager.Differences;

internal class Difference_ClassClusterClassName(
    IDocument aOwnerDocument,
    TDifferenceKind aDifferenceKind,
    IDocument aDocument1,
    IDocument aDocument2,
    IDMObject aObjectInDocument1,
    IDMObject aObjectInDocument2)
    : ChangedObjectDifference(aOwnerDocument, aDifferenceKind, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2);
