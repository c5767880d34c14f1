/*
 * Records a net item with an illegal bus range value. The constructor registers only that item as
 * a related object and places the violation at it. GetState_ErrorDetails prints the item's ID
 * followed by its location string.
 */
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Edp.Interfaces.WorkspaceManager.Comp;
using Melnotro.Edp.Interfaces.WorkspaceManager.Db;
using Melnotro.Edp.Interfaces.WorkspaceManager.SCH;
using Melnotro.Edp.Interfaces.WorkspaceManager.Topo;
using Melnotro.WorkspaceManager.Core;
//---------------------------------------------------------------------------


namespace Melnotro.WorkspaceManager.DataModel
{
internal class Violation_IllegalBusRangeValue : Violation
{
    /// <summary>
    /// The reported item. Its ID and location make up the message, and it must be non-null because
    /// its Location is read in the constructor.
    /// </summary>
    public NetItem NetItem { get; private set; }
//---------------------------------------------------------------------------
public Violation_IllegalBusRangeValue (Connective aDocument, NetItem aNetItem)
        : base(aDocument, RT_Workspace.TErrorKind.eError_IllegalBusRangeValue)
{
    this.NetItem = aNetItem;

    AddRelatedObject(this.NetItem);
    this.Location = this.NetItem.Location;
}
//---------------------------------------------------------------------------
public override string GetState_ErrorDetails ()
{
    return "Illegal bus range value " + this.NetItem.ID + " at " + this.NetItem.GetLocationString();
}
//---------------------------------------------------------------------------
}
// class
}
// namespace
