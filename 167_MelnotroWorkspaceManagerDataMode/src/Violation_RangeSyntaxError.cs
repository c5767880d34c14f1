/*
 * Records a net item whose bus range cannot be parsed. The constructor registers only that item
 * and copies its location. The detail text prints the item's ID and location string.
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
internal class Violation_RangeSyntaxError : Violation
{
    /// <summary>
    /// The reported item. It must be non-null because its Location is read in the constructor.
    /// </summary>
    public NetItem NetItem { get; private set; }
//---------------------------------------------------------------------------
public Violation_RangeSyntaxError (Connective aDocument, NetItem aNetItem)
        : base(aDocument, RT_Workspace.TErrorKind.eError_RangeSyntaxError)
{
    this.NetItem = aNetItem;

    AddRelatedObject(this.NetItem);
    this.Location = this.NetItem.Location;
}
//---------------------------------------------------------------------------
public override string GetState_ErrorDetails ()
{
    // The message has the shape "Bus range syntax error <ID> at <location>".
    return "Bus range syntax error " + this.NetItem.ID + " at " + this.NetItem.GetLocationString();
}
//---------------------------------------------------------------------------
}
// class
}
// namespace
