/*
 * Adjusts whether the change order action applies for an extra parameter difference. It starts
 * from the base ECO_Action result and can only narrow it: a false from the base is never turned
 * into true.
 */
using Melnotro.WorkspaceManager.Core;
using RT_Workspace;
using static DXP.Utils;

namespace Melnotro.WorkspaceManager.Differences;

internal class Difference_ExtraParameter(
    IDocument aOwnerDocument1,
    TDifferenceKind aDifferenceKind,
    IDocument aDocument11,
    IDocument aDocument21,
    IDMObject aObjectInDocument11,
    IDMObject aObjectInDocument21,
    IDMObject aParentOfObject11,
    IDMObject aParentOfObject21)
    : ExtraMemberDifference(aOwnerDocument1, aDifferenceKind, aDocument11, aDocument21, aObjectInDocument11, aObjectInDocument21, aParentOfObject11, aParentOfObject21)
{
    public override bool ECO_Action(TECO_Mode aMode)
    {
        bool @base = base.ECO_Action(aMode);
        // Applies only when the base allows the action, the PrimitiveParamsECO feature is on and
        // the mode is DiffDlg_ECOModeFinished. In that case the result is false for actions that
        // DifferenceManagerUtils classes as going from a PCB document to a non-PCB document.
        if (@base && ProductFeatures.PrimitiveParamsECO && aMode == TECO_Mode.DiffDlg_ECOModeFinished)
        {
            return !DifferenceManagerUtils.IsFromPCBToNotPCBDocumentAction(SynchronizeAction(), ObjectInDocument1,
                Document1, Document2);
        }

        return @base;
    }
}
