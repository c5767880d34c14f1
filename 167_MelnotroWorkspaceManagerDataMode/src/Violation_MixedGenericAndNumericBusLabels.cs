/*
 * Records two bus items on one net that mix generic and numeric labels. The constructor registers
 * the net and both items, net first, and places the violation at the first item. The detail text
 * gives the net's full name and the bus kinds of both items.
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
internal class Violation_MixedGenericAndNumericBusLabels : Violation
{
    public Net Net { get; private set; }
    public NetItem NetItem1 { get; private set; }
    public NetItem NetItem2 { get; private set; }
//---------------------------------------------------------------------------
public Violation_MixedGenericAndNumericBusLabels (Connective aDocument, Net aNet, NetItem aNetItem1, NetItem aNetItem2)
        : base(aDocument, RT_Workspace.TErrorKind.eError_MixedGenericAndNumericBusLabels)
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
    // Each BusKind is used directly as an index into Consts.cBusKindStrings, so it must lie within
    // that table. The labels print in item order, giving "... on <net> <kind1> and <kind2>".
    return "Mismatched generic and numeric bus labeling on " + this.Net.GetState_FullNetName()
        + " " + Melnotro.Edp.Interfaces.WorkspaceManager.Consts.cBusKindStrings[NetItem1.BusKind]
        + " and " + Melnotro.Edp.Interfaces.WorkspaceManager.Consts.cBusKindStrings[NetItem2.BusKind];
}
//---------------------------------------------------------------------------
}
// class
}
// namespace
