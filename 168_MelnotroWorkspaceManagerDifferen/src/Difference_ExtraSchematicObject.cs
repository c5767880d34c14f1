/*
 * Difference type for extra schematic objects; icon, descriptors and ECO creation are all
 * inherited, and the six constructor arguments reach ExtraObjectDifference unchanged.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Differences;

internal class Difference_ExtraSchematicObject : ExtraObjectDifference
{
    public Difference_ExtraSchematicObject(IDocument aOwnerDocument, TDifferenceKind aDifferenceKind, IDocument aDocument1, IDocument aDocument2, IDMObject aObjectInDocument1, IDMObject aObjectInDocument2)
        : base(aOwnerDocument, aDifferenceKind, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2)
    {
    }
}
