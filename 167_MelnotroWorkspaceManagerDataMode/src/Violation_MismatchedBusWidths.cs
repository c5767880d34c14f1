/*
 * Records two items on one bus section whose bus widths differ. The constructor registers the net
 * and both items, in that order, and places the violation at the first item. The detail text shows
 * the net's full name and both widths.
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
internal class Violation_MismatchedBusWidths : Violation
{
    public Net Net { get; private set; }
    public NetItem NetItem1 { get; private set; }
    public NetItem NetItem2 { get; private set; }
//---------------------------------------------------------------------------
public Violation_MismatchedBusWidths (Connective aDocument, Net aNet, NetItem aNetItem1, NetItem aNetItem2)
        : base(aDocument, RT_Workspace.TErrorKind.eError_MismatchedBusWidths)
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
    // The widths print through ToString in item order. For example, widths 8 and 16 give a message
    // ending in "(8 and 16)".
    return "Mismatched bus widths on bus section " + this.Net.GetState_FullNetName() + "  (" + this.NetItem1.BusWidth.ToString() + " and " + this.NetItem2.BusWidth.ToString() + ")";
}
//---------------------------------------------------------------------------
}
// class
}
// namespace
