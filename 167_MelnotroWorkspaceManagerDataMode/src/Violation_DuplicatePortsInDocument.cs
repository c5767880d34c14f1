/*
 * Records two ports on one sheet that duplicate each other. The constructor stores both ports,
 * registers them as related objects in argument order and places the violation at the first port.
 * The detail text names only the first port's descriptor and then gives both locations.
 */
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Edp.Interfaces.WorkspaceManager.Comp;
using Melnotro.Edp.Interfaces.WorkspaceManager.Db;
using Melnotro.Edp.Interfaces.WorkspaceManager.SCH;
using Melnotro.Edp.Interfaces.WorkspaceManager.Topo;
//---------------------------------------------------------------------------


namespace Melnotro.WorkspaceManager.DataModel
{
internal class Violation_DuplicatePortsInDocument : Violation
{
    public Port Port1 { get; private set; }
    public Port Port2 { get; private set; }
//---------------------------------------------------------------------------
public Violation_DuplicatePortsInDocument (Connective aDocument, Port aPort1, Port aPort2)
        : base(aDocument, RT_Workspace.TErrorKind.eError_DuplicatePortsInDocument)
{
    this.Port1 = aPort1;
    this.Port2 = aPort2;

    AddRelatedObject(this.Port1);
    AddRelatedObject(this.Port2);
    this.Location = this.Port1.Location;
}
//---------------------------------------------------------------------------
public override string GetState_ErrorDetails ()
{
    // The message has the shape "Sheet contains duplicate ports <Port1 descriptor> at <Port1
    // location> and <Port2 location>". Port2's descriptor is not printed.
    return "Sheet contains duplicate ports " + this.Port1.GetState_TreeDescriptorString() + " at " + this.Port1.GetLocationString()
        + " and " + this.Port2.GetLocationString();
}
//---------------------------------------------------------------------------
}
// class
}
// namespace
