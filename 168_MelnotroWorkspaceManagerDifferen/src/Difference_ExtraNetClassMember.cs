/*
 * Represents an extra member of a net class. It forwards all eight constructor arguments,
 * including both parent objects, unchanged to ExtraMemberDifference and adds no members.
 */
using static DXP.Utils;

namespace Melnotro.WorkspaceManager.Differences;

internal class Difference_ExtraNetClassMember(
    IDocument aOwnerDocument1,
    TDifferenceKind aDifferenceKind,
    IDocument aDocument11,
    IDocument aDocument21,
    IDMObject aObjectInDocument11,
    IDMObject aObjectInDocument21,
    IDMObject aParentOfObject11,
    IDMObject aParentOfObject21)
    : ExtraMemberDifference(aOwnerDocument1, aDifferenceKind, aDocument11, aDocument21, aObjectInDocument11, aObjectInDocument21, aParentOfObject11, aParentOfObject21);
