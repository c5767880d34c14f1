/*
 * A connective list for removed net items in which items count as owned unless their kind is PCB
 * pad, generic PCB object or line.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel;

internal class RemovedNetItems : OwnedConnectiveList
{
    public RemovedNetItems(Connective aDocument, DXP.Types.CompareFunction aCompareFunction, DXP.Types.TDuplicates aDuplicates) : base(aDocument, aCompareFunction, aDuplicates)
    {
    }
    /// <summary>
    /// Checks each item's object kind and returns false only for the three kinds listed.
    /// </summary>
    protected override bool IsOwned(Connective connective)
    {
        return connective.ObjectKind != TWorkspaceObjectId.eOpenPcb_Pad
               && connective.ObjectKind != TWorkspaceObjectId.eGenericPCBObject
               && connective.ObjectKind != TWorkspaceObjectId.eIdLine;
    }
}
