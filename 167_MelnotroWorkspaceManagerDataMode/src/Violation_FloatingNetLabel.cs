/*
 * Records a net label that connects to nothing. The constructor registers the label as the only
 * related object and copies its location. The detail text formats that stored location through
 * Violation.StringFromLocation instead of asking the label.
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
internal class Violation_FloatingNetLabel : Violation
{
    public NetLabel NetLabel { get; private set; }
//---------------------------------------------------------------------------
public Violation_FloatingNetLabel (Connective aDocument, NetLabel aNetLabel)
        : base(aDocument, RT_Workspace.TErrorKind.eError_FloatingNetLabel)
{
    this.NetLabel = aNetLabel;

    AddRelatedObject(this.NetLabel);
    this.Location = this.NetLabel.Location;
}
//---------------------------------------------------------------------------
public override string GetState_ErrorDetails ()
{
    // The position comes from the violation's own Location. A later change to this.Location
    // therefore also changes the printed position.
    return "Floating " + this.NetLabel.GetState_TreeDescriptorString() + " at " + Violation.StringFromLocation(this.Location);
}
//---------------------------------------------------------------------------
}
// class
}
// namespace
