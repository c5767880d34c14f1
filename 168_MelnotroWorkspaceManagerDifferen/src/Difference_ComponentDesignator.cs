/*
 * Decides whether a component designator difference is only a change of letter case. It compares
 * the two physical designators with StringUtils.SameText.
 */
using Melnotro.WorkspaceManager.Core.Helpers;
using DXP;
using static DXP.Utils;

namespace Melnotro.WorkspaceManager.Differences;

internal class Difference_ComponentDesignator(
    IDocument aOwnerDocument,
    TDifferenceKind aDifferenceKind,
    IDocument aDocument1,
    IDocument aDocument2,
    IDMObject aObjectInDocument1,
    IDMObject aObjectInDocument2)
    : ChangedObjectDifference(aOwnerDocument, aDifferenceKind, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2)
{
    public override bool IsDifferenceInCaseOnly()
    {
        // While FeaturesHelper reports harness source enabled, designators never count as
        // case-only differences, whatever their text.
        if (FeaturesHelper.IsHarnessSourceEnabled())
        {
            return false;
        }

        // Compares physical designators and needs both objects present.
        return StringUtils.SameText(
            ((IComponent)ObjectInDocument1).DM_PhysicalDesignator(),
            ((IComponent)ObjectInDocument2).DM_PhysicalDesignator());
    }
}
