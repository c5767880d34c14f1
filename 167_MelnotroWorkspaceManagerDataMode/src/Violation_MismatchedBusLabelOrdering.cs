/*
 * Records two bus items on one net that disagree on bus ordering. The constructor registers the
 * net and both items, in that order, and places the violation at the first item. The detail text
 * names the net by its full name and maps each item's BusKind to a label through
 * Consts.cBusKindStrings.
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
internal class Violation_MismatchedBusLabelOrdering : Violation
{
    public Net Net { get; private set; }
    public NetItem NetItem1 { get; private set; }
    public NetItem NetItem2 { get; private set; }
//---------------------------------------------------------------------------
public Violation_MismatchedBusLabelOrdering (Connective aDocument, Net aNet, NetItem aNetItem1, NetItem aNetItem2)
        : base(aDocument, RT_Workspace.TErrorKind.eError_MismatchedBusLabelOrdering)
{
    this.Net = aNet;
    this.NetItem1 = aNetItem1;
    this.NetItem2 = aNetItem2;

    AddRelatedObject(this.Net);
    AddRelatedObject(this.NetItem1);
    AddRelatedObject(this.NetItem2);
    this.Location = this.NetItem1.Location;
}
//---------------------------------------------------------------------------
public override string GetState_ErrorDetails ()
{
    // BusKind is used directly as an index into cBusKindStrings, so each item's kind must be a
    // valid index of that table. The message has the shape "Mismatched bus ordering on <net>
    // <kind1> and <kind2>", with NetItem1 first.
    return "Mismatched bus ordering on " + this.Net.GetState_FullNetName()
        + " " + Melnotro.Edp.Interfaces.WorkspaceManager.Consts.cBusKindStrings[NetItem1.BusKind]
        + " and " + Melnotro.Edp.Interfaces.WorkspaceManager.Consts.cBusKindStrings[NetItem2.BusKind];
}
//---------------------------------------------------------------------------
}
// class
}
// namespace
