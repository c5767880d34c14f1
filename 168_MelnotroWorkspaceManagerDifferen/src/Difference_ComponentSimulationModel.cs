/*
 * Turns a component simulation model difference into a change order. Depending on
 * SynchronizeAction, it calls CreateECO_ChangeObject on Document1 or Document2. That side's object
 * is passed first and the other side's second, with the modification kind taken from
 * GetState_ModificationKind.
 */
using static DXP.Utils;

namespace Melnotro.WorkspaceManager.Differences;

internal class Difference_ComponentSimulationModel(
    IDocument aOwnerDocument,
    TDifferenceKind aDifferenceKind,
    IDocument aDocument1,
    IDocument aDocument2,
    IDMObject aObjectInDocument1,
    IDMObject aObjectInDocument2)
    : ChangedObjectDifference(aOwnerDocument, aDifferenceKind, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2)
{
    public override void CreateECO(IChangeManager aChangeManager)
    {
        // Actions other than changing one side's object add nothing to the change manager.
        switch (SynchronizeAction())
        {
            case DifferenceManagerTypes.SynchronizeAction.eChangeObjectInDocument1:
                aChangeManager.CreateECO_ChangeObject(Document1, GetState_ModificationKind(), ObjectInDocument1, ObjectInDocument2);
                break;

            case DifferenceManagerTypes.SynchronizeAction.eChangeObjectInDocument2:
                aChangeManager.CreateECO_ChangeObject(Document2, GetState_ModificationKind(), ObjectInDocument2, ObjectInDocument1);
                break;
        }
    }
}
