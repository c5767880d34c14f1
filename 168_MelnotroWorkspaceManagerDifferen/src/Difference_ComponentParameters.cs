/*
 * Carries a whole list of component parameter changes as one difference, always of kind
 * eDifference_ComponentParameters, and turns them into a single change order. CreateECO asks
 * SynchronizeAction which side to modify. It then copies the stored changes into an interface list
 * adapter and passes that adapter, together with both objects, to
 * CreateECO_ChangeComponentParameters.
 */
using System.Collections.Generic;
using DMObjectInteraction.Interfaces;
using IComponentParametersChange = Differences.Interfaces.IComponentParametersChange;
using RT_InterfaceListAdapter;
using static DXP.Utils;

namespace Melnotro.WorkspaceManager.Differences;

/// <summary>
/// This is a special case not following the ordinary Model workflow. The difference contains a list of parameter
/// changes and the ECO creation function is expected to handle all these changes at once.
/// </summary>
internal class Difference_ComponentParameters(
    IDocument aOwnerDocument,
    List<IComponentParametersChange> aChanges,
    IDocument aDocument1,
    IDocument aDocument2,
    IDMObject aObjectInDocument1,
    IDMObject aObjectInDocument2) :
        ChangedObjectDifference(
            aOwnerDocument,
            TDifferenceKind.eDifference_ComponentParameters,
            aDocument1,
            aDocument2,
            aObjectInDocument1,
            aObjectInDocument2)
{
    /// <summary>
    /// Keeps a reference to the caller's list and reads it only when CreateECO runs, so later edits
    /// by the caller are seen.
    /// </summary>
    private List<IComponentParametersChange> changes = aChanges;

    public override void CreateECO(IChangeManager aChangeManager)
    {
        // Builds a fresh adapter on each call, copying the changes in list order. An empty list
        // yields an empty adapter.
        IInterfaceListAdapter GetChangeList()
        {
            IInterfaceListAdapter list = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter();
            for (int i = 0, loopTo = changes.Count; i < loopTo; i++)
            {
                list.Add(changes[i]);
            }

            return list;
        }

        // Any other synchronize action creates no change order.
        switch (SynchronizeAction())
        {
            case DifferenceManagerTypes.SynchronizeAction.eChangeObjectInDocument1:
                // Document1 side: ObjectInDocument1 is passed first and ObjectInDocument2 second.
                // The modification kind comes from mapping DifferenceKind through
                // DifferenceToModificationMap.
                aChangeManager.CreateECO_ChangeComponentParameters(Document1,
                    RT_Workspace.Consts.DifferenceToModificationMap[DifferenceKind], ObjectInDocument1, ObjectInDocument2,
                    GetChangeList());
                break;

            case DifferenceManagerTypes.SynchronizeAction.eChangeObjectInDocument2:
                // Mirror of the case above: Document2 and its object come first, with
                // ObjectInDocument1 second.
                aChangeManager.CreateECO_ChangeComponentParameters(Document2,
                    RT_Workspace.Consts.DifferenceToModificationMap[DifferenceKind], ObjectInDocument2, ObjectInDocument1,
                    GetChangeList());
                break;
        }
    }
}
