/*
 * Hierarchical difference marked with IDifference_HierarchicalPCBObject; it keeps the child
 * tracking, descriptors and tree export of Difference_HierarchicalObject and only forwards its six
 * constructor arguments.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Differences;

using global::Differences.Interfaces;

internal class Difference_HierarchicalPCBObject : Difference_HierarchicalObject, IDifference_HierarchicalPCBObject
{
    public Difference_HierarchicalPCBObject(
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
