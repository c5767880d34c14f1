/*
 * Records a port that has no matching sheet entry. The constructor registers the port and then the
 * net, and places the violation at the port. The detail text uses only the port's ID and location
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
internal class Violation_PortNotLinkedToSheetSymbol : Violation
{
    public Port Port { get; private set; }
    /// <summary>
    /// Net passed along with the port. It is registered as a related object but does not appear in
    /// the message.
    /// </summary>
    public Net Net { get; private set; }
//---------------------------------------------------------------------------
public Violation_PortNotLinkedToSheetSymbol (Connective aDocument, Net aNet, Port aPort)
        : base(aDocument, RT_Workspace.TErrorKind.eError_PortNotLinkedToSheetSymbol)
{
    this.Port = aPort;
    this.Net = aNet;

    AddRelatedObject(this.Port);
    AddRelatedObject(this.Net);
    this.Location = this.Port.Location;
}
//---------------------------------------------------------------------------
public override string GetState_ErrorDetails ()
{
    return "Port " + this.Port.ID + " not matched to Sheet Entry at " + this.Port.GetLocationString();
}
//---------------------------------------------------------------------------
}
// class
}
// namespace
