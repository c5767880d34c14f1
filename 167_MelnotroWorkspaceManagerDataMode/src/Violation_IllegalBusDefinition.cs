/*
 * Records a net item whose bus definition is illegal. The constructor registers the item as the
 * single related object and copies its location. The detail text prints the item's ID and location
 * string.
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
internal class Violation_IllegalBusDefinition : Violation
{
    public NetItem NetItem { get; private set; }
//---------------------------------------------------------------------------
public Violation_IllegalBusDefinition (Connective aDocument, NetItem aNetItem)
        : base(aDocument, RT_Workspace.TErrorKind.eError_IllegalBusDefinition)
{
    this.NetItem = aNetItem;

    AddRelatedObject(this.NetItem);
    this.Location = this.NetItem.Location;
}
//---------------------------------------------------------------------------
public override string GetState_ErrorDetails ()
{
    // Prints the raw ID rather than the tree descriptor, giving "Illegal bus definition <ID> at
    // <location>".
    return "Illegal bus definition " + this.NetItem.ID + " at " + this.NetItem.GetLocationString();
}
//---------------------------------------------------------------------------
}
// class
}
// namespace
