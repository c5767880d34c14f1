/*
 * Changed parameter value difference whose ECO_Action follows the base result, except that during
 * reporting with primitive parameter ECOs enabled it rejects PCB-to-non-PCB actions.
 */
using RT_Workspace;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.Differences;

internal class Difference_ParameterValue : ChangedObjectDifference
{
    public Difference_ParameterValue(IDocument aOwnerDocument, TDifferenceKind aDifferenceKind, IDocument aDocument1, IDocument aDocument2, IDMObject aObjectInDocument1, IDMObject aObjectInDocument2)
        : base(aOwnerDocument, aDifferenceKind, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2)
    {
    }

    public override bool ECO_Action(TECO_Mode aMode)
    {
        var lRetVal = base.ECO_Action(aMode);
        // All three conditions must hold before the extra check runs, so a false base result is
        // never turned into true.
        if (lRetVal && ProductFeatures.PrimitiveParamsECO && aMode == TECO_Mode.eECOCreateReporting)
        {
            lRetVal = !DifferenceManagerUtils.IsFromPCBToNotPCBDocumentAction(SynchronizeAction(), ObjectInDocument1, Document1, Document2);
        }

        return lRetVal;
    }
}
